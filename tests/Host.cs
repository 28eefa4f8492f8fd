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
    public TabControl Tabs = new TabControl();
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
      TabControl tabs = Tabs;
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
    /// The first control under iRoot of type T whose Name or Text is iName (any when null).
    /// </summary>
    public static T Find<T>(Control iRoot, string iName = null) where T : Control
    {
      foreach (Control child in iRoot.Controls)
      {
        if (child is T && (iName == null || child.Name == iName || child.Text == iName))
          return (T)child;
        T found = Find<T>(child, iName);
        if (found != null)
          return found;
      }
      return null;
    }

    /// <summary>
    /// Types iText into a cell, as a user does: edit, text, then leave the editor.
    /// </summary>
    public static void Edit(DataGridView iGrid, int iRow, int iColumn, string iText)
    {
      iGrid.CurrentCell = iGrid[iColumn, iRow];
      iGrid.BeginEdit(true);
      iGrid.EditingControl.Text = iText;
      iGrid.NotifyCurrentCellDirty(true);
      iGrid.EndEdit();
      Application.DoEvents();
    }

    /// <summary>
    /// Selects row iRow by its header and presses Delete.
    /// </summary>
    public static void DeleteRow(DataGridView iGrid, int iRow)
    {
      iGrid.ClearSelection();
      iGrid.Rows[iRow].Selected = true;
      typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .Invoke(iGrid, new object[] {new KeyEventArgs(Keys.Delete)});
      Application.DoEvents();
    }

    /// <summary>
    /// Clicks the widget panel's tab button iText and returns the grid it shows, if any.
    /// </summary>
    public DataGridView ShowTab(string iText)
    {
      Tabs.SelectedIndex = 0;
      Control view = Panel.GetDesignView();
      Find<RadioButton>(view, iText).PerformClick();
      Application.DoEvents();
      return Find<DataGridView>(view);
    }

    public void Dispose()
    {
      VSDMessaging.TestAnswer = null;
      Window.Dispose();
    }
  }
}
