/*
 * Builds the editor for an enum definition: a read-only name box, a code window holding the enum's
 * includes code, and a grid of its items in DLGEnumItemsTab. Edits in the code window and in the
 * grid are written to the DLGEnumDef inside BeginUpdate and EndUpdate on the dialog model. The
 * items grid always ends with one blank row whose tag is a new DLGEnumItem; typing into it adds
 * that item to the enum and appends a fresh blank row, and deleting a row removes its item.
 * Exceptions in the grid handlers go to the messaging service's ThrowFailure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Infra.Interfaces;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Editeur d'enum
  /// </summary>
  internal class DLGEnumEditor : UserControl
  {
    private VSDIEngineServiceProvider _serviceProvider;
    private VSDICodeWindow _codeWindow;
    private Control        _codeEditor;
    private DLGEnumDef     _enumDesc;
    private DLGDialogModel _dialogModel;
    private Label          _includesLbl;
    private Label          _itemsLbl;
    private Panel          _panel;
    private RichTextBox    _nameEditor;
    private Label          _nameLabel;
    private DLGEnumItemsTab _itemsPanel;

    /// <summary>
    /// InitializeComponent must run first, since the name box and _panel it creates are used just
    /// below.
    /// </summary>
    public DLGEnumEditor(VSDIEngineServiceProvider iServiceProvider,DLGEnumDef iEnumDesc,DLGDialogModel iDialogModel)
    {
      _enumDesc    = iEnumDesc;
      _dialogModel = iDialogModel;
      _serviceProvider = iServiceProvider;
      InitializeComponent();

      _nameEditor.ReadOnly = true;
      _nameEditor.Text = iEnumDesc.Name;

      // The code window comes from the factory service for a fixed GUID; its Window control is
      // placed by hand between the Includes label and the Items label of the designer layout.
      VSDICodeWindowFactory codeFactory = iServiceProvider.GetVSDService(typeof(VSDICodeWindowFactory)) as VSDICodeWindowFactory;
      this._codeWindow = codeFactory.GetCodeWindow(Guid.Parse("B2F072B0-ABC1-11D0-9D62-00C04FD9DFD9"));
      this._codeEditor = this._codeWindow.Window;
      this._codeEditor.Location = new System.Drawing.Point(10, 60);
      this._codeEditor.Size = new System.Drawing.Size(430, 112);
      this._codeEditor.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;

      // The content is loaded before ContentChanged is subscribed, so showing the existing
      // includes code does not write it back to the model.
      this._codeWindow.Content = this._enumDesc.IncludesCode.Code;
      this._codeWindow.ContentChanged+=new EventHandler(IncludesEditor_TextChanged);
      this.Controls.Add(this._codeEditor);
      this.Dock = DockStyle.Fill;
      

      // The items tab fills _panel, which is anchored on all four sides, so the grid grows with
      // the editor.
      _itemsPanel = new DLGEnumItemsTab(_serviceProvider,this._enumDesc,this._dialogModel);

      _itemsPanel.Dock = DockStyle.Fill;
      this._panel.Controls.Add(_itemsPanel);
    }

    /// <summary>
    /// Changes only the displayed text; the enum's Name is not assigned here.
    /// </summary>
    internal void ChangeEnumName(string iName)
    {
      _nameEditor.Text = iName;
    }

    void IncludesEditor_TextChanged(Object sender, System.EventArgs e)
    {
      this._dialogModel.BeginUpdate();
      this._enumDesc.IncludesCode.Code = this._codeWindow.Content;
      this._dialogModel.EndUpdate();
    }

    private void InitializeComponent()
    {
      this._includesLbl = new System.Windows.Forms.Label();
      this._itemsLbl = new System.Windows.Forms.Label();
      this._panel = new System.Windows.Forms.Panel();
      this._nameEditor = new System.Windows.Forms.RichTextBox();
      this._nameLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // _includesLbl
      // 
      this._includesLbl.AutoSize = true;
      this._includesLbl.Location = new System.Drawing.Point(14, 41);
      this._includesLbl.Name = "_includesLbl";
      this._includesLbl.Size = new System.Drawing.Size(47, 13);
      this._includesLbl.TabIndex = 0;
      this._includesLbl.Text = "Includes";
      // 
      // _itemsLbl
      // 
      this._itemsLbl.AutoSize = true;
      this._itemsLbl.Location = new System.Drawing.Point(14, 195);
      this._itemsLbl.Name = "_itemsLbl";
      this._itemsLbl.Size = new System.Drawing.Size(32, 13);
      this._itemsLbl.TabIndex = 2;
      this._itemsLbl.Text = "Items";
      // 
      // _panel
      // 
      this._panel.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
      this._panel.Location = new System.Drawing.Point(10, 221);
      this._panel.Name = "_panel";
      this._panel.Size = new System.Drawing.Size(429, 233);
      this._panel.TabIndex = 3;
      // 
      // _nameEditor
      // 
      this._nameEditor.Location = new System.Drawing.Point(113, 12);
      this._nameEditor.Multiline = false;
      this._nameEditor.Name = "_nameEditor";
      this._nameEditor.Size = new System.Drawing.Size(211, 20);
      this._nameEditor.TabIndex = 5;
      this._nameEditor.Text = "";
      // 
      // _nameLabel
      // 
      this._nameLabel.AutoSize = true;
      this._nameLabel.Location = new System.Drawing.Point(14, 15);
      this._nameLabel.Name = "label1";
      this._nameLabel.Size = new System.Drawing.Size(35, 13);
      this._nameLabel.TabIndex = 4;
      this._nameLabel.Text = "Name";
      // 
      // DLGEnumEditor
      // 
      this.Controls.Add(this._nameEditor);
      this.Controls.Add(this._nameLabel);
      this.Controls.Add(this._panel);
      this.Controls.Add(this._itemsLbl);
      this.Controls.Add(this._includesLbl);
      this.Name = "DLGEnumEditor";
      this.Size = new System.Drawing.Size(455, 465);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }

  /// <summary>
  /// Zone des items
  /// </summary>
  internal class DLGEnumItemsTab : UserControl
  {
    private DLGEnumDef      _enumDesc;
    private DataGridView    _enumGrid;
    private DataGridViewRow _newRow;
    private VSDIMessaging   _messagingHandler;
    private DLGDialogModel  _dialogModel;

    public DLGEnumItemsTab(VSDIEngineServiceProvider iServiceProvider,DLGEnumDef iEnumDesc,DLGDialogModel iDialogModel)
    {
      _messagingHandler = iServiceProvider.GetVSDService(typeof(VSDIMessaging)) as VSDIMessaging;   
      this._dialogModel = iDialogModel;

      this._enumDesc = iEnumDesc;

      // The grid's own add-row is turned off: as in DLGBaseGridView, this class keeps a blank last
      // row itself, whose item joins the enum once a value is typed into it.
      this._enumGrid = new DLGGridView();
      this._enumGrid.AllowUserToAddRows = false;
      this._enumGrid.ColumnHeadersVisible = true;
      this._enumGrid.Columns.Add("DesignName","DesignName");
      this._enumGrid.Columns.Add("V5Name","V5Name");

      this._enumGrid.Dock = DockStyle.Fill;
      this.Controls.Add(this._enumGrid);
      this.Dock = DockStyle.Fill;

      // Each existing item becomes a row of its Name and FinalName, tagged with the item itself so
      // later edits and deletions reach that same model object.
      foreach(DLGEnumItem item in this._enumDesc.Items)
      {
        DataGridViewRow row = new DataGridViewRow();
        // 1st colonne
        DataGridViewTextBoxCell textBoxCellDesign = new DataGridViewTextBoxCell();      
        textBoxCellDesign.Value = item.Name;
        row.Cells.Add(textBoxCellDesign);
        // 2nd colonne      
        DataGridViewTextBoxCell textBoxCell = new DataGridViewTextBoxCell();
        textBoxCell.Value = item.FinalName;
        row.Cells.Add(textBoxCell);
        row.Tag = item;

        this._enumGrid.Rows.Add(row);
      }

      // On prépare la derniere ligne pour ajouter un nouveau
      PrepareNewRow(this._enumGrid.Rows[this._enumGrid.Rows.Add()]);

      // The handlers are attached only after all rows exist, so filling the grid fires no model
      // updates.
      this._enumGrid.CellValueChanged+=new DataGridViewCellEventHandler(EnumGrid_CellValueChanged);
      this._enumGrid.UserDeletingRow+=new DataGridViewRowCancelEventHandler(EnumGrid_UserDeletingRow);
      this._enumGrid.UserDeletedRow+=new DataGridViewRowEventHandler(EnumGrid_UserDeletedRow);

    }

    /// <summary>
    /// The new item is only tagged on the row; it is not in _enumDesc.Items until a value is typed
    /// into that row.
    /// </summary>
    void  PrepareNewRow(DataGridViewRow iRow)
    {
      this._newRow = iRow;
      DLGEnumItem newItem = new DLGEnumItem();
      _newRow.Tag = newItem;
    }

    void EnumGrid_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
    {

      try
      {
        DataGridViewRow row = this._enumGrid.Rows[e.RowIndex];

        // Only rows tagged with exactly DLGEnumItem are handled; any other tag is ignored.
        if (row.Tag==null || row.Tag.GetType()!=typeof(DLGEnumItem))
          return;

        DLGEnumItem item = row.Tag as DLGEnumItem;

        string newValue = row.Cells[e.ColumnIndex].Value.ToString();
        this._dialogModel.BeginUpdate();

        // A value typed into the blank row adds its item to the enum, and a new blank row follows.
        if (row==this._newRow)
        {
          // With items A and B in rows 0 and 1 and row 2 blank, typing "C" in row 2 column 0 adds
          // row 2's item as the third item, appends blank row 3, then sets that item's Name to
          // "C".
          this._enumDesc.Items.Add(item);
          PrepareNewRow(this._enumGrid.Rows[this._enumGrid.Rows.Add()]);
        }

        // Colonne du 1er nom
        if (e.ColumnIndex==0)
        {
          item.Name = newValue;
        }
        // Colonne du 2nd nom
        else
        if (e.ColumnIndex==1)
        {
          item.FinalName = newValue;
        }
        this._dialogModel.EndUpdate();
      }
      catch(Exception ex)
      {
        _messagingHandler.ThrowFailure(ex);
      }


    }

    /// <summary>
    /// The blank row can never be deleted, so _newRow stays in the grid.
    /// </summary>
    void EnumGrid_UserDeletingRow(Object sender, DataGridViewRowCancelEventArgs e)
    {
      if (e.Row==this._newRow)
        e.Cancel = true;
    }
    /// <summary>
    /// The row's own tagged item is removed from the enum; the blank row never reaches here because
    /// its deletion is cancelled beforehand.
    /// </summary>
    void EnumGrid_UserDeletedRow(Object sender, DataGridViewRowEventArgs e)
    {
      try
      {
        if (e.Row.Tag==null || e.Row.Tag.GetType()!=typeof(DLGEnumItem))
          return;

        this._dialogModel.BeginUpdate();
        this._enumDesc.Items.Remove(e.Row.Tag as DLGEnumItem);
        this._dialogModel.EndUpdate();
      }
      catch(Exception ex)
      {
        _messagingHandler.ThrowFailure(ex);
      }

    }

  }


}
