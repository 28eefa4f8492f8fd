/*
 * Drives the widget panel's Properties grid through Host the way a user would, typing into cells,
 * and checks what lands in the model's property list. Each test builds its own Host, so each one
 * starts from the model Program.CreateModel returns, and disposing it clears the message hook. The
 * tests pin down the blank row used for new properties, name checks answered through Host.Shown,
 * the default cell rebuilt to fit the chosen type, and float defaults stored with a point.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

namespace com.quavanex.alsavel.codegen.Tests
{
  public class PropertiesTests
  {
    [Fact]
    public void PropertyIsAddedOnTheBlankRowAndEdited()
    {
      using (Host host = new Host())
      {
        DataGridView grid = host.ShowTab("Properties");
        // Row 2 is the blank row after the two starting properties; its Type combo lists the
        // built-in types followed by the two enums the model defines.
        Assert.Equal(new[] {"int", "bool", "float", "double", "string", "Color", "Alignment"},
          ((DataGridViewComboBoxCell)grid[1, 2]).Items.Cast<string>());

        // Typing a name on the blank row creates the property at index 2, and the cells typed
        // after it edit that same property.
        Host.Edit(grid, 2, 0, "Size");
        Host.Edit(grid, 2, 1, "float");
        Host.Edit(grid, 2, 2, "1,5");
        Host.Edit(grid, 2, 3, "false");
        Host.Edit(grid, 2, 4, "Layout");
        Host.Edit(grid, 2, 5, "The size");
        // "1,5" typed with a comma is expected back as "1.5", so the stored default uses a point.
        DLGPropertyDef size = host.Model.WidgetDefData.Properties[2];
        Assert.Equal(new[] {"Size", "float", "1.5", "Layout", "The size"},
          new[] {size.Name, size.Type, size.DefaultValue, size.Category, size.Description});
        Assert.False(size.Mergeable);
        // Two starting properties, the new one and a fresh blank row make four rows.
        Assert.Equal(4, grid.Rows.Count);

        // Switching to bool turns the default cell into a combo box and resets its value to
        // "false" without adding or dropping cells in the row.
        Host.Edit(grid, 2, 1, "bool");
        Assert.IsType<DataGridViewComboBoxCell>(grid[2, 2]);
        Assert.Equal("false", grid[3, 2].Value);
        Assert.Equal(6, grid.Rows[2].Cells.Count);
      }
    }

    [Fact]
    public void BadOrUsedNamesAreRefused()
    {
      using (Host host = new Host())
      {
        DataGridView grid = host.ShowTab("Properties");
        // CancelEdit after each refused name drops the rejected text before the next try; in order
        // the names hit a digit start, a bad character, a reserved name and two names already
        // taken.
        foreach (string name in new[] {"1abc", "a-b", "Name", "Tint", "Clicked"})
        {
          Host.Edit(grid, 0, 0, name);
          grid.CancelEdit();
        }
        Assert.Equal(new[] {"InvalidPropNameStart", "InvalidPropName", "ReservedPropName", "PropertyNameUsed", "PropertyNameUsed"}, host.Shown);
        Host.Edit(grid, 0, 0, "Caption");
        Host.Edit(grid, 0, 0, "_caption2");
        // Both renames act on the same property, so the first row ends as "_caption2" ahead of the
        // untouched "Tint".
        Assert.Equal(new[] {"_caption2", "Tint"}, host.Model.WidgetDefData.Properties.Select(p => p.Name));
        // No message was added for either rename: a leading underscore and a trailing digit are
        // accepted.
        Assert.Equal(5, host.Shown.Count);
      }
    }

    [Fact]
    public void DefaultCellFitsTheType()
    {
      using (Host host = new Host())
      {
        // Paired by index with the values below, most types get one default that fits and one that
        // does not, to see how the grid corrects a bad value.
        string[] types = {"Color", "Color", "bool", "bool", "int", "int", "float", "double", "string"};
        string[] values = {"Blue", "Pink", "true", "maybe", "12", "x", "2.5", "abc", "hi"};
        host.Model.WidgetDefData.Properties.Clear();
        for (int i = 0; i < types.Length; i++)
        {
          DLGPropertyDef property = new DLGPropertyDef();
          property.Name = "P" + i;
          property.Type = types[i];
          property.DefaultValue = values[i];
          host.Model.WidgetDefData.Properties.Add(property);
        }
        // Load rebuilds the grid from the properties just written straight into the model.
        host.Panel.Load();
        DataGridView grid = host.ShowTab("Properties");

        // Unfit defaults fall back per type: "Pink" to "Red", "maybe" to "false", "x" to 0 and
        // "abc" under double to "0"; int cells hold numbers, while float stays text.
        Assert.Equal(new object[] {"Blue", "Red", "true", "false", 12, 0, "2.5", "0", "hi"},
          Enumerable.Range(0, types.Length).Select(i => grid[2, i].Value));
        Assert.Equal(new[] {"Red", "Green", "Blue"}, ((DataGridViewComboBoxCell)grid[2, 0]).Items.Cast<string>());
        Assert.Equal(new[] {"true", "false"}, ((DataGridViewComboBoxCell)grid[2, 2]).Items.Cast<string>());
        Assert.Equal(typeof(int), grid[2, 4].ValueType);
        Assert.IsType<DataGridViewTextBoxCell>(grid[2, 6]);
      }
    }

    [Fact]
    public void FloatDefaultIsStoredWithAPointOrAsZero()
    {
      using (Host host = new Host())
      {
        DataGridView grid = host.ShowTab("Properties");
        DLGPropertyDef caption = host.Model.WidgetDefData.Properties[0];
        Host.Edit(grid, 0, 1, "double");
        // Each pair is typed text then stored text: "2,75" is stored as "2.75", unparsable "abc"
        // as "0", and "-1e3" keeps its exponent form.
        foreach (string[] typedAndStored in new[] {new[] {"2,75", "2.75"}, new[] {"abc", "0"}, new[] {"-1e3", "-1e3"}})
        {
          Host.Edit(grid, 0, 2, typedAndStored[0]);
          Assert.Equal(typedAndStored[1], caption.DefaultValue);
          Assert.Equal(typedAndStored[1], grid[2, 0].Value);
        }
      }
    }
  }
}
