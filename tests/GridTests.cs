/*
 * Drives the enum-item, property and callback grids of a hosted designer and checks after each
 * step that the model follows. OpenEnum shows the types tab and selects an enum in its tree, and
 * Items renders an enum as "name/finalName" pairs. The tests go through the grids' last, new row
 * to add entries, delete rows with the Delete key, and set null cells. They also check that a
 * refused name's message is shown once and that leaving the grid commits an edit.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

namespace com.quavanex.alsavel.codegen.Tests
{
  public class GridTests
  {
    static DataGridView OpenEnum(Host iHost, string iName)
    {
      // Index 1 is the tab holding the type editor.
      iHost.Tabs.SelectedIndex = 1;
      TreeView tree = Host.Find<TreeView>(iHost.Types.GetDesignView());
      // Searches the children of the tree's first node's first node by their text; First throws
      // when no enum has that name.
      tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == iName);
      // Lets the selection's handlers fill the grid before the grid is looked up.
      Application.DoEvents();
      return Host.Find<DataGridView>(iHost.Types.GetDesignView());
    }

    static string Items(DLGEnumDef iEnum)
    {
      return string.Join(" ", iEnum.Items.Select(i => i.Name + "/" + i.FinalName));
    }

    [Fact]
    public void EnumItemsAreAddedEditedAndDeleted()
    {
      using (Host host = new Host())
      {
        DLGEnumDef color = host.Model.TypesDefData.EnumsList[0];
        DataGridView grid = OpenEnum(host, "Color");
        Assert.Equal("Red/V5Red Green/V5Green Blue/V5Blue", Items(color));
        // Three items plus the grid's new row give 4 rows.
        Assert.Equal(4, grid.Rows.Count);

        Host.Edit(grid, 3, 0, "Cyan");
        Host.Edit(grid, 3, 1, "V5Cyan");
        Host.Edit(grid, 4, 0, "Pink");
        Host.Edit(grid, 0, 0, "Crimson");
        // Editing the new row adds an item with an empty final name, while renaming Red keeps its
        // final name "V5Red".
        Assert.Equal("Crimson/V5Red Green/V5Green Blue/V5Blue Cyan/V5Cyan Pink/", Items(color));
        Assert.Equal(6, grid.Rows.Count);

        Host.DeleteRow(grid, 1);
        Assert.Equal("Crimson/V5Red Blue/V5Blue Cyan/V5Cyan Pink/", Items(color));

        // Row 4 is now the new row, so deleting it leaves the model unchanged and the row count
        // stays at 5.
        Host.DeleteRow(grid, 4);
        Assert.Equal(5, grid.Rows.Count);
        Host.Edit(grid, 4, 0, "Gold");
        Assert.Equal("Crimson/V5Red Blue/V5Blue Cyan/V5Cyan Pink/ Gold/", Items(color));
      }
    }

    [Fact]
    public void DeletedPropertiesAndCallbacksLeaveTheModel()
    {
      using (Host host = new Host())
      {
        DLGWidgetDef widget = host.Model.WidgetDefData;
        DataGridView grid = host.ShowTab("Properties");
        Host.DeleteRow(grid, 0);
        Assert.Equal(new[] {"Tint"}, widget.Properties.Select(p => p.Name));
        Host.DeleteRow(grid, 1);
        // Deleting the new row leaves only Tint and the new row, which is then filled with "Size".
        Assert.Equal(2, grid.Rows.Count);
        Host.Edit(grid, 1, 0, "Size");
        Assert.Equal(new[] {"Tint", "Size"}, widget.Properties.Select(p => p.Name));

        grid = host.ShowTab("Callbacks");
        Host.DeleteRow(grid, 1);
        Host.DeleteRow(grid, 0);
        Assert.Empty(widget.Callbacks);
        // The only row left is the new row.
        Assert.Single(grid.Rows.Cast<DataGridViewRow>());
      }
    }

    [Fact]
    public void ANullCellIsStoredAsEmptyAndItsChangeIsClosed()
    {
      using (Host host = new Host())
      {
        int changes = 0;
        host.Model.Changed += delegate { changes++; };
        DLGWidgetDef widget = host.Model.WidgetDefData;
        host.ShowTab("Properties")[2, 0].Value = null;
        Assert.Equal("", widget.Properties[0].DefaultValue);
        host.ShowTab("Callbacks")[1, 0].Value = null;
        Assert.Equal("", widget.Callbacks[0].Delegate);
        // Each null write closes exactly one change, so Changed is raised twice.
        Assert.Equal(2, changes);
      }
    }

    [Fact]
    public void ARefusedNameIsShownOnceWhenTheFormSelectsItsActiveControlAgain()
    {
      using (Host host = new Host())
      {
        DataGridView grid = host.ShowTab("Properties");
        // "1bad" is refused, and its message is recorded in host.Shown under its key.
        Host.Edit(grid, 2, 0, "1bad");
        // What Mono's form does when it is activated again, after the message box closes.
        host.Window.ActiveControl = host.Window.ActiveControl;
        Application.DoEvents();
        Assert.Equal(new[] {"InvalidPropNameStart"}, host.Shown);
        Host.Edit(grid, 2, 0, "Good");
        Assert.Equal("Good", host.Model.WidgetDefData.Properties[2].Name);

        // A real leave, to a tab button, still ends the edit.
        grid.CurrentCell = grid[0, 3];
        grid.BeginEdit(true);
        grid.EditingControl.Text = "Foo";
        // Marks the cell dirty so that leaving the grid commits "Foo".
        grid.NotifyCurrentCellDirty(true);
        RadioButton callbacks = Host.Find<RadioButton>(host.Panel.GetDesignView(), "Callbacks");
        callbacks.Select();
        Application.DoEvents();
        Assert.Equal("Foo", host.Model.WidgetDefData.Properties[3].Name);
        // The keyboard follows the selection instead of staying in the hidden cell editor.
        Assert.True(callbacks.Focused);
      }
    }
  }
}
