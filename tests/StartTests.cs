/*
 * Opens a Host and checks that both design views show the starting model: the widget panel with
 * its name and selected first tab button, and the types tree with two enums and three delegates
 * under one root.
 */
using System.Windows.Forms;
using Xunit;

namespace com.quavanex.alsavel.codegen.Tests
{
  public class StartTests
  {
    [Fact]
    public void BothViewsOpenOnTheModel()
    {
      using (Host host = new Host())
      {
        Control widgetView = host.Panel.GetDesignView();
        Assert.Equal("MyWidget", Host.Find<RichTextBox>(widgetView, "_nameEditor").Text);
        Assert.Equal("MyWidget", host.Model.WidgetDefData.Name);
        // Find with no name returns the first radio button, which must be the selected tab.
        Assert.True(Host.Find<RadioButton>(widgetView).Checked);

        TreeNode root = Host.Find<TreeView>(host.Types.GetDesignView()).Nodes[0];
        Assert.Equal("Types", root.Text);
        Assert.Equal(new[] {"Color", "Alignment"}, Names(root.Nodes[0]));
        Assert.Equal(new[] {"OnClick", "OnChange", "OnSelect"}, Names(root.Nodes[1]));
      }
    }

    static string[] Names(TreeNode iFolder)
    {
      string[] names = new string[iFolder.Nodes.Count];
      for (int i = 0; i < names.Length; i++)
        names[i] = iFolder.Nodes[i].Text;
      return names;
    }
  }
}
