using System;
using System.ComponentModel;
using System.Globalization;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Type Converter pour la classe DLGFloat.<br/>
  /// Permet de convertir un string en float
  /// </summary>
  class DLGFloatConverter : TypeConverter
  {

    #region TypeConverter redefinitions
    public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
    {
      if (sourceType == typeof(string))
        return true;
      return false;
    }
    public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
    {
      if (destinationType == typeof(string))
        return true;

      return false;
    }

    /// <summary>
    /// Point form first, then comma form. "3.5" is kept as it is, "3,5" becomes "3.5", and "abc"
    /// fails both and throws FormatException. The culture argument is not used.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value.GetType()!=typeof(string))
        return base.ConvertFrom(context, culture, value);

      string newValue=(string)value;
      double number;
      bool goodConversion = double.TryParse(newValue, 
                                             FloatingNumberStyle, 
                                             FloatingNumberFormat, 
                                             out number);

      // Si la conversion avec le '.' échoue, on vérifie que la valeur est valide avec
      // la virgule, puis on remplace la virgule par '.'
      if (!goodConversion)
      {
        // Parsed only to reject text that is valid in neither form; the number is discarded.
        double.Parse(newValue, FloatingNumberStyle, AltFloatingNumberFormat);
        newValue = newValue.Replace(',','.');      
      }    

      // Returns the text, so "1e3" and signs are kept as typed.
      return new DLGFloat(newValue);
    }
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
    {
      if (destinationType != typeof(string))
        return base.ConvertTo(context, culture, value, destinationType);

      if (value.GetType()!=typeof(DLGFloat))
        return base.ConvertTo(context, culture, value, destinationType);

      DLGFloat fl = (DLGFloat)value;
      return fl.Value;
    }

    #endregion


    #region Floating number style and format
    /// <summary>
    /// Renvoi un format de nombre flottant avec la virgule comme séparateur décimal
    /// </summary>
    public static IFormatProvider AltFloatingNumberFormat
    {
      // A new instance on each access; it does not depend on the current culture.
      get
      {
         NumberFormatInfo nfi = new NumberFormatInfo();
         nfi.NumberDecimalSeparator = ",";      
        return nfi;
      }
    }
    public static IFormatProvider FloatingNumberFormat
    {
      get
      {
        NumberFormatInfo nfi = new NumberFormatInfo();
        nfi.NumberDecimalSeparator = ".";
        return nfi;
      }
    }

    /// <summary>
    /// Float allows a sign, an exponent and surrounding white space, but no group separators.
    /// </summary>
    public static NumberStyles FloatingNumberStyle
    {
      get{return NumberStyles.Float;}
    }

    #endregion
  }
}
