/*
 * Exercises the type editor's tree through its context menu, label editing and side editor,
 * checking each change against the model's enum and delegate lists. Mouse and menu events are
 * raised by invoking the controls' non-public handlers by name through reflection, and
 * Application.DoEvents after each step lets queued UI work finish before asserting. Tree paths
 * follow one layout: Nodes[0] is the Types root, its Nodes[0] the enum folder and its Nodes[1] the
 * delegate folder. Prompts are answered by Host.Answer, so delete tests set it before acting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

namespace com.quavanex.alsavel.codegen.Tests
{
  public class TypeEditorTests
  {
    /// <summary>
    /// GetMethod returns null when no non-public instance method of that name is found, and Invoke
    /// on it then throws a NullReferenceException.
    /// </summary>
    static void Call(object iTarget, string iMethod, object iArgs)
    {
      iTarget.GetType().GetMethod(iMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(iTarget, new[] {iArgs});
      Application.DoEvents();
    }

    /// <summary>
    /// Right-clicks iNode (empty space when null) and returns the menu's entries, or null when no
    /// menu opens.
    /// </summary>
    static string[] RightClick(TreeView iTree, TreeNode iNode)
    {
      // For empty space the click lands 5 pixels in from the tree's bottom-left corner; for a node
      // it lands 2 pixels inside its bounds so the mouse-down picks that node.
      Point at = iNode == null ? new Point(5, iTree.Height - 5) : new Point(iNode.Bounds.X + 2, iNode.Bounds.Y + 2);
      Call(iTree, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
      CancelEventArgs opening = new CancelEventArgs();
      // The entries are read after the opening handler runs; if it sets Cancel no menu would show,
      // which is reported as null.
      Call(iTree.ContextMenuStrip, "OnOpening", opening);
      return opening.Cancel ? null : iTree.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
    }

    static void Choose(TreeView iTree, TreeNode iNode, string iEntry)
    {
      RightClick(iTree, iNode);
      // Picks the entry by its exact text; First throws if the menu built for that node lacks it.
      iTree.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == iEntry).PerformClick();
      Application.DoEvents();
    }

    static void Rename(TreeView iTree, TreeNode iNode, string iLabel)
    {
      // BeginEdit opens the label text box, and DoEvents lets it appear before Find looks for it
      // as a TextBox inside the tree.
      iNode.BeginEdit();
      Application.DoEvents();
      Host.Find<TextBox>(iTree).Text = iLabel;
      // EndEdit(false) commits rather than cancels, so the tree's label-edit handling decides
      // whether the new label is kept.
      iNode.EndEdit(false);
      Application.DoEvents();
    }

    static TreeView Open(Host iHost)
    {
      // Tab index 1 is the type editor's page, added second by Host.
      iHost.Tabs.SelectedIndex = 1;
      Application.DoEvents();
      return Host.Find<TreeView>(iHost.Types.GetDesignView());
    }

    static Control Editor(Host iHost)
    {
      // Read fresh on each call, because selecting another node can put a different editor here.
      return ((SplitContainer)iHost.Types.GetDesignView()).Panel2.Controls[0];
    }

    [Fact]
    public void MenusFitTheNode()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        TreeNode root = tree.Nodes[0];
        // Neither the root nor empty space gets a menu; folders offer only creation, and items add
        // Rename and Delete to it.
        Assert.Null(RightClick(tree, root));
        Assert.Null(RightClick(tree, null));
        Assert.Equal(new[] {"Create a new enum"}, RightClick(tree, root.Nodes[0]));
        Assert.Equal(new[] {"Create a new enum", "Rename", "Delete"}, RightClick(tree, root.Nodes[0].Nodes[0]));
        Assert.Equal(new[] {"Create a new delegate"}, RightClick(tree, root.Nodes[1]));
        Assert.Equal(new[] {"Create a new delegate", "Rename", "Delete"}, RightClick(tree, root.Nodes[1].Nodes[2]));
      }
    }

    [Fact]
    public void CreatedTypesOpenWithTheirLabelInEdit()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        // A new enum is appended, selected with its label open for editing, and shown in the
        // editor under the default name "NewEnum".
        Choose(tree, tree.Nodes[0].Nodes[0], "Create a new enum");
        Assert.Equal("NewEnum", tree.SelectedNode.Text);
        Assert.True(tree.SelectedNode.IsEditing);
        Assert.Equal("NewEnum", host.Model.TypesDefData.EnumsList.Last().Name);
        Assert.Equal("NewEnum", Host.Find<RichTextBox>(Editor(host), "_nameEditor").Text);

        // Creating from a delegate item rather than its folder still appends to the folder,
        // landing as the fourth node after the three starting delegates.
        Choose(tree, tree.Nodes[0].Nodes[1].Nodes[0], "Create a new delegate");
        Assert.Equal("NewDelegate", tree.Nodes[0].Nodes[1].Nodes[3].Text);
        Assert.True(tree.SelectedNode.IsEditing);
        Assert.Equal("NewDelegate", host.Model.TypesDefData.DelegatesList.Last().Name);
        Assert.NotNull(Host.Find<RichTextBox>(Editor(host), "_returnEditor"));
      }
    }

    [Fact]
    public void RenamedTypeReachesTheModelAndItsEditor()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        TreeNode color = tree.Nodes[0].Nodes[0].Nodes[0];
        tree.SelectedNode = color;
        // The node object is kept: the rename changes its text in place, and the same name reaches
        // the model's first enum and the open editor.
        Rename(tree, color, "Shade");
        Assert.Equal("Shade", color.Text);
        Assert.Equal("Shade", host.Model.TypesDefData.EnumsList[0].Name);
        Assert.Equal("Shade", Host.Find<RichTextBox>(Editor(host), "_nameEditor").Text);
      }
    }

    [Fact]
    public void LabelMustStartWithALetterOrUnderscore()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        TreeNode click = tree.Nodes[0].Nodes[1].Nodes[0];
        tree.SelectedNode = click;
        // A leading digit, a leading space and an empty label are each refused with
        // InvalidTypeName, leaving both node and model unchanged.
        foreach (string refused in new[] {"1st", " x", ""})
        {
          Rename(tree, click, refused);
          Assert.Equal("OnClick", click.Text);
        }
        Assert.Equal(new[] {"InvalidTypeName", "InvalidTypeName", "InvalidTypeName"}, host.Shown);
        Assert.Equal("OnClick", host.Model.TypesDefData.DelegatesList[0].Name);
        // A space after a valid first character is accepted.
        Rename(tree, click, "_on click");
        Assert.Equal("_on click", host.Model.TypesDefData.DelegatesList[0].Name);
        Assert.Equal("_on click", Host.Find<RichTextBox>(Editor(host), "_nameEditor").Text);
      }
    }

    [Fact]
    public void DeleteAfterYesRemovesFromTreeAndModel()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        // Yes is set before the menu click because the confirmation prompt is answered from
        // Host.Answer during the click.
        host.Answer = DialogResult.Yes;
        // Deleting Color leaves Alignment at index 0; the second delete targets OnChange, the
        // middle delegate.
        Choose(tree, tree.Nodes[0].Nodes[0].Nodes[0], "Delete");
        Choose(tree, tree.Nodes[0].Nodes[1].Nodes[1], "Delete");
        Assert.Equal(new[] {"PromptDeleteEnum", "PromptDeleteDelegate"}, host.Shown);
        Assert.Equal(new[] {"Alignment"}, host.Model.TypesDefData.EnumsList.Select(e => e.Name));
        Assert.Equal(new[] {"OnClick", "OnSelect"}, host.Model.TypesDefData.DelegatesList.Select(d => d.Name));
        Assert.Single(tree.Nodes[0].Nodes[0].Nodes);
        Assert.Equal(2, tree.Nodes[0].Nodes[1].Nodes.Count);
      }
    }

    [Fact]
    public void OnlyYesDeletes()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        // No and Cancel each raise both prompts, four in all, yet nothing is removed from model or
        // tree.
        foreach (DialogResult answer in new[] {DialogResult.No, DialogResult.Cancel})
        {
          host.Answer = answer;
          Choose(tree, tree.Nodes[0].Nodes[0].Nodes[0], "Delete");
          Choose(tree, tree.Nodes[0].Nodes[1].Nodes[0], "Delete");
        }
        Assert.Equal(4, host.Shown.Count);
        Assert.Equal(2, host.Model.TypesDefData.EnumsList.Count);
        Assert.Equal(3, host.Model.TypesDefData.DelegatesList.Count);
        Assert.Equal(2, tree.Nodes[0].Nodes[0].Nodes.Count);
        Assert.Equal(3, tree.Nodes[0].Nodes[1].Nodes.Count);
      }
    }

    [Fact]
    public void EditorsWriteToTheModel()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        // This node is Alignment, so the includes text box writes to EnumsList[1].
        tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
        Application.DoEvents();
        // Setting Text alone updates the model; no focus change or commit step is needed.
        Host.Find<TextBox>(Editor(host)).Text = "#include <align.h>";
        Assert.Equal("#include <align.h>", host.Model.TypesDefData.EnumsList[1].IncludesCode.Code);

        tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[2];
        Application.DoEvents();
        Host.Find<RichTextBox>(Editor(host), "_returnEditor").Text = "bool";
        Host.Find<RichTextBox>(Editor(host), "_argumentsEditor").Text = "int iIndex";
        DLGDelegateDef select = host.Model.TypesDefData.DelegatesList[2];
        Assert.Equal(new[] {"bool", "int iIndex"}, new[] {select.ReturnType, select.Arguments});
        // The delegate editor's name box is read-only; renames go through the tree label, as the
        // tests above do.
        Assert.True(Host.Find<RichTextBox>(Editor(host), "_nameEditor").ReadOnly);
      }
    }

    [Fact]
    public void LoadRebuildsTheTreeAndSelectsTheSameItem()
    {
      using (Host host = new Host())
      {
        TreeView tree = Open(host);
        // Selects OnChange, then adds an enum straight to the model to see that Load picks it up
        // and keeps the selection on the same delegate object.
        tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[1];
        DLGEnumDef size = new DLGEnumDef();
        size.Name = "Size";
        host.Model.TypesDefData.EnumsList.Add(size);
        host.Types.Load();
        Assert.Equal("Size", tree.Nodes[0].Nodes[0].Nodes[2].Text);
        Assert.Equal("OnChange", tree.SelectedNode.Text);
        Assert.Same(host.Model.TypesDefData.DelegatesList[1], tree.SelectedNode.Tag);

        // A type created and renamed in the tree stays selected across Load under its new name.
        Choose(tree, tree.Nodes[0].Nodes[0], "Create a new enum");
        Rename(tree, tree.SelectedNode, "Weight");
        host.Types.Load();
        Assert.Equal("Weight", tree.SelectedNode.Text);
      }
    }
  }
}
