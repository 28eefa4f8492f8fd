using com.quavanex.alsavel.codegen.Infra.Interfaces;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
    partial class DLGWidgetGeneralTab
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameEditor = new System.Windows.Forms.RichTextBox();
            this._behaviorLabel = new System.Windows.Forms.Label();
            this._behaviorCombo = new System.Windows.Forms.ComboBox();
            this._displayNameLabel = new System.Windows.Forms.Label();
            this._displayNameEditor = new System.Windows.Forms.RichTextBox();
            this._iconLabel = new System.Windows.Forms.Label();
            this._toolboxIconEditor = new System.Windows.Forms.RichTextBox();
            this._browseToolboxIconBtn = new VSDButton();
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._descriptionEditor = new System.Windows.Forms.RichTextBox();
            this._categoryLabel = new System.Windows.Forms.Label();
            this._categoryEditor = new System.Windows.Forms.RichTextBox();
            this._versionLabel = new System.Windows.Forms.Label();
            this._renderIconLabel = new System.Windows.Forms.Label();
            this._renderIconEditor = new System.Windows.Forms.RichTextBox();
            this._browseRenderIconBtn = new VSDButton();
            this._toolboxFrame = new System.Windows.Forms.GroupBox();
            this._majorVerEditor = new System.Windows.Forms.NumericUpDown();
            this._minorVerEditor = new System.Windows.Forms.NumericUpDown();
            this._useLightCb = new System.Windows.Forms.CheckBox();
            this._toolboxFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._majorVerEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._minorVerEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // _nameLabel
            // 
            this._nameLabel.AutoSize = true;
            this._nameLabel.Location = new System.Drawing.Point(19, 23);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(35, 13);
            this._nameLabel.TabIndex = 0;
            this._nameLabel.Text = "Name";
            // 
            // _nameEditor
            // 
            this._nameEditor.Location = new System.Drawing.Point(95, 20);
            this._nameEditor.Multiline = false;
            this._nameEditor.Name = "_nameEditor";
            this._nameEditor.Size = new System.Drawing.Size(153, 20);
            this._nameEditor.TabIndex = 1;
            this._nameEditor.Text = "";
            // 
            // _behaviorLabel
            // 
            this._behaviorLabel.AutoSize = true;
            this._behaviorLabel.Location = new System.Drawing.Point(19, 88);
            this._behaviorLabel.Name = "_behaviorLabel";
            this._behaviorLabel.Size = new System.Drawing.Size(49, 13);
            this._behaviorLabel.TabIndex = 2;
            this._behaviorLabel.Text = "Behavior";
            // 
            // _behaviorCombo
            // 
            this._behaviorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._behaviorCombo.FormattingEnabled = true;
            this._behaviorCombo.Location = new System.Drawing.Point(95, 85);
            this._behaviorCombo.Name = "_behaviorCombo";
            this._behaviorCombo.Size = new System.Drawing.Size(153, 21);
            this._behaviorCombo.TabIndex = 3;
            // 
            // _displayNameLabel
            // 
            this._displayNameLabel.AutoSize = true;
            this._displayNameLabel.Enabled = false;
            this._displayNameLabel.Location = new System.Drawing.Point(24, 23);
            this._displayNameLabel.Name = "_displayNameLabel";
            this._displayNameLabel.Size = new System.Drawing.Size(72, 13);
            this._displayNameLabel.TabIndex = 7;
            this._displayNameLabel.Text = "Display Name";
            // 
            // _displayNameEditor
            // 
            this._displayNameEditor.Enabled = false;
            this._displayNameEditor.Location = new System.Drawing.Point(119, 20);
            this._displayNameEditor.Multiline = false;
            this._displayNameEditor.Name = "_displayNameEditor";
            this._displayNameEditor.Size = new System.Drawing.Size(153, 20);
            this._displayNameEditor.TabIndex = 8;
            this._displayNameEditor.Text = "";
            // 
            // _iconLabel
            // 
            this._iconLabel.AutoSize = true;
            this._iconLabel.Enabled = false;
            this._iconLabel.Location = new System.Drawing.Point(24, 89);
            this._iconLabel.Name = "_iconLabel";
            this._iconLabel.Size = new System.Drawing.Size(28, 13);
            this._iconLabel.TabIndex = 9;
            this._iconLabel.Text = "Icon";
            // 
            // _toolboxIconEditor
            // 
            this._toolboxIconEditor.Enabled = false;
            this._toolboxIconEditor.Location = new System.Drawing.Point(119, 86);
            this._toolboxIconEditor.Multiline = false;
            this._toolboxIconEditor.Name = "_iconEditor";
            this._toolboxIconEditor.Size = new System.Drawing.Size(153, 20);
            this._toolboxIconEditor.TabIndex = 10;
            this._toolboxIconEditor.Text = "";
            // 
            // _browseToolboxIconBtn
            // 
            this._browseToolboxIconBtn.Enabled = false;
            this._browseToolboxIconBtn.Location = new System.Drawing.Point(278, 82);
            this._browseToolboxIconBtn.Name = "_browseIconBtn";
            this._browseToolboxIconBtn.Size = new System.Drawing.Size(31, 31);
            this._browseToolboxIconBtn.TabIndex = 11;
            this._browseToolboxIconBtn.Text = "...";
            this._browseToolboxIconBtn.UseVisualStyleBackColor = true;
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.AutoSize = true;
            this._descriptionLabel.Enabled = false;
            this._descriptionLabel.Location = new System.Drawing.Point(24, 124);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Size = new System.Drawing.Size(60, 13);
            this._descriptionLabel.TabIndex = 12;
            this._descriptionLabel.Text = "Description";
            // 
            // _descriptionEditor
            // 
            this._descriptionEditor.Enabled = false;
            this._descriptionEditor.Location = new System.Drawing.Point(119, 121);
            this._descriptionEditor.Name = "_descriptionEditor";
            this._descriptionEditor.Size = new System.Drawing.Size(306, 135);
            this._descriptionEditor.TabIndex = 13;
            this._descriptionEditor.Text = "";
            // 
            // _categoryLabel
            // 
            this._categoryLabel.AutoSize = true;
            this._categoryLabel.Enabled = false;
            this._categoryLabel.Location = new System.Drawing.Point(24, 56);
            this._categoryLabel.Name = "_categoryLabel";
            this._categoryLabel.Size = new System.Drawing.Size(49, 13);
            this._categoryLabel.TabIndex = 14;
            this._categoryLabel.Text = "Category";
            // 
            // _categoryEditor
            // 
            this._categoryEditor.Enabled = false;
            this._categoryEditor.Location = new System.Drawing.Point(119, 53);
            this._categoryEditor.Multiline = false;
            this._categoryEditor.Name = "_categoryEditor";
            this._categoryEditor.Size = new System.Drawing.Size(153, 20);
            this._categoryEditor.TabIndex = 15;
            this._categoryEditor.Text = "";
            // 
            // _versionLabel
            // 
            this._versionLabel.AutoSize = true;
            this._versionLabel.Location = new System.Drawing.Point(19, 55);
            this._versionLabel.Name = "_versionLabel";
            this._versionLabel.Size = new System.Drawing.Size(42, 13);
            this._versionLabel.TabIndex = 0;
            this._versionLabel.Text = "Version";
            // 
            // _renderIconLabel
            // 
            this._renderIconLabel.AutoSize = true;
            this._renderIconLabel.Enabled = false;
            this._renderIconLabel.Location = new System.Drawing.Point(19, 121);
            this._renderIconLabel.Name = "_renderIconLabel";
            this._renderIconLabel.Size = new System.Drawing.Size(65, 13);
            this._renderIconLabel.TabIndex = 9;
            this._renderIconLabel.Text = "Render icon";
            // 
            // _renderIconEditor
            // 
            this._renderIconEditor.Enabled = false;
            this._renderIconEditor.Location = new System.Drawing.Point(95, 118);
            this._renderIconEditor.Multiline = false;
            this._renderIconEditor.Name = "_renderIconEditor";
            this._renderIconEditor.Size = new System.Drawing.Size(153, 20);
            this._renderIconEditor.TabIndex = 10;
            this._renderIconEditor.Text = "";
            // 
            // _browseRenderIconBtn
            // 
            this._browseRenderIconBtn.Enabled = false;
            this._browseRenderIconBtn.Location = new System.Drawing.Point(254, 112);
            this._browseRenderIconBtn.Name = "_browseRenderIconBtn";
            this._browseRenderIconBtn.Size = new System.Drawing.Size(30, 31);
            this._browseRenderIconBtn.TabIndex = 11;
            this._browseRenderIconBtn.Text = "...";
            this._browseRenderIconBtn.UseVisualStyleBackColor = true;
            // 
            // _toolboxFrame
            // 
            this._toolboxFrame.Controls.Add(this._toolboxIconEditor);
            this._toolboxFrame.Controls.Add(this._descriptionEditor);
            this._toolboxFrame.Controls.Add(this._descriptionLabel);
            this._toolboxFrame.Controls.Add(this._categoryEditor);
            this._toolboxFrame.Controls.Add(this._displayNameLabel);
            this._toolboxFrame.Controls.Add(this._categoryLabel);
            this._toolboxFrame.Controls.Add(this._displayNameEditor);
            this._toolboxFrame.Controls.Add(this._iconLabel);
            this._toolboxFrame.Controls.Add(this._browseToolboxIconBtn);
            this._toolboxFrame.Location = new System.Drawing.Point(22, 187);
            this._toolboxFrame.Name = "_toolboxFrame";
            this._toolboxFrame.Size = new System.Drawing.Size(452, 268);
            this._toolboxFrame.TabIndex = 16;
            this._toolboxFrame.TabStop = false;
            this._toolboxFrame.Text = "Toolbox";
            // 
            // _majorVerEditor
            // 
            this._majorVerEditor.Location = new System.Drawing.Point(98, 53);
            this._majorVerEditor.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this._majorVerEditor.Name = "_majorVerEditor";
            this._majorVerEditor.Size = new System.Drawing.Size(35, 20);
            this._majorVerEditor.TabIndex = 17;
            // 
            // _minorVerEditor
            // 
            this._minorVerEditor.Location = new System.Drawing.Point(139, 53);
            this._minorVerEditor.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this._minorVerEditor.Name = "_minorVerEditor";
            this._minorVerEditor.Size = new System.Drawing.Size(35, 20);
            this._minorVerEditor.TabIndex = 17;
            // 
            // _useLightCb
            // 
            this._useLightCb.AutoSize = true;
            this._useLightCb.Location = new System.Drawing.Point(22, 154);
            this._useLightCb.Name = "_useLightCb";
            this._useLightCb.Size = new System.Drawing.Size(138, 17);
            this._useLightCb.TabIndex = 18;
            this._useLightCb.Text = "Use light simulation only";
            this._useLightCb.UseVisualStyleBackColor = true;
            // 
            // DLGWidgetGeneralTab
            // 
            this.Controls.Add(this._useLightCb);
            this.Controls.Add(this._minorVerEditor);
            this.Controls.Add(this._majorVerEditor);
            this.Controls.Add(this._toolboxFrame);
            this.Controls.Add(this._browseRenderIconBtn);
            this.Controls.Add(this._renderIconEditor);
            this.Controls.Add(this._renderIconLabel);
            this.Controls.Add(this._behaviorCombo);
            this.Controls.Add(this._behaviorLabel);
            this.Controls.Add(this._versionLabel);
            this.Controls.Add(this._nameEditor);
            this.Controls.Add(this._nameLabel);
            this.Name = "DLGWidgetGeneralTab";
            this.Size = new System.Drawing.Size(503, 472);
            this._toolboxFrame.ResumeLayout(false);
            this._toolboxFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._majorVerEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._minorVerEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Label _behaviorLabel;
        private System.Windows.Forms.ComboBox _behaviorCombo;
        private System.Windows.Forms.Label _displayNameLabel;
        private System.Windows.Forms.RichTextBox _displayNameEditor;
        private System.Windows.Forms.Label _iconLabel;
        private System.Windows.Forms.RichTextBox _toolboxIconEditor;
        private VSDButton _browseToolboxIconBtn;
        private System.Windows.Forms.Label _descriptionLabel;
        private System.Windows.Forms.RichTextBox _descriptionEditor;
        private System.Windows.Forms.RichTextBox _nameEditor;
        private System.Windows.Forms.Label _categoryLabel;
        private System.Windows.Forms.RichTextBox _categoryEditor;
        private System.Windows.Forms.Label _versionLabel;
        private System.Windows.Forms.Label _renderIconLabel;
        private System.Windows.Forms.RichTextBox _renderIconEditor;
        private VSDButton _browseRenderIconBtn;
        private System.Windows.Forms.GroupBox _toolboxFrame;
        private System.Windows.Forms.NumericUpDown _majorVerEditor;
        private System.Windows.Forms.NumericUpDown _minorVerEditor;
        private System.Windows.Forms.CheckBox _useLightCb;
    }
}
