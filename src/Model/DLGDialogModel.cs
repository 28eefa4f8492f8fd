using System;

using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

namespace com.quavanex.alsavel.codegen.Dialog.Model
{
  /// <summary>
  /// The dialog document's model: its own types, the widget definition and the components
  /// catalogue. Changes are bracketed by BeginUpdate and EndUpdate.
  /// </summary>
  public class DLGDialogModel
  {

    #region Members

    private int                 _updateLevel;
    private DLGTypesDef         _typesDefData;
    private DLGWidgetDef        _widgetDefData;
    private DLGDescriptiveModel _descriptiveModel;

    #endregion

    #region Properties

    public DLGTypesDef TypesDefData
    {
      get{return _typesDefData;}
      set{_typesDefData=value;}
    }

    public DLGWidgetDef WidgetDefData
    {
      get{return _widgetDefData;}
      set{_widgetDefData=value;}
    }

    public DLGDescriptiveModel DescriptiveModel
    {
      get{return _descriptiveModel;}
      set{_descriptiveModel=value;}
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised when the outermost EndUpdate closes a change.
    /// </summary>
    public event EventHandler Changed;

    #endregion

    #region Methods

    public void BeginUpdate()
    {
      _updateLevel++;
    }

    public void EndUpdate()
    {
      _updateLevel--;
      if (_updateLevel == 0 && Changed != null)
        Changed(this, EventArgs.Empty);
    }

    #endregion
  }
}
