using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.PropertiesEditor;
using com.quavanex.alsavel.codegen.Example;
using com.quavanex.alsavel.codegen.Infra;
using com.quavanex.alsavel.codegen.Infra.Interfaces;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace com.quavanex.alsavel.codegen.Tests
{
  /// <summary>
  /// Joins the engine's stand-in, the example's model and the two controllers as the example does,
  /// in a shown window. Messages are answered with Answer and their keys kept in Shown.
  /// </summary>
  public class Host : IDisposable
  {
    public VSDEngineServices Services;
    public DLGDialogModel Model;
    public DLGWidgetPanel Panel;
    public DLGTypeEditor Types;
    public Form Window;
    public List<string> Shown = new List<string>();
    public DialogResult Answer = DialogResult.OK;

    public Host(params string[] iFolders)
    {
      VSDMessaging.TestAnswer = delegate(string iKey) { Shown.Add(iKey); return Answer; };
      Services = new VSDEngineServices("/tmp/MyWidget.dlg", iFolders);
      Model = Program.CreateModel();
      Panel = new DLGWidgetPanel(Services, Model);
      Types = new DLGTypeEditor(Services, Model);
      Window = new Form();
      Window.Size = new System.Drawing.Size(900, 700);
      TabControl tabs = new TabControl();
      tabs.Dock = DockStyle.Fill;
      foreach (VSDIExtensionDesignController controller in new VSDIExtensionDesignController[] {Panel, Types})
      {
        TabPage page = new TabPage(((VSDIExtensionController)controller).Name);
        page.Controls.Add(controller.GetDesignView());
        tabs.TabPages.Add(page);
      }
      Window.Controls.Add(tabs);
      Window.Show();
      Application.DoEvents();
    }

    /// <summary>
    /// The first control under iRoot of type T whose Name is iName (any name when null).
    /// </summary>
    public static T Find<T>(Control iRoot, string iName = null) where T : Control
    {
      foreach (Control child in iRoot.Controls)
      {
        if (child is T && (iName == null || child.Name == iName))
          return (T)child;
        T found = Find<T>(child, iName);
        if (found != null)
          return found;
      }
      return null;
    }

    public void Dispose()
    {
      VSDMessaging.TestAnswer = null;
      Window.Dispose();
    }
  }
}
