/*
 * Holds a floating-point value as text, "0" by default, returned unchanged by Value and ToString;
 * the TypeConverter attribute routes string conversion in property editors through
 * DLGFloatConverter.
 */
using System.ComponentModel;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Conteneur pour les valeurs 'double'
  /// </summary>
  [TypeConverter(typeof(DLGFloatConverter))]
  internal class DLGFloat
  {

    #region Members

    private string _value;

    #endregion

    #region Properties

    public string Value
    {
      get{return _value;}
    }
    #endregion

    #region Constructors

    public DLGFloat()
    {
      _value = "0";
    }

    public DLGFloat(string iValue)
    {
      _value = iValue;
    }

    #endregion

    public override string ToString()
    {
      return _value;
    }

  }
}
