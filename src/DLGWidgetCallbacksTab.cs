/*
 * Shows a widget definition's callbacks as grid rows with Name, Delegate, Mergeable, Category and
 * Description columns, and writes user edits back into the model. The constructor reads the
 * delegate names offered by the descriptive model once and builds the columns; Init then adds one
 * row per callback, with the callback object in the row Tag. Through the base grid's overrides,
 * PrepareNewRow gives a new row a fresh callback definition, ValidateNewRow adds it to the
 * widget's callback list, ValueChanged copies a cell into the tagged callback and DeleteRow
 * removes it, each inside BeginUpdate and EndUpdate on the dialog model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Tab of the window allowing to define the callbacks for the widget.
  /// It handles the underlying model and the associated view.
  /// </summary>
  class DLGWidgetCallbacksTab : DLGBaseGridView
  {
    /// <summary>
    /// Set by Init; DeleteRow and ValidateNewRow act on its Callbacks list, so Init must run before
    /// rows are added or deleted.
    /// </summary>
    private DLGWidgetDef _widgetDesc;
    private DLGDescriptiveModel _descriptiveModel;
    /// <summary>
    /// Names listed in every Delegate combo box, in the order the descriptive model gives them.
    /// </summary>
    private string[] _supportedDelegates;
    private VSDIMessaging _messagingHandler;
    private DLGDialogModel _dialogModel;

    public DLGWidgetCallbacksTab (VSDIEngineServiceProvider iServiceProvider, DLGDescriptiveModel iDescriptiveModel, DLGDialogModel iDialogModel) : base (iServiceProvider)
    {
      _dialogModel = iDialogModel;
      _descriptiveModel = iDescriptiveModel;
      _messagingHandler = iServiceProvider.GetVSDService (typeof (VSDIMessaging)) as VSDIMessaging;
     
      // This part of the dialog box is not intended to modify the widget description.
      // However, the combo box will list the delegates supported by the parent.
      // Thus, it is necessary to load the list of delegates.
      VSDDelegate[] LDelegates = _descriptiveModel.ComponentsData.SupportedDelegates;
      // An empty array passes this check; PrepareNewRow then leaves the new row's delegate unset.
      if (LDelegates == null)
        throw new NotSupportedException ("No delegate could be found");
      
      // Names are copied in order, so three supported delegates give a three-entry array whose
      // entry 0 is the default for new rows.
      _supportedDelegates = new string[LDelegates.Length];
      int i = 0;
      foreach (VSDDelegate LDelegate in LDelegates) {
        _supportedDelegates[i] = LDelegate.Name;
        i++;
      }


      this.ColumnHeadersVisible = true;
      // The column order fixes the indexes used by ValueChanged, 0 for Name through 4 for
      // Description, and by the ReplaceCell calls in PrepareNewRow.
      this.Columns.Add ("Name", "Name");
      this.Columns.Add ("Delegate", "Delegate");
      this.Columns.Add ("Mergeable", "Mergeable");
      this.Columns.Add ("Category", "Category");
      this.Columns.Add ("Description", "Description");
      this.Columns [4].Width = 200;
      this.Dock = DockStyle.Fill;

    }

    public void Init (DLGWidgetDef iWidgetDesc)
    {
      _widgetDesc = iWidgetDesc;

      SuspendUpdate();
      foreach (DLGCallbackDef LCallback in iWidgetDesc.Callbacks) {
        DataGridViewRow LNewRow = new System.Windows.Forms.DataGridViewRow();

        DataGridViewTextBoxCell LNameCell = new DataGridViewTextBoxCell();
        LNameCell.Value = LCallback.Name;
        LNewRow.Cells.Add(LNameCell);

        DataGridViewComboBoxCell LDelegateCell = new DataGridViewComboBoxCell();
        LDelegateCell.Items.AddRange(_supportedDelegates);
        LDelegateCell.Value = LCallback.Delegate;
        LDelegateCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
        LNewRow.Cells.Add(LDelegateCell);

        // Mergeable is shown as the text true or false; ValueChanged turns that text back into the
        // bool.
        DataGridViewComboBoxCell LMergeableCell = new DataGridViewComboBoxCell();
        LMergeableCell.Items.Add("true");
        LMergeableCell.Items.Add("false");
        if (LCallback.Mergeable == true) {
          LMergeableCell.Value = "true";
        }
        else {
          LMergeableCell.Value = "false";
        }
        LMergeableCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
        LNewRow.Cells.Add(LMergeableCell);
        
        DataGridViewTextBoxCell LCategoryCell = new DataGridViewTextBoxCell();
        LCategoryCell.Value = LCallback.Category;
        LNewRow.Cells.Add(LCategoryCell);

        DataGridViewTextBoxCell LDescriptionCell = new DataGridViewTextBoxCell();
        LDescriptionCell.Value = LCallback.Description;
        LNewRow.Cells.Add(LDescriptionCell);

        // The Tag links the row to its model object; ValueChanged and DeleteRow only act on rows
        // tagged with a DLGCallbackDef.
        LNewRow.Tag = LCallback;

        this.Rows.Add (LNewRow);
      }

      FinishInit (_widgetDesc);
    }

    protected override void PrepareNewRow(DataGridViewRow iRow)
    {
      // The new definition is only attached to the row here; it joins the widget's list when
      // ValidateNewRow runs.
      DLGCallbackDef LCallback = new DLGCallbackDef();
      iRow.Tag = LCallback;

      // Initialize the delegate
      DataGridViewComboBoxCell LDelegateCell = new DataGridViewComboBoxCell();
      LDelegateCell.Items.AddRange(_supportedDelegates);
      // A new definition's Delegate is checked against the list; if it is not found, the first
      // supported delegate, if any, is written to both the cell and the model.
      if (LDelegateCell.Items.Contains(LCallback.Delegate)) {
        LDelegateCell.Value = LCallback.Delegate;
      }
      else if (_supportedDelegates.Length > 0) {
        LDelegateCell.Value = _supportedDelegates[0];
        LCallback.Delegate = _supportedDelegates[0];
      }
      LDelegateCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
      ReplaceCell(iRow, 1, LDelegateCell);
      
      DataGridViewComboBoxCell LMergeableCell = new DataGridViewComboBoxCell();
      LMergeableCell.Items.Add("true");
      LMergeableCell.Items.Add("false");
      LMergeableCell.Value = "true";
      LMergeableCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
      ReplaceCell(iRow, 2, LMergeableCell);

      // Column 3 takes the default Category of the new definition.
      iRow.Cells[3].Value = LCallback.Category;
    }

    protected override void ValueChanged (DataGridViewCell iCell) 
    {
      DataGridViewRow LRow = this.Rows [iCell.RowIndex];
      // Rows without a DLGCallbackDef Tag are ignored and the model is left unchanged.
      if (LRow.Tag == null || LRow.Tag.GetType () != typeof (DLGCallbackDef))
        return;
      
      _dialogModel.BeginUpdate ();

      DLGCallbackDef LCallback = (DLGCallbackDef) LRow.Tag;
      // A cell emptied by the user can have a null Value, which is read as an empty text.
      string LCellValue = Convert.ToString(iCell.Value);
      if (iCell.ColumnIndex == 0) {
        LCallback.Name = LCellValue;
      }
      else if (iCell.ColumnIndex == 1) {
        LCallback.Delegate = LCellValue;
      }
      else if (iCell.ColumnIndex == 2) {
        // Any text other than exactly true, including an empty cell read as an empty text, sets
        // Mergeable to false.
        if (LCellValue == "true")
          LCallback.Mergeable = true;
        else
          LCallback.Mergeable = false;
      }
      else if (iCell.ColumnIndex == 3) {
        LCallback.Category = LCellValue;
      }
      else if (iCell.ColumnIndex == 4) {
        LCallback.Description = LCellValue;
      }

      _dialogModel.EndUpdate();
    }

    protected override void DeleteRow (DataGridViewRow iRow) 
    {
      try {
        if (iRow.Tag == null || iRow.Tag.GetType() != typeof (DLGCallbackDef))
          return;

        _dialogModel.BeginUpdate ();
        // Remove finds the callback by the row Tag; unlike ValueChanged and ValidateNewRow, this
        // override hands exceptions to the messaging service.
        _widgetDesc.Callbacks.Remove ((DLGCallbackDef) iRow.Tag);
        _dialogModel.EndUpdate ();
      } catch (Exception e) {
        _messagingHandler.ThrowFailure (e);
      }
    }

    protected override void ValidateNewRow (DataGridViewRow iRow)
    {
      _dialogModel.BeginUpdate();
      // The cast expects the DLGCallbackDef Tag that PrepareNewRow set on the row.
      _widgetDesc.Callbacks.Add ((DLGCallbackDef) iRow.Tag);
      _dialogModel.EndUpdate();
    }
  }
}
