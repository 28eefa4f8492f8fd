/*
 * Describes one widget: its general data, its behavior, an optional toolbox entry, its properties
 * and callbacks, and its production code. The behavior object, both lists and the production code
 * are created once by their owner and exposed through getters, so they are changed in place. The
 * production code keeps the part names given to the widget's constructor, together with one code
 * block for each part, matched by position.
 */
using System.Collections.Generic;

namespace com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor
{
  /// <summary>
  /// One widget definition: its general data, properties, callbacks and production code.
  /// </summary>
  public class DLGWidgetDef
  {

    #region Members

    private string                _name;
    /// <summary>
    /// "major.minor".
    /// </summary>
    private string                _version;
    private bool                  _lightSimulationOnly;
    /// <summary>
    /// The behavior is always present, unlike the toolbox item, which stays null until it is set.
    /// </summary>
    private DLGBehaviorDef        _behavior = new DLGBehaviorDef();
    /// <summary>
    /// Null when the widget has no toolbox entry.
    /// </summary>
    private DLGToolboxItemDef     _toolboxItem;
    private List<DLGPropertyDef>  _properties = new List<DLGPropertyDef>();
    private List<DLGCallbackDef>  _callbacks = new List<DLGCallbackDef>();
    private DLGProductionCodeDef  _productionCode;

    #endregion

    #region Constructors

    /// <summary>
    /// iProductionParts names the production code parts, each of which gets its own code.
    /// </summary>
    public DLGWidgetDef(string[] iProductionParts)
    {
      // The part names cannot change later, because SupportedProductionCodes has no setter.
      _productionCode = new DLGProductionCodeDef(iProductionParts);
    }

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string Version
    {
      get{return _version;}
      set{_version=value;}
    }

    public bool LightSimulationOnly
    {
      get{return _lightSimulationOnly;}
      set{_lightSimulationOnly=value;}
    }

    public DLGBehaviorDef Behavior
    {
      get{return _behavior;}
    }

    public DLGToolboxItemDef ToolboxItem
    {
      get{return _toolboxItem;}
      set{_toolboxItem=value;}
    }

    public List<DLGPropertyDef> Properties
    {
      get{return _properties;}
    }

    public List<DLGCallbackDef> Callbacks
    {
      get{return _callbacks;}
    }

    public DLGProductionCodeDef ProductionCode
    {
      get{return _productionCode;}
    }

    #endregion
  }

  public class DLGBehaviorDef
  {

    #region Members

    /// <summary>
    /// For example "CustomWrapped".
    /// </summary>
    private string _model;
    private string _iconName;

    #endregion

    #region Properties

    public string Model
    {
      get{return _model;}
      set{_model=value;}
    }

    public string IconName
    {
      get{return _iconName;}
      set{_iconName=value;}
    }

    #endregion
  }

  public class DLGToolboxItemDef
  {

    #region Members

    private string _displayName;
    private string _category;
    private string _iconName;
    private string _description;

    #endregion

    #region Properties

    public string DisplayName
    {
      get{return _displayName;}
      set{_displayName=value;}
    }

    public string Category
    {
      get{return _category;}
      set{_category=value;}
    }

    public string IconName
    {
      get{return _iconName;}
      set{_iconName=value;}
    }

    public string Description
    {
      get{return _description;}
      set{_description=value;}
    }

    #endregion
  }

  /// <summary>
  /// Keeps two arrays in step: the code at a given index belongs to the part name at the same
  /// index.
  /// </summary>
  public class DLGProductionCodeDef
  {

    #region Members

    private string[]  _supportedProductionCodes;
    private DLGCode[] _codes;

    #endregion

    #region Constructors

    public DLGProductionCodeDef(string[] iParts)
    {
      // The caller's array is stored as it is, so changing its entries later renames parts without
      // touching their codes.
      _supportedProductionCodes = iParts;
      // For example, the parts {"Includes", "Declarations", "Build"} get three separate empty
      // codes.
      _codes = new DLGCode[iParts.Length];
      for (int i=0;i<iParts.Length;i++)
        _codes[i] = new DLGCode();
    }

    #endregion

    #region Properties

    public string[] SupportedProductionCodes
    {
      get{return _supportedProductionCodes;}
    }

    #endregion

    #region Methods

    /// <summary>
    /// The code of the part named iPart, or null when there is no such part.
    /// </summary>
    public DLGCode GetProductionCode(string iPart)
    {
      // Matching is exact and case-sensitive: with the parts above, "Build" gives _codes[2], while
      // "build" gives null.
      int index = System.Array.IndexOf(_supportedProductionCodes, iPart);
      if (index < 0)
        return null;
      return _codes[index];
    }

    #endregion
  }

  public class DLGPropertyDef
  {

    #region Members

    private string _name;
    private string _type;
    private string _defaultValue;
    /// <summary>
    /// New properties are mergeable unless this is cleared.
    /// </summary>
    private bool   _mergeable = true;
    private string _category;
    private string _description;

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string Type
    {
      get{return _type;}
      set{_type=value;}
    }

    public string DefaultValue
    {
      get{return _defaultValue;}
      set{_defaultValue=value;}
    }

    public bool Mergeable
    {
      get{return _mergeable;}
      set{_mergeable=value;}
    }

    public string Category
    {
      get{return _category;}
      set{_category=value;}
    }

    public string Description
    {
      get{return _description;}
      set{_description=value;}
    }

    #endregion
  }

  public class DLGCallbackDef
  {

    #region Members

    private string _name;
    private string _delegate;
    /// <summary>
    /// New callbacks are mergeable by default, as properties are.
    /// </summary>
    private bool   _mergeable = true;
    private string _category;
    private string _description;

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string Delegate
    {
      get{return _delegate;}
      set{_delegate=value;}
    }

    public bool Mergeable
    {
      get{return _mergeable;}
      set{_mergeable=value;}
    }

    public string Category
    {
      get{return _category;}
      set{_category=value;}
    }

    public string Description
    {
      get{return _description;}
      set{_description=value;}
    }

    #endregion
  }
}
