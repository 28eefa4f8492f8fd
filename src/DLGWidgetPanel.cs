/*
 * Builds the editor view for one widget definition of a dialog model. On the left is a fixed-width
 * column of four push-style radio buttons, and on the right is whichever of four tab controls the
 * last clicked button selects. The constructor lays out the buttons, creates the code tab once,
 * then calls Load to build the other three tabs from the model's widget definition and shows the
 * general tab. Load can be called again to rebuild those tabs and re-show the tab that was active.
 * The host reaches the view and this object through the design, command and properties interfaces,
 * several of whose members have empty bodies here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;


namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
   public class DLGWidgetPanel : VSDIExtensionDesignController, VSDIExtensionController, VSDIExtensionPropertiesUser, VSDIExtensionCommandUser
   {
      #region variables
      
      /// <summary>
      /// Obtained from the service provider only when one is given; PartButton_Click reports caught
      /// exceptions through it.
      /// </summary>
      private VSDIMessaging _failureHandler;
      private VSDIEngineServiceProvider _serviceProvider;

      // Building Panel
      private SplitContainer _mainContainer;
      private RadioButton _generalBtn;
      private RadioButton _propertiesBtn;
      private RadioButton _callbacksBtn;
      private RadioButton _productionBtn;

      //Data specific to the dialog
      private DLGDescriptiveModel _descriptiveModel;
      private DLGWidgetDef _widgetDef;
      private DLGDialogModel _dialogModel;

      /// <summary>
      /// Button whose tab is currently shown in Panel2, or null before the first click.
      /// PartButton_Click uses it to skip a repeat click, and Load uses it to restore the shown tab
      /// after a rebuild.
      /// </summary>
      private RadioButton _activatedButton;
      private DLGWidgetCallbacksTab _callbacksPanel;
      /// <summary>
      /// Unlike the three other tab fields, this one is never disposed or recreated by Load, only
      /// re-initialised.
      /// </summary>
      private DLGWidgetCodeTab _productionPanel;
      private DLGWidgetGeneralTab _generalPanel;
      private DLGWidgetPropertiesTab _propertiesPanel;

      #endregion variables

      public DLGWidgetPanel(VSDIEngineServiceProvider iServiceProvider, DLGDialogModel iDialogModel)
      {
         _serviceProvider = iServiceProvider;
         _dialogModel = iDialogModel;
         if (_serviceProvider != null)
         {
            _failureHandler = (VSDIMessaging)_serviceProvider.GetVSDService(typeof(VSDIMessaging));
         }

         // The widget definition and descriptive model are read once here, so every later Load
         // rebuilds from these same objects.
         _widgetDef  = iDialogModel.WidgetDefData;
         _descriptiveModel = iDialogModel.DescriptiveModel;
         _mainContainer = new SplitContainer();
         _mainContainer.SuspendLayout();
         // Each button is 100 by 30 pixels and the left panel is sized to the button width;
         // FixedPanel keeps that width when the container is resized, and IsSplitterFixed stops
         // the splitter from being dragged.
         Size smallButtonSize = new Size(100, 30);
         _mainContainer.Width = 300;
         _mainContainer.Panel1.Size = new Size(smallButtonSize.Width, _mainContainer.Height);
         _mainContainer.Dock = DockStyle.Fill;
         _mainContainer.IsSplitterFixed = true;
         _mainContainer.FixedPanel = FixedPanel.Panel1;
         // The four buttons are stacked from the top at y = 0, 30, 60 and 90, and the left and
         // right anchors stretch them with the panel width.
         _generalBtn = new RadioButton();
         _generalBtn.Text = "General";
         _generalBtn.Appearance = Appearance.Button;
         _generalBtn.Location = new Point(0, 0);
         _generalBtn.Size = smallButtonSize;
         _generalBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
         _propertiesBtn = new RadioButton();
         _propertiesBtn.Text = "Properties";
         _propertiesBtn.Appearance = Appearance.Button;
         _propertiesBtn.Location = new Point(0, smallButtonSize.Height);
         _propertiesBtn.Size = smallButtonSize;
         _propertiesBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
         _callbacksBtn = new RadioButton();
         _callbacksBtn.Text = "Callbacks";
         _callbacksBtn.Appearance = Appearance.Button;
         _callbacksBtn.Location = new Point(0, 2 * smallButtonSize.Height);
         _callbacksBtn.Size = smallButtonSize;
         _callbacksBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
         _productionBtn = new RadioButton();
         _productionBtn.Text = "Production";
         _productionBtn.Appearance = Appearance.Button;
         _productionBtn.Location = new Point(0, 3 * smallButtonSize.Height);
         _productionBtn.Size = smallButtonSize;
         _productionBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
         _mainContainer.Panel1.Controls.Add(_generalBtn);
         _mainContainer.Panel1.Controls.Add(_propertiesBtn);
         _mainContainer.Panel1.Controls.Add(_callbacksBtn);
         _mainContainer.Panel1.Controls.Add(_productionBtn);
         // All four buttons share one handler, which tells them apart by comparing the sender.
         _generalBtn.Click += new EventHandler(PartButton_Click);
         _propertiesBtn.Click += new EventHandler(PartButton_Click);
         _callbacksBtn.Click += new EventHandler(PartButton_Click);
         _productionBtn.Click += new EventHandler(PartButton_Click);
         _mainContainer.ResumeLayout();
         // Kept null before the first Load so that its tab-restoring step is skipped; the
         // PerformClick below then selects the general tab.
         _activatedButton = null;
         // Created before Load because Load only calls Init on this tab and never constructs it.
         _productionPanel = new DLGWidgetCodeTab(_serviceProvider, _dialogModel);
         Load();
         _generalBtn.PerformClick();
      }

      /// <summary>
      /// Rebuilds the general, properties and callbacks tabs from the widget definition and
      /// re-initialises the code tab. It depends on the constructor having created the code tab
      /// first.
      /// </summary>
      public void Load()
      {
         // The tabs of the previous Load are released before they are rebuilt.
         if (_callbacksPanel != null) _callbacksPanel.Dispose();
         if (_generalPanel != null) _generalPanel.Dispose();
         if (_propertiesPanel != null) _propertiesPanel.Dispose();
         _callbacksPanel = new DLGWidgetCallbacksTab(_serviceProvider, _descriptiveModel, _dialogModel);
         _callbacksPanel.Init(_widgetDef);
         _productionPanel.Init(_widgetDef);
         _generalPanel = new DLGWidgetGeneralTab(_serviceProvider, _dialogModel);
         _generalPanel.Init(_widgetDef);
         _propertiesPanel = new DLGWidgetPropertiesTab(_serviceProvider, _descriptiveModel, _dialogModel);
         _propertiesPanel.Init(_widgetDef);

         // Clearing _activatedButton first is needed; otherwise the click would match it and
         // return early. The handler is called directly, since PerformClick does nothing while the
         // view is hidden.
         if (_activatedButton != null)
         {
             RadioButton button = _activatedButton;
             _activatedButton = null;
             PartButton_Click(button, EventArgs.Empty);
         }
      }

      #region Panel1
      /// <summary>
      /// Swaps the right panel's content: it clears the panel, adds the tab matching the sender if
      /// that tab exists, then records the sender as active. A click on the already active button
      /// returns before clearing, so the shown tab is not removed and re-added.
      /// </summary>
      private void PartButton_Click(object sender, EventArgs e)
      {
         try
         {
            if (sender == _activatedButton) return;
            _mainContainer.Panel2.Controls.Clear();
            if (sender == _generalBtn)
            {
                 if (_generalPanel != null)
                       _mainContainer.Panel2.Controls.Add(_generalPanel);
            }
            else if (sender == _propertiesBtn)
            {
                 if (_propertiesPanel != null)
                       _mainContainer.Panel2.Controls.Add(_propertiesPanel);            
            }
            else if (sender == _callbacksBtn)
            {
                 if (_callbacksPanel != null)
                       _mainContainer.Panel2.Controls.Add(_callbacksPanel);
            }
            else if (sender == _productionBtn)
            {
                 if (_productionPanel != null)
                       _mainContainer.Panel2.Controls.Add(_productionPanel);
            }
            // Recorded even when the matching tab is null, in which case Panel2 is left empty.
            _activatedButton = (RadioButton)sender;
         }
         catch (Exception ex)
         {
            _failureHandler.ThrowFailure(ex);
         }
      }

      #endregion Panel1
      #region Core Methods
      /// <summary>
      /// The split container holds both the button column and the active tab, so it is the whole
      /// view.
      /// </summary>
      public Control GetDesignView()
      {
         return _mainContainer;
      }

      /// <summary>
      /// This object serves as its own command user and properties user.
      /// </summary>
      public VSDIExtensionCommandUser GetCommandUser()
      {
         return this;
      }
      /// <summary>
      /// No toolbox is offered for this view.
      /// </summary>
      public VSDIExtensionToolboxUser GetToolboxUser()
      {
         return null;
      }
      public VSDIExtensionPropertiesUser GetPropertiesUser()
      {
         return this;
      }
      #endregion Core Methods

      #region Model Methods
      /// <summary>
      /// A fixed display name that does not depend on the widget being edited.
      /// </summary>
      public string Name
      {
         get { return "Export View"; }
      }
      public void Activated()
      {
      }
      /// <summary>
      /// Delegates to Cancel, whose body is empty, so losing focus has no effect here.
      /// </summary>
      public void LostFocus()
      {
         Cancel();
      }
      public void SelectionChanged(object iSelectedObject)
      {
      }

      //SetChangeSelectionRcv 
      //This provides a receiver object that must be called when the selected property is changed.
      public void SetChangeSelectionRcv(VSDIEnginePropertiesController iReceiver)
      {
      }

      public void PropertyDoubleClicked(object iSelectedObject, PropertyDescriptor iSelectedProperty)
      {
      }
      #endregion Model Methods
      #region Cache methods
      public void Cancel()
      {
      }
      public void Undo()
      {
      }

      public void Redo()
      {
      }
      #endregion Cache methods
   } // end of classe 
}
