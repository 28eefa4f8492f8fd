/*
 * Holds the document's own enums and delegates as lists that are created with their owner and
 * exposed through getters only. Callers add and remove entries in these lists in place rather than
 * replacing them. Each enum holds items that pair a name with a final name, plus an includes code
 * block, and each delegate is described by its return type and argument list as plain strings.
 */
using System.Collections.Generic;

namespace com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor
{
  /// <summary>
  /// The document's own types.
  /// </summary>
  public class DLGTypesDef
  {

    #region Members

    /// <summary>
    /// The lists are never replaced, so a reference taken once stays in step with later edits.
    /// </summary>
    private List<DLGEnumDef>     _enumsList = new List<DLGEnumDef>();
    private List<DLGDelegateDef> _delegatesList = new List<DLGDelegateDef>();

    #endregion

    #region Properties

    public List<DLGEnumDef> EnumsList
    {
      get{return _enumsList;}
    }

    public List<DLGDelegateDef> DelegatesList
    {
      get{return _delegatesList;}
    }

    #endregion
  }

  public class DLGEnumDef
  {

    #region Members

    private string            _name;
    /// <summary>
    /// Each enum owns its own includes code, which starts out empty.
    /// </summary>
    private DLGCode           _includesCode = new DLGCode();
    private List<DLGEnumItem> _items = new List<DLGEnumItem>();

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public DLGCode IncludesCode
    {
      get{return _includesCode;}
    }

    public List<DLGEnumItem> Items
    {
      get{return _items;}
    }

    #endregion
  }

  public class DLGEnumItem
  {

    #region Members

    private string _name;
    /// <summary>
    /// A final name is independent of the name, so renaming an item keeps its final name unchanged.
    /// </summary>
    private string _finalName;

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string FinalName
    {
      get{return _finalName;}
      set{_finalName=value;}
    }

    #endregion
  }

  public class DLGDelegateDef
  {

    #region Members

    private string _name;
    private string _returnType;
    private string _arguments;

    #endregion

    #region Properties

    public string Name
    {
      get{return _name;}
      set{_name=value;}
    }

    public string ReturnType
    {
      get{return _returnType;}
      set{_returnType=value;}
    }

    public string Arguments
    {
      get{return _arguments;}
      set{_arguments=value;}
    }

    #endregion
  }

  public class DLGCode
  {

    #region Members

    /// <summary>
    /// Starts as "" so that Code is not null before it is first set.
    /// </summary>
    private string _code = "";

    #endregion

    #region Properties

    public string Code
    {
      get{return _code;}
      set{_code=value;}
    }

    #endregion
  }
}
