/*
 * Edits the general properties of one widget definition: name, behavior, render icon, toolbox
 * entry, version and the light-simulation flag. The constructor collects services from the
 * provider, and Init must run before any handler can fire, since it sets the widget and attaches
 * the handlers. Init first fills the controls from the widget and only then attaches the change
 * handlers, so that filling them does not write back. Each handler copies one control's value into
 * the widget between BeginUpdate and EndUpdate on the dialog model. The version spin boxes refuse
 * values below the version read at Init, and the icon buttons show a scaled copy of the named
 * icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.Model;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
    /// <summary>
    /// UserControl used to edit a widget General tab
    /// </summary>
    internal partial class DLGWidgetGeneralTab : UserControl
    {
        /// <summary>
        /// Widget being edited; null until Init, and every handler reads it.
        /// </summary>
        private DLGWidgetDef        _widgetDesc = null;
        /// <summary>
        /// Version parsed in Init; the spin-box handlers use it as the lowest version allowed.
        /// </summary>
        private int                 _startMajorVersion = 0;
        private int                 _startMinorVersion = 0;
        /// <summary>
        /// Stays null when the workspace service is missing, and then both browse buttons show a
        /// message instead of the icon chooser.
        /// </summary>
        private string[]            _concatenation = null;
        private DLGDesignerResourceHandler _resourceHandler;
        private VSDIMessaging            _messagingHandler = null;
        private VSDIEngineDocumentInfo _documentInfo;
        /// <summary>
        /// Every write to the widget is wrapped in BeginUpdate/EndUpdate on this model.
        /// </summary>
        private DLGDialogModel          _dialogModel = null;

        //*****************************************************************************
        //                            Constructor
        //*****************************************************************************
        public DLGWidgetGeneralTab(VSDIEngineServiceProvider iServiceProvider, DLGDialogModel iDialogModel)
        {
            InitializeComponent();
            _dialogModel = iDialogModel;
            // The name is not typed by the user; it follows the document's file title.
            _nameEditor.ReadOnly = true;
            _documentInfo = iServiceProvider.GetVSDService(typeof(VSDIEngineDocumentInfo)) as VSDIEngineDocumentInfo;
            VSDIEngineV5WorkspaceInfo v5WorkspaceInfo = iServiceProvider.GetVSDService(typeof(VSDIEngineV5WorkspaceInfo)) as VSDIEngineV5WorkspaceInfo;
            _resourceHandler = new DLGDesignerResourceHandler(iServiceProvider);
            _messagingHandler = iServiceProvider.GetVSDService(typeof(VSDIMessaging)) as VSDIMessaging;
            if (v5WorkspaceInfo != null)
            {
                _concatenation = v5WorkspaceInfo.Concatenation;
            }
        }

        //*****************************************************************************
        //                            Initialisation
        //*****************************************************************************
        public void Init(DLGWidgetDef iWidgetDesc)
        {            
            // Init fills the controls from this widget and then wires the change handlers.
            _widgetDesc = iWidgetDesc;

            //Update dialog file and widget name
            string fileName = _documentInfo.FileTitle;
            // The widget is renamed to the file title when they differ, so the name always starts
            // equal to the file title.
            if (fileName != _widgetDesc.Name)
            {
                _dialogModel.BeginUpdate();
                _widgetDesc.Name = fileName;
                _dialogModel.EndUpdate();
            }
            // NameEditor_TextChanged is not attached yet, so this does not write the name a second
            // time.
            _nameEditor.Text = _widgetDesc.Name;
            // From now on a rename sets the editor text, and NameEditor_TextChanged stores it in
            // the widget.
            _documentInfo.FileNameChanged += DocumentInfo_FileNameChanged;
  
            //Behavior
            string behaviorString = _widgetDesc.Behavior.Model;
            // The combo only ever holds the current behavior and is disabled, so the behavior
            // cannot be changed from this tab.
            _behaviorCombo.Items.Clear();
            _behaviorCombo.Items.Add(behaviorString);
            _behaviorCombo.Text = behaviorString;
            _behaviorCombo.Enabled = false;

            //Render Icon
            _renderIconEditor.Text = _widgetDesc.Behavior.IconName;
            UpdateRenderIcon();
            // Enables the render icon controls only for the "CustomWrapped" model.
            UpdateRenderIconState();

            //Toolbox
            if (_widgetDesc.ToolboxItem != null)
            {
                // The toolbox controls are filled and enabled only when the widget already has a
                // toolbox item; otherwise they stay disabled as set in the designer.
                UpdateToolboxState(true);
                UpdateToolboxIcon();
            }

            //Version
            GetVersion(_widgetDesc.Version, out _startMajorVersion, out _startMinorVersion);
            // Spin-box maximum is 99, so a stored part above 99 or below 0 makes this assignment
            // throw.
            _majorVerEditor.Value = _startMajorVersion;
            _minorVerEditor.Value = _startMinorVersion;

            //Light Simulation only
            _useLightCb.Checked = _widgetDesc.LightSimulationOnly;

            //Set UI handlers
            _behaviorCombo.SelectedValueChanged += _behaviorCombo_SelectedValueChanged;
            _browseToolboxIconBtn.Click += ToolboxIconBtn_Click;
            _descriptionEditor.TextChanged += DescriptionEditor_TextChanged;
            _displayNameEditor.TextChanged += DisplayNameEditor_TextChanged;
            _toolboxIconEditor.TextChanged += ToolboxIcon_TextChanged;
            _nameEditor.TextChanged += NameEditor_TextChanged;
            _categoryEditor.TextChanged += CategoryEditor_TextChanged;
            _renderIconEditor.TextChanged += RenderIconEditor_TextChanged;
            _browseRenderIconBtn.Click += RenderIconBtn_Click;
            _majorVerEditor.ValueChanged += MajorVerEditor_ValueChanged;
            _minorVerEditor.ValueChanged += MinorVerEditor_ValueChanged;
            _useLightCb.CheckStateChanged += UseLightCb_CheckStateChanged;
        }

        //*****************************************************************************
        //                            Event handling
        //*****************************************************************************
        private void DocumentInfo_FileNameChanged(object sender, EventArgs e)
        {
            // Setting the text fires NameEditor_TextChanged, which stores the new title as the
            // widget name.
            _nameEditor.Text = _documentInfo.FileTitle;
        }

        private void UseLightCb_CheckStateChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            _widgetDesc.LightSimulationOnly = _useLightCb.Checked;
            _dialogModel.EndUpdate();
        }

        /// <summary>
        /// Worked example with a start version of 2.3: lowering major to 1 snaps it back to 2 and
        /// leaves the stored version unchanged; setting major 2 resets minor to 3 and stores "2.3";
        /// setting major 3 resets minor to 0 and stores "3.0".
        /// </summary>
        private void MajorVerEditor_ValueChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            //update version
            int majorVer = (int)_majorVerEditor.Value;
            if (majorVer < _startMajorVersion)
            {
                // The handler is detached while it resets its own control, so the reset does not
                // re-enter it.
                _majorVerEditor.ValueChanged -= MajorVerEditor_ValueChanged;
                _majorVerEditor.Value = _startMajorVersion;
                _majorVerEditor.ValueChanged += MajorVerEditor_ValueChanged;
            }
            else
            {
                // The minor handler is detached so that resetting minor here does not run it and
                // store the version twice.
                _minorVerEditor.ValueChanged -= MinorVerEditor_ValueChanged;
                if (majorVer == _startMajorVersion)
                    _minorVerEditor.Value = _startMinorVersion;
                else
                    _minorVerEditor.Value = 0;
                _minorVerEditor.ValueChanged += MinorVerEditor_ValueChanged;
                int minorVer = (int)_minorVerEditor.Value;
                string version = majorVer + "." + minorVer;
                _widgetDesc.Version = version;
            }
            _dialogModel.EndUpdate();
        }

        /// <summary>
        /// With a start version of 2.3, major 2 and minor 1 snaps minor back to 3 and stores "2.3",
        /// while major 3 and minor 1 is kept and stores "3.1".
        /// </summary>
        private void MinorVerEditor_ValueChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            //update version
            int majorVer = (int)_majorVerEditor.Value;
            int minorVer = (int)_minorVerEditor.Value;
            // Detached so that snapping minor back does not re-enter this handler.
            _minorVerEditor.ValueChanged -= MinorVerEditor_ValueChanged;
            if (majorVer == _startMajorVersion && minorVer < _startMinorVersion)
                _minorVerEditor.Value = _startMinorVersion;
            _minorVerEditor.ValueChanged += MinorVerEditor_ValueChanged;
            minorVer = (int)_minorVerEditor.Value;
            string version = majorVer + "." + minorVer;
            _widgetDesc.Version = version;
            _dialogModel.EndUpdate();
        }

        /// <summary>
        /// Defaults to 1.0, and it is replaced only when the text has exactly two dot-separated
        /// parts that both parse as integers; "2.5" gives 2 and 5, while "2", "1.2.3" or "a.b" give
        /// 1 and 0.
        /// </summary>
        private void GetVersion(String iVersion, out int oMajorVersion, out int oMinorVersion)
        {
            oMajorVersion = 1;
            oMinorVersion = 0;
            if (iVersion == null)
                return;

            string[] versionValues = iVersion.Split('.');
            if (versionValues != null && versionValues.Length == 2)
            {
                int majorVersion;
                int minorVersion;
                if (int.TryParse(versionValues[0], out majorVersion))
                {
                    if (int.TryParse(versionValues[1], out minorVersion))
                    {
                        oMajorVersion = majorVersion;
                        oMinorVersion = minorVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the behavior icon on the browse button, scaled 6 pixels smaller in each direction;
        /// the 30x31 button gets a 24x25 bitmap.
        /// </summary>
        private void UpdateRenderIcon()
        {
            // The button's image is made here, so the one it replaces is released below.
            Image oldImage = _browseRenderIconBtn.Image;
            Image icon = _resourceHandler.GetIcon(_widgetDesc.Behavior.IconName);
            if (icon == null)
            {
                _browseRenderIconBtn.Image = null;
                // The "..." text comes back only when there is no image, so that it does not
                // overlap the picture.
                _browseRenderIconBtn.Text = "...";
            }
            else
            {
                Size size = _browseRenderIconBtn.Size;
                size.Width -= 6;
                size.Height -= 6;
                _browseRenderIconBtn.Image = new Bitmap(icon, size);
                _browseRenderIconBtn.Text = "";
            }
            // The old image is disposed only after the button has its new image.
            if (oldImage != null) oldImage.Dispose();
        }

        /// <summary>
        /// Same as UpdateRenderIcon but for the toolbox icon, giving a 25x25 bitmap on the 31x31
        /// button; it does nothing without a toolbox item.
        /// </summary>
        private void UpdateToolboxIcon()
        {
            Image icon;
            if (_widgetDesc.ToolboxItem == null)
                return;

            Image oldImage = _browseToolboxIconBtn.Image;
            icon = _resourceHandler.GetIcon(_widgetDesc.ToolboxItem.IconName);
            if (icon == null)
            {
                _browseToolboxIconBtn.Image = null;
                _browseToolboxIconBtn.Text = "...";
            }
            else
            {
                Size size = _browseToolboxIconBtn.Size;
                size.Width -= 6;
                size.Height -= 6;
                _browseToolboxIconBtn.Image = new Bitmap(icon, size);
                _browseToolboxIconBtn.Text = "";
            }
            if (oldImage != null) oldImage.Dispose();
        }

        private void UpdateRenderIconState()
        {
            // Only the exact model name "CustomWrapped" enables the render icon controls.
            if (_widgetDesc.Behavior.Model == "CustomWrapped")
            {
                _renderIconLabel.Enabled = true;
                _renderIconEditor.Enabled = true;
                _browseRenderIconBtn.Enabled = true;
            }
            else
            {
                _renderIconLabel.Enabled = false;
                _renderIconEditor.Enabled = false;
                _browseRenderIconBtn.Enabled = false;
            }
        }

        private void NameEditor_TextChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            _widgetDesc.Name = _nameEditor.Text;
            _dialogModel.EndUpdate();
        }

        private void RenderIconEditor_TextChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            _widgetDesc.Behavior.IconName = _renderIconEditor.Text;
            _dialogModel.EndUpdate();
            // The button image is rebuilt after the icon name is stored, because UpdateRenderIcon
            // reads the name from the widget.
            UpdateRenderIcon();
        }

        private void RenderIconBtn_Click(object sender, EventArgs e)
        {
            DLGIconChooser dialog;
            DialogResult res;

            if (_concatenation == null)
            {
                VSDMessaging.ShowNLSMessage("IDDDesignerMsg", "InvalidConcatenationPath");

            }
            else
            {
                dialog = new DLGIconChooser(_concatenation);
                res = dialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // Setting the text fires RenderIconEditor_TextChanged, which stores the name
                    // and refreshes the button.
                    _renderIconEditor.Text = dialog.SelectedIcon;
                }
                // The dialog is disposed whether or not the user confirmed.
                dialog.Dispose();
            }
        }

        private void _behaviorCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            _dialogModel.BeginUpdate();
            _widgetDesc.Behavior.Model = _behaviorCombo.Text;
            _dialogModel.EndUpdate();
            // Re-evaluated because the render icon controls depend on the model name.
            UpdateRenderIconState();
        }

        private void DisplayNameEditor_TextChanged(object sender, EventArgs e)
        {
            // The toolbox handlers ignore edits while the widget has no toolbox item.
            if (_widgetDesc.ToolboxItem == null)
                return;
            _dialogModel.BeginUpdate();
            _widgetDesc.ToolboxItem.DisplayName = _displayNameEditor.Text;
            _dialogModel.EndUpdate();
        }

        private void CategoryEditor_TextChanged(object sender, EventArgs e)
        {
            if (_widgetDesc.ToolboxItem == null)
                return;
            _dialogModel.BeginUpdate();
            _widgetDesc.ToolboxItem.Category = _categoryEditor.Text;
            _dialogModel.EndUpdate();
        }

        private void ToolboxIcon_TextChanged(object sender, EventArgs e)
        {
            if (_widgetDesc.ToolboxItem == null)
                return;
            _dialogModel.BeginUpdate();
            _widgetDesc.ToolboxItem.IconName = _toolboxIconEditor.Text;
            _dialogModel.EndUpdate();
            // Refreshed after the store, since UpdateToolboxIcon reads the icon name from the
            // widget.
            UpdateToolboxIcon();
        }

        private void DescriptionEditor_TextChanged(object sender, EventArgs e)
        {
            if (_widgetDesc.ToolboxItem == null)
                return;
            _dialogModel.BeginUpdate();
            _widgetDesc.ToolboxItem.Description = _descriptionEditor.Text;
            _dialogModel.EndUpdate();
        }

        private void ToolboxIconBtn_Click(object sender, EventArgs e)
        {
            DLGIconChooser dialog;
            DialogResult res;

            if (_concatenation == null)
            {
                VSDMessaging.ShowNLSMessage("IDDDesignerMsg", "InvalidConcatenationPath");

            }
            else
            {
                dialog = new DLGIconChooser(_concatenation);
                res = dialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // Goes through ToolboxIcon_TextChanged, which stores the name and updates the
                    // button image.
                    _toolboxIconEditor.Text = dialog.SelectedIcon;
                }
                dialog.Dispose();
            }
        }

        /// <summary>
        /// With true, it creates a toolbox item when missing, with DisplayName set to the widget
        /// name, enables the controls and copies the item's values into them. With false, it drops
        /// the item and clears and disables the controls.
        /// </summary>
        private void UpdateToolboxState(bool iActivated)
        {
            if (iActivated)
            {
                if (_widgetDesc.ToolboxItem == null)
                {
                    _widgetDesc.ToolboxItem = new DLGToolboxItemDef();
                    _widgetDesc.ToolboxItem.DisplayName = _widgetDesc.Name;
                }
                _toolboxIconEditor.Enabled = true;
                _displayNameEditor.Enabled = true;
                _categoryEditor.Enabled = true;
                _descriptionEditor.Enabled = true;
                _iconLabel.Enabled = true;
                _displayNameLabel.Enabled = true;
                _categoryLabel.Enabled = true;
                _descriptionLabel.Enabled = true;
                _browseToolboxIconBtn.Enabled = true;
                // If the handlers are already attached, these assignments write the same values
                // back to the item.
                _toolboxIconEditor.Text = _widgetDesc.ToolboxItem.IconName;
                _displayNameEditor.Text = _widgetDesc.ToolboxItem.DisplayName;
                _categoryEditor.Text = _widgetDesc.ToolboxItem.Category;
                _descriptionEditor.Text = _widgetDesc.ToolboxItem.Description;
            }
            else
            {
                // The item is cleared before the editors, so the TextChanged handlers fired by
                // clearing return early instead of writing empty values.
                _widgetDesc.ToolboxItem = null;
                _toolboxIconEditor.Text = "";
                _displayNameEditor.Text = "";
                _categoryEditor.Text = "";
                _descriptionEditor.Text = "";
                _toolboxIconEditor.Enabled = false;
                _displayNameEditor.Enabled = false;
                _descriptionEditor.Enabled = false;
                _categoryEditor.Enabled = false;
                _iconLabel.Enabled = false;
                _displayNameLabel.Enabled = false;
                _descriptionLabel.Enabled = false;
                _categoryLabel.Enabled = false;
                _browseToolboxIconBtn.Enabled = false;
            }
        }
    }
}
