/*
 * Starts a window that shows a widget panel and a type editor as two tabs over one shared
 * in-memory dialog model. Main reads the document path and the icon folders from the command line
 * into one services object, and builds the model with CreateModel. It hands both objects to each
 * controller, and each controller's design view becomes a tab page titled with the controller's
 * Name. The window's title is the document's file title, and it gains " (modified)" when the model
 * reports a completed change.
 */
using System;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.PropertiesEditor;
using com.quavanex.alsavel.codegen.Infra;
using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;

namespace com.quavanex.alsavel.codegen.Example
{
  /// <summary>
  /// A short host: the engine's stand-in shows the plug-in's two controllers in one window.
  /// Usage: DesignerExample.exe DOCUMENT [ICON_FOLDER ...]
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main(string[] iArgs)
    {
      // Every argument after the first is an icon folder; for example, "a.dlg icons more" gives
      // the folders {"icons", "more"}.
      string[] folders = new string[iArgs.Length > 0 ? iArgs.Length - 1 : 0];
      Array.Copy(iArgs, 1, folders, 0, folders.Length);
      // Without a document argument the title falls back to "Widget", the file title of
      // "Widget.dlg".
      VSDEngineServices services = new VSDEngineServices(iArgs.Length > 0 ? iArgs[0] : "Widget.dlg", folders);
      DLGDialogModel model = CreateModel();

      Form window = new Form();
      window.Text = services.FileTitle;
      window.Size = new System.Drawing.Size(800, 600);
      TabControl tabs = new TabControl();
      tabs.Dock = DockStyle.Fill;
      // Both controllers share the same services and model, so an edit made in one tab is seen by
      // the other.
      VSDIExtensionController[] controllers = new VSDIExtensionController[] {
        new DLGWidgetPanel(services, model), new DLGTypeEditor(services, model) };
      foreach (VSDIExtensionController controller in controllers)
      {
        TabPage page = new TabPage(controller.Name);
        // The cast throws InvalidCastException for a controller that does not also implement
        // VSDIExtensionDesignController.
        page.Controls.Add(((VSDIExtensionDesignController)controller).GetDesignView());
        tabs.TabPages.Add(page);
      }
      window.Controls.Add(tabs);
      // Changed is raised only when the outermost EndUpdate closes a change, and nothing here
      // removes the suffix again.
      model.Changed += delegate { window.Text = services.FileTitle + " (modified)"; };
      Application.Run(window);
    }

    /// <summary>
    /// A widget definition with a components catalogue: basic types, enums, delegates and the
    /// production parts.
    /// </summary>
    public static DLGDialogModel CreateModel()
    {
      // Each of these part names gets its own empty DLGCode, which GetProductionCode finds by
      // exact name.
      DLGWidgetDef widget = new DLGWidgetDef(new string[] {"Includes", "Declarations", "Build"});
      widget.Version = "1.0";
      widget.Behavior.Model = "CustomWrapped";
      widget.ToolboxItem = new DLGToolboxItemDef();
      widget.Properties.Add(NewProperty("Caption", "string", "Hello"));
      // "Color" names the enum that is declared below in the components catalogue.
      widget.Properties.Add(NewProperty("Tint", "Color", "Green"));
      DLGCallbackDef clicked = new DLGCallbackDef();
      clicked.Name = "Clicked";
      // "OnClick" is one of the supported delegates listed below.
      clicked.Delegate = "OnClick";
      widget.Callbacks.Add(clicked);

      VSDEnum color = new VSDEnum();
      color.Name = "Color";
      color.Items = new string[] {"Red", "Green", "Blue"};
      VSDEnum align = new VSDEnum();
      align.Name = "Alignment";
      align.Items = new string[] {"Left", "Center", "Right"};
      DLGComponentsData components = new DLGComponentsData();
      components.BasicSupportedTypes = new string[] {"int", "bool", "float", "double", "string"};
      components.SupportedEnums = new VSDEnum[] {color, align};
      components.SupportedDelegates = new VSDDelegate[] {NewDelegate("OnClick"), NewDelegate("OnChange"), NewDelegate("OnSelect")};

      DLGTypesDef types = new DLGTypesDef();
      // Each supported enum is turned into a document enum whose items get "V5" in front of their
      // names, so "Red" becomes "V5Red".
      foreach (VSDEnum supportedEnum in components.SupportedEnums)
      {
        DLGEnumDef enumDef = new DLGEnumDef();
        enumDef.Name = supportedEnum.Name;
        foreach (string name in supportedEnum.Items)
        {
          DLGEnumItem item = new DLGEnumItem();
          item.Name = name;
          item.FinalName = "V5" + name;
          enumDef.Items.Add(item);
        }
        types.EnumsList.Add(enumDef);
      }
      // Every delegate is declared with the same signature, returning void and taking "object
      // iSender".
      foreach (VSDDelegate supportedDelegate in components.SupportedDelegates)
      {
        DLGDelegateDef delegateDef = new DLGDelegateDef();
        delegateDef.Name = supportedDelegate.Name;
        delegateDef.ReturnType = "void";
        delegateDef.Arguments = "object iSender";
        types.DelegatesList.Add(delegateDef);
      }

      DLGDialogModel model = new DLGDialogModel();
      model.WidgetDefData = widget;
      model.TypesDefData = types;
      model.DescriptiveModel = new DLGDescriptiveModel();
      model.DescriptiveModel.ComponentsData = components;
      return model;
    }

    static DLGPropertyDef NewProperty(string iName, string iType, string iDefaultValue)
    {
      DLGPropertyDef result = new DLGPropertyDef();
      result.Name = iName;
      result.Type = iType;
      result.DefaultValue = iDefaultValue;
      return result;
    }

    static VSDDelegate NewDelegate(string iName)
    {
      VSDDelegate result = new VSDDelegate();
      result.Name = iName;
      return result;
    }
  }
}
