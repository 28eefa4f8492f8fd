/*
 * Shows and edits the source code of a dialog widget's code parts inside a properties-editor tab.
 * The constructor builds a combo box of part names above a code editor window obtained from the
 * service provider, and Init fills the combo from the widget definition and loads the first part.
 * Changing the combo selection swaps which part the editor shows. Each editor change is written
 * back into that part's code, bracketed by the dialog model's update calls. Init must run before
 * any selection or edit event, since both handlers use the widget and active code it sets.
 */
#region

using System;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Infra.Interfaces;

#endregion

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
    internal class DLGWidgetCodeTab : UserControl
    {
        public DLGWidgetCodeTab(VSDIEngineServiceProvider iServiceProvider, DLGDialogModel iDialogModel)
        {
            _dialogModel = iDialogModel;

            Size = new System.Drawing.Size(200, 200);

            System.Drawing.Size lLabelSize = new System.Drawing.Size(5 * 18, 1 * 22);

            //code parts label & combo box
            _codePartsLbl = new Label();
            _codePartsLbl.Text = "Code Parts:";
            _codePartsLbl.Location = new System.Drawing.Point(0, 0);
            _codePartsLbl.Size = new System.Drawing.Size(100, 20);
            Controls.Add(_codePartsLbl);

            _codePartsCombo = new ComboBox();
            _codePartsCombo.Location = new System.Drawing.Point(100, 0);
            _codePartsCombo.Size = new System.Drawing.Size(80, 20);
            _codePartsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(_codePartsCombo);

            _codePartsCombo.SelectedIndexChanged += new EventHandler(CodePartsCombo_SelectedIndexChanged);

            //retrieve the code editor
            VSDICodeWindowFactory lCodeWindowFactory = iServiceProvider.GetVSDService(typeof(VSDICodeWindowFactory)) as VSDICodeWindowFactory;
            // The factory hands back a code window for this fixed identifier; only its Window
            // control and Content text are used here.
            _codeWindow = lCodeWindowFactory.GetCodeWindow(new Guid("87cedc07-2262-41bf-8e03-0507ec60170e"));

            //display the code editor
            _codeEditor = _codeWindow.Window;
            // Only the height of lLabelSize is used: 22 + 5 places the editor at y = 27, so it
            // fills 200 - 27 = 173 of the initial 200x200, and the anchors keep it stretched once
            // Dock.Fill resizes the tab.
            _codeEditor.Location = new System.Drawing.Point(0, lLabelSize.Height + 5);
            _codeEditor.Size = new System.Drawing.Size(Size.Width, Size.Height - _codeEditor.Top);
            _codeEditor.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            Controls.Add(_codeEditor);

            Dock = DockStyle.Fill;
        }



        //
        //widget init
        //
        public void Init(DLGWidgetDef iWidgetDesc)
        {
            _widgetDesc = iWidgetDesc;

            //update code parts list
            string[] lCodeParts = _widgetDesc.ProductionCode.SupportedProductionCodes;

            // With no code parts, the method returns before the combo or editor are touched, so
            // they keep their previous contents.
            if (lCodeParts == null || lCodeParts.Length == 0) return;

            _activeCode = null;

            // Detaching the handler keeps the SelectedIndex = 0 assignment from firing the
            // selection handler; the first part is loaded directly below instead.
            _codePartsCombo.SelectedIndexChanged -= new EventHandler(CodePartsCombo_SelectedIndexChanged);
            _codePartsCombo.Items.Clear();
            foreach (string lCodePart in lCodeParts)
            {
                _codePartsCombo.Items.Add(lCodePart);
            }
            _codePartsCombo.SelectedIndex = 0;
            _activeCode = _widgetDesc.ProductionCode.GetProductionCode(lCodeParts[0]);
            _codePartsCombo.SelectedIndexChanged += new EventHandler(CodePartsCombo_SelectedIndexChanged);

            //display code
            _codeWindow.ContentChanged -= new EventHandler(CodeWindow_TextChanged);
            _codeWindow.Content = _activeCode.Code;
            _codeWindow.ContentChanged += new EventHandler(CodeWindow_TextChanged);

        }

        //
        //code parts
        //
        private void CodePartsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo text is the part name added in Init, so it serves directly as the lookup
            // key.
            DLGCode lSelectedCode = _widgetDesc.ProductionCode.GetProductionCode(_codePartsCombo.Text);

            _codeWindow.ContentChanged -= new EventHandler(CodeWindow_TextChanged);

            //switch code parts
            _activeCode = lSelectedCode;
            _codeWindow.Content = _activeCode.Code;

            _codeWindow.ContentChanged += new EventHandler(CodeWindow_TextChanged);
            _codeWindow.Window.Focus();
        }

        //
        //code edition
        //
        private void CodeWindow_TextChanged(object sender, EventArgs e)
        {
            // Every content change, even a single keystroke, writes the whole editor text into the
            // active part inside one BeginUpdate/EndUpdate pair.
            _dialogModel.BeginUpdate();
            _activeCode.Code = _codeWindow.Content;
            _dialogModel.EndUpdate();
        }

        #region Private data

        private DLGDialogModel _dialogModel;
        private DLGWidgetDef _widgetDesc;
        private VSDICodeWindow _codeWindow;
        private Control _codeEditor;
        private Label _codePartsLbl;
        private ComboBox _codePartsCombo;
        /// <summary>
        /// The code part the editor currently shows and writes to; Init clears it before reloading
        /// the first part.
        /// </summary>
        private DLGCode _activeCode;

        #endregion
    }
}
