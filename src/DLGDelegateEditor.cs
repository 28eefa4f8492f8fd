/*
 * Shows a delegate definition's name, return type and argument list in three rich text boxes, and
 * writes edits to the return type and arguments straight back into the DLGDelegateDef. Each write
 * is wrapped in BeginUpdate and EndUpdate on the dialog model. The name box only displays the name
 * given at construction or later through ChangeDelegateName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Editeur d'une delegate
  /// </summary>
  internal class DLGDelegateEditor : UserControl
  {
    private DLGDialogModel  _dialogModel;
    private Label           label1;
    private RichTextBox     _nameEditor;
    private Label           label2;
    private Label           label3;
    private RichTextBox     _returnEditor;
    private RichTextBox     _argumentsEditor;
    private DLGDelegateDef  _delegate;

    /// <summary>
    /// The boxes are filled before the TextChanged handlers are attached, so loading the delegate's
    /// current values does not write them back into the model.
    /// </summary>
    public DLGDelegateEditor(DLGDelegateDef iDelegate,DLGDialogModel iDialogModel)
    {
      this._delegate = iDelegate;
      _dialogModel  = iDialogModel;

      InitializeComponent();
      this._nameEditor.Text = this._delegate.Name;
      this._returnEditor.Text = this._delegate.ReturnType;
      this._argumentsEditor.Text = this._delegate.Arguments;

      // The name cannot be typed here; it changes only through ChangeDelegateName.
      this._nameEditor.ReadOnly = true;
      _returnEditor.TextChanged+=new EventHandler(ReturnEditor_TextChanged);
      _argumentsEditor.TextChanged+=new EventHandler(ArgumentsEditor_TextChanged);

    }

    void NameEditor_TextChanged(Object sender, System.EventArgs e)
    {
      this._dialogModel.BeginUpdate();
      this._delegate.Name = this._nameEditor.Text;
      this._dialogModel.EndUpdate();
    }
    /// <summary>
    /// Runs on every keystroke, so the model sees each step of the text: typing "int" sets
    /// ReturnType to "i", then "in", then "int".
    /// </summary>
    void ReturnEditor_TextChanged(Object sender, System.EventArgs e)
    {
      this._dialogModel.BeginUpdate();
      this._delegate.ReturnType = this._returnEditor.Text;
      this._dialogModel.EndUpdate();
    }
    void ArgumentsEditor_TextChanged(Object sender, System.EventArgs e)
    {
      this._dialogModel.BeginUpdate();
      this._delegate.Arguments = this._argumentsEditor.Text;
      this._dialogModel.EndUpdate();
    }

    /// <summary>
    /// Changes only the displayed text; the delegate's Name is not assigned here.
    /// </summary>
    internal void ChangeDelegateName(string iName)
    {
      _nameEditor.Text = iName;
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this._nameEditor = new System.Windows.Forms.RichTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this._returnEditor = new System.Windows.Forms.RichTextBox();
      this._argumentsEditor = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(14, 13);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(35, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Name";
      // 
      // _nameEditor
      // 
      this._nameEditor.Location = new System.Drawing.Point(113, 10);
      this._nameEditor.Multiline = false;
      this._nameEditor.Name = "_nameEditor";
      this._nameEditor.Size = new System.Drawing.Size(211, 20);
      this._nameEditor.TabIndex = 1;
      this._nameEditor.Text = "";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(14, 47);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(66, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Return Type";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(14, 79);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(57, 13);
      this.label3.TabIndex = 3;
      this.label3.Text = "Arguments";
      // 
      // _returnEditor
      // 
      this._returnEditor.Location = new System.Drawing.Point(114, 46);
      this._returnEditor.Multiline = false;
      this._returnEditor.Name = "_returnEditor";
      this._returnEditor.Size = new System.Drawing.Size(210, 20);
      this._returnEditor.TabIndex = 4;
      this._returnEditor.Text = "";
      // 
      // _argumentsEditor
      // 
      this._argumentsEditor.Location = new System.Drawing.Point(114, 81);
      this._argumentsEditor.Name = "_argumentsEditor";
      this._argumentsEditor.Size = new System.Drawing.Size(371, 130);
      this._argumentsEditor.TabIndex = 5;
      this._argumentsEditor.Text = "";
      // 
      // DLGDelegateEditor
      // 
      this.Controls.Add(this._argumentsEditor);
      this.Controls.Add(this._returnEditor);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._nameEditor);
      this.Controls.Add(this.label1);
      this.Name = "DLGDelegateEditor";
      this.Size = new System.Drawing.Size(574, 359);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  }
}
