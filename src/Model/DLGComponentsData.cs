using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;

namespace com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel
{
  /// <summary>
  /// What the widget's parent supports: the basic types, the enums and the delegates.
  /// </summary>
  public class DLGComponentsData
  {

    #region Members

    private VSDDelegate[] _supportedDelegates;
    private string[]      _basicSupportedTypes;
    /// <summary>
    /// May be null when there are no enums.
    /// </summary>
    private VSDEnum[]     _supportedEnums;

    #endregion

    #region Properties

    public VSDDelegate[] SupportedDelegates
    {
      get{return _supportedDelegates;}
      set{_supportedDelegates=value;}
    }

    public string[] BasicSupportedTypes
    {
      get{return _basicSupportedTypes;}
      set{_basicSupportedTypes=value;}
    }

    public VSDEnum[] SupportedEnums
    {
      get{return _supportedEnums;}
      set{_supportedEnums=value;}
    }

    #endregion

    #region Methods

    /// <summary>
    /// The supported enum named iName, or null when there is none.
    /// </summary>
    public VSDEnum GetEnum(string iName)
    {
      if (_supportedEnums == null)
        return null;
      foreach (VSDEnum supportedEnum in _supportedEnums)
      {
        if (supportedEnum.Name == iName)
          return supportedEnum;
      }
      return null;
    }

    #endregion
  }

  public class DLGDescriptiveModel
  {

    #region Members

    private DLGComponentsData _componentsData;

    #endregion

    #region Properties

    public DLGComponentsData ComponentsData
    {
      get{return _componentsData;}
      set{_componentsData=value;}
    }

    #endregion
  }
}
