/*
 * Shows the dialog model's enum and delegate definitions as a tree next to an editor pane, and
 * lets the user create, rename and delete them. The constructor builds a split view. Its left
 * panel holds a tree with a Types root and Enums and Delegates folders, which InitEditableElements
 * fills from the model's type lists; each item node keeps its definition object in Tag and its
 * name in Name. Selecting an item node replaces the right panel with an enum or delegate editor
 * for that object. The right-click, context menu and label edit handlers change the model's lists
 * and names between BeginUpdate and EndUpdate on the dialog model, then bring the tree nodes into
 * line. Load rebuilds the tree and reselects the item that has the same node Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using com.quavanex.alsavel.codegen.Infra;
using com.quavanex.alsavel.codegen.Infra.Interfaces;
using com.quavanex.alsavel.codegen.Dialog.Model;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;
using com.quavanex.alsavel.codegen.Infra.Interfaces.Resource;
using com.quavanex.alsavel.codegen.Dialog.Model.ComponentModel;
using com.quavanex.alsavel.codegen.Infra.Interfaces.ComponentModel;


namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Class allowing to edit the type definitions.
  /// </summary>
  public class DLGTypeEditor : VSDIExtensionDesignController, VSDIExtensionController, VSDIExtensionPropertiesUser, VSDIExtensionCommandUser
  {
    private VSDIEngineServiceProvider _serviceProvider;
    /// <summary>
    /// Root control returned by GetDesignView: the tree sits on Panel1, and the active enum or
    /// delegate editor on Panel2.
    /// </summary>
    private SplitContainer _mainContainer;
    private TreeView _itemsTree;
    /// <summary>
    /// Holds the EnumsList and DelegatesList that the tree mirrors; it is read from the model once,
    /// in the constructor, so Load rereads these same list objects.
    /// </summary>
    private DLGTypesDef _typesDef;
    
    private DLGDialogModel _dialogModel;
    
    /// <summary>
    /// The root and the two folder nodes have a null Tag, which is how every handler tells folders
    /// from items; ContextMenu_Opening compares references against the folder fields to pick its
    /// items.
    /// </summary>
    private TreeNode _itemsNode;
  
    private TreeNode _enumsNode;
    private TreeNode _delegatesNode;

    /// <summary>
    /// One menu is shared by the whole tree; ContextMenu_Opening clears and refills it on each
    /// opening, reusing the six items below.
    /// </summary>
    private ContextMenuStrip _contextMenu;

    private ToolStripMenuItem _createEnum;
    private ToolStripMenuItem _deleteEnum;
    private ToolStripMenuItem _renameEnum;

    private ToolStripMenuItem _createDelegate;
    private ToolStripMenuItem _deleteDelegate;
    private ToolStripMenuItem _renameDelegate;
     
    /// <summary>
    /// Receives the exceptions caught in every event handler; it is only looked up when a service
    /// provider is given.
    /// </summary>
    private VSDIMessaging _failureHandler;

    /// <summary>
    /// The display methods keep at most one of these two set, disposing the old one and nulling the
    /// other; AfterLabelEdit uses them to pass a rename to the open editor.
    /// </summary>
    private DLGEnumEditor _activeEnumEditor; 
    private DLGDelegateEditor _activeDelegateEditor;

    /// <summary>
    /// Creates an instance of the editor.
    /// </summary>
    /// <param name="iServiceProvider">The Dialog Box Builder service provider.</param>
    /// <param name="iDialogModel">The dialog box's model.</param>
    public DLGTypeEditor(VSDIEngineServiceProvider iServiceProvider, DLGDialogModel iDialogModel) 
    {
      _serviceProvider = iServiceProvider;
      _dialogModel = iDialogModel;

      if (_serviceProvider != null)  {
        _failureHandler = (VSDIMessaging) _serviceProvider.GetVSDService (typeof (VSDIMessaging));
      }

      _typesDef = iDialogModel.TypesDefData; 
    
      _mainContainer = new SplitContainer ();
      // Layout stays suspended while the tree is built and docked, and is resumed once Panel1 is
      // filled.
      _mainContainer.SuspendLayout ();

      // Init context menu
      _contextMenu = new ContextMenuStrip ();
      _contextMenu.Opening += new CancelEventHandler (ContextMenu_Opening);

      _createDelegate = new ToolStripMenuItem ("Create a new delegate");
      _createDelegate.Click += new EventHandler (CreateDelegate_Click);

      _deleteDelegate = new ToolStripMenuItem ("Delete");
      _deleteDelegate.Click += new EventHandler (DeleteDelegate_Click);

      _renameDelegate = new ToolStripMenuItem ("Rename");
      _renameDelegate.Click += new EventHandler (RenameDelegate_Click);

      _createEnum = new ToolStripMenuItem ("Create a new enum");
      _createEnum.Click += new EventHandler (CreateEnum_Click);

      _deleteEnum = new ToolStripMenuItem ("Delete");
      _deleteEnum.Click += new EventHandler (DeleteEnum_Click);

      _renameEnum = new ToolStripMenuItem ("Rename");
      _renameEnum.Click += new EventHandler (RenameEnum_Click);

      // This first item is only a starting content; ContextMenu_Opening clears the items and adds
      // the ones that fit the selected node before the menu shows.
      _contextMenu.Items.Add (_createEnum);
                                                         
      // Part 1: the interface elements
      _itemsTree = new TreeView ();
      _itemsTree.Dock = System.Windows.Forms.DockStyle.Fill;
      _itemsTree.ContextMenuStrip = _contextMenu;

      _mainContainer.Panel1.Controls.Add (_itemsTree);

      _itemsTree.MouseDown += new MouseEventHandler (ItemsTree_MouseDown);

      _itemsTree.BeforeLabelEdit += new NodeLabelEditEventHandler (ItemsTree_BeforeLabelEdit);
      _itemsTree.AfterLabelEdit += new NodeLabelEditEventHandler (ItemsTree_AfterLabelEdit);
      // Label editing is enabled for every node, but ItemsTree_BeforeLabelEdit cancels it on nodes
      // with a null Tag, so only items can be renamed.
      _itemsTree.LabelEdit = true;
      // Keeps the selected node highlighted while focus is in the editor on Panel2.
      _itemsTree.HideSelection = false;

      _mainContainer.Dock = DockStyle.Fill;

      _mainContainer.ResumeLayout ();

      // Part 2: the tree
      _itemsNode = new TreeNode ("Types");
      _itemsTree.Nodes.Add (_itemsNode);
      _delegatesNode = new TreeNode ("Delegates");

      _enumsNode = new TreeNode ("Enums");

      // Enums comes first under the Types root, then Delegates.
      _itemsNode.Nodes.Add (_enumsNode);
      _itemsNode.Nodes.Add (_delegatesNode);

      InitEditableElements ();

      // AfterSelect is attached only after the first fill, and that fill selects no node, so no
      // editor shows until the user picks an item.
      _itemsTree.AfterSelect += new TreeViewEventHandler (ItemsTree_AfterSelect);

    }
 
        
    /// <summary>
    /// Reloads the view.
    /// </summary>
    public void Load () 
    {
      // The node Name equals the type name, so the selection survives the rebuild only if a type
      // with the same name still exists.
      String LSelectedName = null;
 
      if (_itemsTree.SelectedNode != null) {
        LSelectedName = _itemsTree.SelectedNode.Name;
      }
      
      // The rebuild replaces every item node, so the old SelectedNode reference no longer belongs
      // to the tree; only its saved Name carries over.
      InitEditableElements ();

      if (LSelectedName != null) {
        // Find with false searches only the folder's direct children by Name, and enums are
        // searched first, so if an enum and a delegate are both named Foo, the enum is reselected.
        TreeNode[] LNodes = _enumsNode.Nodes.Find (LSelectedName, false);
        if (LNodes != null && LNodes.Length > 0)
          _itemsTree.SelectedNode = LNodes[0];
        else {
          LNodes = _delegatesNode.Nodes.Find (LSelectedName, false);
          if (LNodes != null && LNodes.Length > 0)
            _itemsTree.SelectedNode = LNodes[0];
        }
      }
    }

    //-------------------------------------------------------------------------
    #region Management of Delegates
    //-------------------------------------------------------------------------
    private void CreateDelegate_Click (Object sender, EventArgs e)
    {
      try {
        // The node Name follows the type name, as in InitEditableElements, so Load finds it.
        TreeNode LNode = new TreeNode ("NewDelegate");
        LNode.Name = LNode.Text;
        // The new node gets its Tag below, inside the same try, so the definition object and the
        // node are linked before selection.
        _delegatesNode.Nodes.Add (LNode);

        _dialogModel.BeginUpdate ();

        DLGDelegateDef LDelegateDef = new DLGDelegateDef ();
        LDelegateDef.Name = "NewDelegate";
        LNode.Tag = LDelegateDef;
        // The Tag and the list entry are the same object, so later renames and deletes made
        // through the node reach the model entry.
        _typesDef.DelegatesList.Add (LDelegateDef);
      
        _dialogModel.EndUpdate ();

        // Selecting the node raises AfterSelect, which opens the delegate editor; BeginEdit then
        // lets the user type the real name, checked in ItemsTree_AfterLabelEdit. Leaving the text
        // unchanged keeps NewDelegate, and creating twice gives two items with that name.
        _itemsTree.SelectedNode = LNode;
        LNode.BeginEdit();
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
     }

    private void RenameDelegate_Click (Object sender, EventArgs e) 
    {
      try {
        // Only item nodes, whose Tag is set, enter edit mode; ContextMenu_Opening offers Rename
        // only on such nodes.
        if (_itemsTree.SelectedNode != null)
        {
          if (_itemsTree.SelectedNode.Tag != null)
          {
            _itemsTree.SelectedNode.BeginEdit();
          }
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }                                                                                                            

    private void DeleteDelegate_Click (Object sender, EventArgs e) 
    {
      try {
        TreeNode LNode = _itemsTree.SelectedNode;

        if (LNode != null && LNode.Tag != null) {
          // No is the default answer, so only an explicit Yes goes on to delete; a box closed
          // with Escape answers neither and keeps the item.
          DialogResult LResult = VSDMessaging.ShowNLSYesNoMessage ("IDDDesignerMsg", "PromptDeleteDelegate", DialogResult.No);
          if (LResult != DialogResult.Yes)
            return;

          _dialogModel.BeginUpdate ();

          // The cast holds because ContextMenu_Opening offers this Delete only when the Tag is a
          // DLGDelegateDef.
          DLGDelegateDef LTheType = (DLGDelegateDef) LNode.Tag;
          _typesDef.DelegatesList.Remove (LTheType); 
          
          _dialogModel.EndUpdate ();

          _itemsTree.SelectedNode = null;

          // The node is removed from its folder only after the model list has lost the definition.
          _delegatesNode.Nodes.Remove (LNode);
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }                                                                                                            
    #endregion

    //-------------------------------------------------------------------------
    #region Management of Enums
    //-------------------------------------------------------------------------
    private void CreateEnum_Click (Object sender, EventArgs e) 
    {
      try {
        // Same steps as CreateDelegate_Click, applied to the Enums folder and EnumsList; the node
        // Name matches the type name so Load can find it.
        TreeNode LNode = new TreeNode ("NewEnum");
        LNode.Name = LNode.Text;
        _enumsNode.Nodes.Add (LNode);

        _dialogModel.BeginUpdate ();

        DLGEnumDef LEnumDef = new DLGEnumDef ();
        LEnumDef.Name = "NewEnum";
        LNode.Tag = LEnumDef;
        _typesDef.EnumsList.Add (LEnumDef);
      
        _dialogModel.EndUpdate ();

        _itemsTree.SelectedNode = LNode;
        LNode.BeginEdit();
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }

    private void RenameEnum_Click (Object sender, EventArgs e) 
    {
      try {
        // As with delegates, folders with a null Tag never enter edit mode.
        if (_itemsTree.SelectedNode != null) {
          if (_itemsTree.SelectedNode.Tag != null) {
            _itemsTree.SelectedNode.BeginEdit();
          }
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    } 

    private void DeleteEnum_Click (Object sender, EventArgs e) 
    {
      try {
        TreeNode LNode = _itemsTree.SelectedNode;

        if (LNode != null && LNode.Tag != null) {
          // Same confirmation rule as the delegate delete: only Yes goes ahead.
          DialogResult LResult = VSDMessaging.ShowNLSYesNoMessage ("IDDDesignerMsg", "PromptDeleteEnum", DialogResult.No);
          if (LResult != DialogResult.Yes)
            return;

          _dialogModel.BeginUpdate ();

          // The cast holds because ContextMenu_Opening offers this Delete only when the Tag is a
          // DLGEnumDef.
          DLGEnumDef LTheType = (DLGEnumDef) LNode.Tag;
          _typesDef.EnumsList.Remove (LTheType); 
          
          _dialogModel.EndUpdate ();

          _itemsTree.SelectedNode = null;

          _enumsNode.Nodes.Remove (LNode);
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }                                                                                                            

    #endregion

    #region --- Events handler on the ItemsTree
    /// <summary>
    /// Callback on mouse, used to detect the right mouse clic, which
    /// selects the node under the location.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ItemsTree_MouseDown (Object sender, MouseEventArgs e) 
    {
      try {
        if (e.Button == MouseButtons.Right) {
          // GetNodeAt returns null over empty space, which clears the selection so
          // ContextMenu_Opening cancels the menu; selecting an item here also raises AfterSelect
          // and opens its editor.
          TreeNode LNode = _itemsTree.GetNodeAt (e.Location);
          _itemsTree.SelectedNode = LNode;
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }

    /// <summary>
    /// Label editing is only possible for user-defined items.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ItemsTree_BeforeLabelEdit (Object sender, NodeLabelEditEventArgs e) 
    {
      try {
        if (e.Node == null)
          return;

        Object LTheItem = e.Node.Tag;

        // A null Tag marks the Types root and the two folders, whose labels stay fixed.
        if (LTheItem == null)
        {
          e.CancelEdit = true;
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }

    /// <summary>
    /// Modifies the item name.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ItemsTree_AfterLabelEdit (Object sender, NodeLabelEditEventArgs e) 
    {
      try { 
        // No effect
        if (e.Node == null)
          return;

        // Management of the labels of the custom types
        Object LTheItem= e.Node.Tag;

        if (LTheItem == null) 
        {
          e.CancelEdit = true;
          return;
        }

        bool LCorrectName = true;

        // The Label is null when the user ends the edit without changing the text or cancels it;
        // cancelling keeps the current text and the model name.
        if (e.Label == null)
        {
          e.CancelEdit = true;
          return;
        }

        // Only the first character is checked, so an empty label or one that starts with anything
        // other than a letter or underscore is refused; for example _Mode and Mode1 pass, while
        // 1Mode fails.
        if (e.Label.Length < 1)
          LCorrectName = false;
        else {
          if ((char.IsLetter (e.Label [0]) == false) && e.Label [0] != '_')
            LCorrectName=false;
        }
        
        // The model is renamed inside BeginUpdate/EndUpdate and the open editor, if any, gets the
        // new name; the tree applies the new text itself once the handler returns without
        // cancelling.
        if (LCorrectName) {
          // Editing of an enum definition
          if (LTheItem.GetType () == typeof (DLGEnumDef)) {
            _dialogModel.BeginUpdate ();

            DLGEnumDef LTheType = (DLGEnumDef) LTheItem;
            LTheType.Name = e.Label;
            
            if (_activeEnumEditor != null) {
              _activeEnumEditor.ChangeEnumName (LTheType.Name);
            }

            _dialogModel.EndUpdate();
          }
          else if (LTheItem.GetType() == typeof(DLGDelegateDef)) {
            _dialogModel.BeginUpdate ();

            DLGDelegateDef LTheType = (DLGDelegateDef) LTheItem;
            LTheType.Name = e.Label;
            
            if (_activeDelegateEditor != null) {
              _activeDelegateEditor.ChangeDelegateName (LTheType.Name);
            }

            _dialogModel.EndUpdate();
          }

          // The node Name follows the new name, so Load finds the renamed item.
          e.Node.Name = e.Label;

          // Reselecting the edited node keeps it current once the edit ends.
          _itemsTree.SelectedNode = e.Node;
        }
        else {
          // Cancelling restores the old label, and the message then tells the user why the name
          // was refused.
          e.CancelEdit = true;
          VSDMessaging.ShowNLSMessage ("IDDDesignerMsg", "InvalidTypeName");
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }

    /// <summary>
    /// Displays the proper editor when an item was selected.
    /// </summary>
    /// <param name="sender">Reference to the tree object.</param>
    /// <param name="e">Event information to send to registered event handlers. </param>
    
    private void ItemsTree_AfterSelect (Object sender, TreeViewEventArgs e)
    {
      try {
        
        if (e.Node == null)
          return;

        // Folder nodes have a null Tag and leave the right panel as it was.
        Object LTheItem = e.Node.Tag;

        if (LTheItem != null) {  
          if (LTheItem.GetType () == typeof (DLGEnumDef)) {  
            // Edit an enum
            DisplayEnumDesc ((DLGEnumDef)LTheItem);
          }
          else if (LTheItem.GetType () == typeof (DLGDelegateDef)) {  
            // Edit a delegate
            DisplayDelegateDesc ((DLGDelegateDef) LTheItem);
          }
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }
    #endregion

    /// <summary>
    /// Event controlling the contextual menu.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event parameters.</param>
    private void ContextMenu_Opening (Object sender, CancelEventArgs e)
    {
      try {
        // The right-click MouseDown has already selected the node under the cursor, so
        // SelectedNode is that node, or null over empty space.
        if (_itemsTree.SelectedNode == null) {
          e.Cancel = true;
          return;
        }
      
        TreeNode LSelectedNode = _itemsTree.SelectedNode;

        // Contextual menu for the folders
        if (LSelectedNode.Tag == null) {
          if (LSelectedNode == _delegatesNode) {
            _contextMenu.Items.Clear ();
            _contextMenu.Items.Add (_createDelegate);
          }
          else if (LSelectedNode == _enumsNode) {
            _contextMenu.Items.Clear ();
            _contextMenu.Items.Add (_createEnum);
          }
          else
            e.Cancel = true;
        }
        else {
          // Items get create, rename and delete for their own kind; a Tag of any other type leaves
          // the menu as it was last built.
          if (LSelectedNode.Tag.GetType () == typeof (DLGEnumDef)) {
            _contextMenu.Items.Clear ();
            _contextMenu.Items.Add (_createEnum);
            _contextMenu.Items.Add (_renameEnum);
            _contextMenu.Items.Add (_deleteEnum);
          }
          else if (LSelectedNode.Tag.GetType () == typeof (DLGDelegateDef)) {
            _contextMenu.Items.Clear ();
            _contextMenu.Items.Add (_createDelegate);
            _contextMenu.Items.Add (_renameDelegate);
            _contextMenu.Items.Add (_deleteDelegate);
          }
        }
      } catch (Exception e1) {
        _failureHandler.ThrowFailure (e1);
      }
    }

    //-------------------------------------------------------------------------
    #region Specific methods
    //-------------------------------------------------------------------------  
    /// <summary>
    /// Loads the node list using the file data.
    /// </summary>
    private void InitEditableElements () 
    {
      // Each folder is cleared before it is refilled, so calling this again, as Load does, gives
      // one node per definition; Text and Name both take the type's name, and Tag holds the
      // definition itself.
      _delegatesNode.Nodes.Clear ();
      foreach (DLGDelegateDef LDelegate in _typesDef.DelegatesList) {
        TreeNode LNode = new TreeNode (LDelegate.Name);

        LNode.Name = LDelegate.Name;
        LNode.Tag = LDelegate;    

        _delegatesNode.Nodes.Add (LNode);
      }

      _enumsNode.Nodes.Clear ();
      foreach (DLGEnumDef LEnum in _typesDef.EnumsList) {
        TreeNode LNode = new TreeNode (LEnum.Name);

        LNode.Name = LEnum.Name;
        LNode.Tag = LEnum;

        _enumsNode.Nodes.Add (LNode);
      }

      // ExpandAll shows every item under both folders after each fill.
      _itemsTree.ExpandAll ();
    }

    private void DisplayDelegateDesc (DLGDelegateDef iDelegateDesc) 
    {
      _mainContainer.SuspendLayout ();

      // Panel2 is emptied first so the editor about to be disposed is no longer one of its child
      // controls.
      _mainContainer.Panel2.Controls.Clear ();
      // The editor that was shown is released once it is off screen.
      if (_activeEnumEditor != null) _activeEnumEditor.Dispose ();
      if (_activeDelegateEditor != null) _activeDelegateEditor.Dispose ();
      _activeEnumEditor = null;
      // Unlike the enum editor, the delegate editor gets only the definition and the model, not
      // the service provider.
      _activeDelegateEditor = new DLGDelegateEditor (iDelegateDesc, _dialogModel);
      _mainContainer.Panel2.Controls.Add (_activeDelegateEditor);

      _mainContainer.ResumeLayout ();
    }

    /// <summary>
    /// Displays the editor of the enum definition.
    /// </summary>
    /// <param name="iEnumDesc"></param>
    private void DisplayEnumDesc (DLGEnumDef iEnumDesc) 
    {
      _mainContainer.SuspendLayout ();

      // Same steps as DisplayDelegateDesc, with the roles of the two editors swapped.
      _mainContainer.Panel2.Controls.Clear ();
      if (_activeEnumEditor != null) _activeEnumEditor.Dispose ();
      if (_activeDelegateEditor != null) _activeDelegateEditor.Dispose ();
      _activeDelegateEditor = null;
      _activeEnumEditor = new DLGEnumEditor (_serviceProvider, iEnumDesc, _dialogModel);
      _mainContainer.Panel2.Controls.Add (_activeEnumEditor);

      _mainContainer.ResumeLayout ();

    }
  
    #endregion

   #region --- VSDExtensionDesignController implementation
    public Control GetDesignView () 
    {
      // Returns the split container built in the constructor, with the tree on Panel1 and the
      // editor pane on Panel2.
      return _mainContainer;
    }

    public VSDIExtensionCommandUser GetCommandUser () 
    {
      return this;
    }

    public VSDIExtensionToolboxUser GetToolboxUser()
    {
      // This view uses no toolbox, so it returns null.
      return null;
    }

    public VSDIExtensionPropertiesUser GetPropertiesUser () 
    {
      return this;
    }
    #endregion

    #region --- VSDIExtensionController implementation

    public string Name 
    {
      get 
      {
        return "Types edition" ;
      }
    }

    /// <summary>
    /// Does nothing; the tree is only refreshed through Load.
    /// </summary>
    public void Activated ()
    {
    }

    public void LostFocus ()
    {
      // Cancel has an empty body, so losing focus changes no state.
      Cancel ();
    }
    #endregion

    //-------------------------------------------------------------------------
    // VSDIExtensionPropertiesUser implementation
    //-------------------------------------------------------------------------

    /// <summary>
    /// This method is called when an object is selected on a design surface.
    /// </summary>
    /// <param name="iSelectedObject">Selected object interface.</param>
    public void SelectionChanged(Object iSelectedObject)
    {
    }

    /// <summary>
    /// Authorizes selection changes from properties window.
    /// </summary>
    /// <param name="iReceiver">Interface used to give back selection changes.</param>
    public void SetChangeSelectionRcv(VSDIEnginePropertiesController iReceiver)
    {
    }

    public void Cancel () 
    {
    }

    //-------------------------------------------------------------------------
    // VSDIExtensionCommandUser implementation
    //-------------------------------------------------------------------------

    /// <summary>
    /// To do undo.
    /// </summary>
    public void Undo() 
    {
      // Nothing to be managed since there is no interactivity between the graphical panel
      // and the properties editor.
    }

    /// <summary>
    /// To do redo.
    /// </summary>
    public void Redo() 
    {
      // Nothing to be managed since there is no interactivity between the graphical panel
      // and the properties editor.
    }
  }
}
