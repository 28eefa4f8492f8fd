/*
 * Checks the widget panel's design view: the tab buttons that swap the control in the split
 * container's second panel, and the editors on the first tab that write the widget's name,
 * version, light simulation, render icon and toolbox entry into the model. Icon tests pass Host a
 * fresh temporary folder holding two blank PNGs, and a timer answers the modal icon chooser. Grid
 * tests use Host.Edit on the blank row as PropertiesTests does, and the last tests check part and
 * delegate lists that are empty or loaded twice.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Dialog.PropertiesEditor;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;

namespace com.quavanex.alsavel.codegen.Tests
{
  public class WidgetPanelTests
  {
    static Control Shown(Host iHost)
    {
      // The active tab's control is the first control of the split container's second panel, read
      // fresh since Load puts a new one there.
      return ((SplitContainer)iHost.Panel.GetDesignView()).Panel2.Controls[0];
    }

    [Fact]
    public void TabButtonsShowTheirTabsAndLoadShowsTheActiveOneAgain()
    {
      using (Host host = new Host())
      {
        // The tab with the name editor is shown on open.
        Assert.NotNull(Host.Find<RichTextBox>(Shown(host), "_nameEditor"));
        host.ShowTab("Callbacks");
        // Columns[1]'s name tells which grid is shown: "Delegate" for callbacks, "Type" for
        // properties.
        Assert.Equal("Delegate", ((DataGridView)Shown(host)).Columns[1].Name);
        host.ShowTab("Production");
        Assert.NotNull(Host.Find<ComboBox>(Shown(host)));
        host.ShowTab("Properties");
        Control before = Shown(host);
        host.Panel.Load();
        // Load builds a new control for the active tab rather than refreshing the old one, and
        // Properties stays active.
        Assert.NotSame(before, Shown(host));
        Assert.Equal("Type", ((DataGridView)Shown(host)).Columns[1].Name);
      }
    }

    [Fact]
    public void NameFollowsTheDocumentTitle()
    {
      using (Host host = new Host())
      {
        // Renaming the document takes the widget name from the file name without folder or
        // extension, into both the editor and the model.
        host.Services.Rename("/tmp/Slider.dlg");
        Application.DoEvents();
        Assert.Equal("Slider", Host.Find<RichTextBox>(Shown(host), "_nameEditor").Text);
        Assert.Equal("Slider", host.Model.WidgetDefData.Name);
      }
    }

    [Fact]
    public void VersionMovesOnlyForwardFromItsStart()
    {
      using (Host host = new Host())
      {
        // From 2.3 the spinners may not go below that version: minor 1 under major 2 snaps back to
        // 3, and major 1 snaps back to 2. Raising major to 3 resets minor to 0 and lets it go to
        // 1; dropping major back to 2 restores the floor, so the version returns to "2.3".
        host.Model.WidgetDefData.Version = "2.3";
        host.Panel.Load();
        NumericUpDown major = Host.Find<NumericUpDown>(Shown(host), "_majorVerEditor");
        NumericUpDown minor = Host.Find<NumericUpDown>(Shown(host), "_minorVerEditor");
        int changes = 0;
        host.Model.Changed += delegate { changes++; };

        minor.Value = 1;
        Assert.Equal(3, minor.Value);
        Assert.Equal("2.3", host.Model.WidgetDefData.Version);
        major.Value = 3;
        Assert.Equal("3.0", host.Model.WidgetDefData.Version);
        minor.Value = 1;
        Assert.Equal("3.1", host.Model.WidgetDefData.Version);
        major.Value = 2;
        Assert.Equal("2.3", host.Model.WidgetDefData.Version);
        major.Value = 1;
        Assert.Equal(2, major.Value);
        Assert.Equal("2.3", host.Model.WidgetDefData.Version);
        // A single minor change raises the model's Changed event exactly once.
        int before = changes;
        minor.Value = 4;
        Assert.Equal("2.4", host.Model.WidgetDefData.Version);
        Assert.Equal(before + 1, changes);
      }
    }

    [Fact]
    public void LightSimulationReachesTheModel()
    {
      using (Host host = new Host())
      {
        Host.Find<CheckBox>(Shown(host), "_useLightCb").CheckState = CheckState.Checked;
        Assert.True(host.Model.WidgetDefData.LightSimulationOnly);
      }
    }

    static string IconFolder()
    {
      // A GUID in the name gives each call its own folder, so tests never share icons.
      string folder = Path.Combine(Path.GetTempPath(), "icons-" + Guid.NewGuid());
      Directory.CreateDirectory(folder);
      foreach (string name in new[] {"ruby", "jade"})
        using (Bitmap icon = new Bitmap(16, 16))
          icon.Save(Path.Combine(folder, name + ".png"), ImageFormat.Png);
      return folder;
    }

    /// <summary>
    /// Clicks iBrowse, then picks iIcon in the icon chooser and presses OK.
    /// </summary>
    static void Choose(Button iBrowse, string iIcon)
    {
      // The chooser is modal, so PerformClick blocks until it closes; the 50 ms timer ticks
      // through the dialog's own message loop, finds it and picks the icon.
      Timer timer = new Timer();
      timer.Interval = 50;
      timer.Tick += delegate
      {
        Form chooser = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
        // Ticks before the dialog opens find no modal form and wait for the next one; Stop keeps a
        // found chooser from being handled twice.
        if (chooser == null)
          return;
        timer.Stop();
        Host.Find<ListView>(chooser).Items.Cast<ListViewItem>().First(i => i.Text == iIcon).Selected = true;
        Host.Find<Button>(chooser, "OK").PerformClick();
        chooser.Close();
      };
      timer.Start();
      iBrowse.PerformClick();
      timer.Dispose();
    }

    [Fact]
    public void RenderIconIsTypedOrChosenForCustomWrappedOnly()
    {
      using (Host host = new Host(IconFolder()))
      {
        DLGBehaviorDef behavior = host.Model.WidgetDefData.Behavior;
        // With the starting model the render icon can be typed or browsed, and a typed name found
        // in the folder gives the browse button an image.
        Button browse = Host.Find<Button>(Shown(host), "_browseRenderIconBtn");
        Host.Find<RichTextBox>(Shown(host), "_renderIconEditor").Text = "ruby";
        Assert.Equal("ruby", behavior.IconName);
        Assert.NotNull(browse.Image);
        Choose(browse, "jade");
        Assert.Equal("jade", behavior.IconName);
        Assert.True(browse.Enabled);

        // Switching the behavior model to "Native" and reloading disables both the icon text and
        // its browse button.
        behavior.Model = "Native";
        host.Panel.Load();
        Assert.False(Host.Find<Button>(Shown(host), "_browseRenderIconBtn").Enabled);
        Assert.False(Host.Find<RichTextBox>(Shown(host), "_renderIconEditor").Enabled);
      }
    }

    [Fact]
    public void ToolboxEntryReachesTheModel()
    {
      using (Host host = new Host(IconFolder()))
      {
        DLGToolboxItemDef toolbox = host.Model.WidgetDefData.ToolboxItem;
        // Each toolbox text box writes through to the model as its Text changes.
        Host.Find<RichTextBox>(Shown(host), "_displayNameEditor").Text = "My slider";
        Host.Find<RichTextBox>(Shown(host), "_categoryEditor").Text = "Inputs";
        Host.Find<RichTextBox>(Shown(host), "_descriptionEditor").Text = "Picks a value";
        Button browse = Host.Find<Button>(Shown(host), "_browseIconBtn");
        Choose(browse, "ruby");
        Assert.Equal(new[] {"My slider", "Inputs", "Picks a value", "ruby"},
          new[] {toolbox.DisplayName, toolbox.Category, toolbox.Description, toolbox.IconName});
        Assert.NotNull(browse.Image);
      }
    }

    [Fact]
    public void BrowsingWithoutWorkspaceFoldersShowsAMessage()
    {
      using (Host host = new Host())
      {
        // With no folders given to Host, browsing stops at the InvalidConcatenationPath message
        // and no chooser opens.
        Host.Find<Button>(Shown(host), "_browseRenderIconBtn").PerformClick();
        Assert.Equal(new[] {"InvalidConcatenationPath"}, host.Shown);
      }
    }

    [Fact]
    public void CallbackIsAddedOnTheBlankRowAndEdited()
    {
      using (Host host = new Host())
      {
        DataGridView grid = host.ShowTab("Callbacks");
        // Row 1 is the blank row after the one starting callback; its delegate combo lists the
        // model's three delegates.
        Assert.Equal(new[] {"OnClick", "OnChange", "OnSelect"}, ((DataGridViewComboBoxCell)grid[1, 1]).Items.Cast<string>());
        Host.Edit(grid, 1, 0, "Pressed");
        // Naming the new callback gives it the first delegate, OnClick, before any is chosen.
        DLGCallbackDef pressed = host.Model.WidgetDefData.Callbacks[1];
        Assert.Equal("OnClick", pressed.Delegate);
        Assert.Equal("OnClick", grid[1, 1].Value);
        Host.Edit(grid, 1, 1, "OnSelect");
        Host.Edit(grid, 1, 2, "false");
        Host.Edit(grid, 1, 3, "Mouse");
        Host.Edit(grid, 1, 4, "When pressed");
        Assert.Equal(new[] {"Pressed", "OnSelect", "Mouse", "When pressed"},
          new[] {pressed.Name, pressed.Delegate, pressed.Category, pressed.Description});
        Assert.False(pressed.Mergeable);
        // The starting callback, the new one and a fresh blank row make three rows.
        Assert.Equal(3, grid.Rows.Count);
      }
    }

    [Fact]
    public void EmptyDelegateAndCodePartListsStillLoad()
    {
      using (Host host = new Host())
      {
        // With no supported delegates the callbacks grid must still load and accept a new row.
        host.Model.DescriptiveModel.ComponentsData.SupportedDelegates = new VSDDelegate[0];
        host.Panel.Load();
        Host.Edit(host.ShowTab("Callbacks"), 1, 0, "Pressed");
        Assert.Equal("Pressed", host.Model.WidgetDefData.Callbacks[1].Name);

        // A widget def constructed from an empty string array leaves the Production tab's parts
        // combo empty; a new panel is built over the model so it reads the replaced widget def.
        DLGWidgetDef widget = new DLGWidgetDef(new string[0]);
        widget.Behavior.Model = "CustomWrapped";
        host.Model.WidgetDefData = widget;
        Control view = new DLGWidgetPanel(host.Services, host.Model).GetDesignView();
        Host.Find<RadioButton>(view, "Production").PerformClick();
        Assert.Empty(Host.Find<ComboBox>(view).Items);
      }
    }

    [Fact]
    public void ProductionPartsAreListedOnceAndEditedOneByOne()
    {
      using (Host host = new Host())
      {
        DLGProductionCodeDef production = host.Model.WidgetDefData.ProductionCode;
        production.GetProductionCode("Build").Code = "build();";
        // Load runs twice to check that part names are not listed again on reload.
        host.Panel.Load();
        host.Panel.Load();
        host.ShowTab("Production");
        ComboBox parts = Host.Find<ComboBox>(Shown(host));
        TextBox code = Host.Find<TextBox>(Shown(host));
        Assert.Equal(new[] {"Includes", "Declarations", "Build"}, parts.Items.Cast<string>());

        // Typed text goes to the selected part, Includes at first; choosing Build shows its code,
        // and later typing goes to Build only.
        code.Text = "#include <a.h>";
        parts.SelectedItem = "Build";
        Assert.Equal("build();", code.Text);
        code.Text = "make();";
        Assert.Equal("#include <a.h>", production.GetProductionCode("Includes").Code);
        Assert.Equal("make();", production.GetProductionCode("Build").Code);
      }
    }
  }
}
