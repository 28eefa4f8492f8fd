using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using com.quavanex.alsavel.codegen.Dialog.Model.PropertiesEditor;

using com.quavanex.alsavel.codegen.Infra.Interfaces;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Grille de base pour l'edition des propriétés d'un widget.
  /// </summary>
  internal abstract class DLGBaseGridView : DLGGridView
  {

    #region Members

    /// <summary>
    /// A null array turns off the reserved-name check; names are compared exactly, case included.
    /// </summary>
    private string[]         _reservedNames;
    /// <summary>
    /// The blank row at the bottom, kept by this class itself because the grid's own add-row is
    /// turned off. Its Index is compared against in several handlers, so it must always exist once
    /// FinishInit has run.
    /// </summary>
    private DataGridViewRow  _newRow;
    private VSDIMessaging    _messagingHandler;
    private DLGWidgetDef     _widgetDef;

    #endregion

    #region Properties
    public string[] ReservedNames
    {
      get{return _reservedNames;}
      set{_reservedNames=value;}
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Subclasses must add their columns and then call FinishInit; no edit handlers are attached
    /// before that.
    /// </summary>
    protected DLGBaseGridView(VSDIEngineServiceProvider iServiceProvider)
    {
      _messagingHandler = iServiceProvider.GetVSDService(typeof(VSDIMessaging)) as VSDIMessaging;
      ColumnHeadersVisible = true;
      // With a handler attached, grid data errors are ignored instead of raising the grid's
      // default error dialog.
      DataError+=new DataGridViewDataErrorEventHandler(DLGBaseGridView_DataError);
      AllowUserToAddRows = false;
     }

    /// <summary>
    /// Creates the first blank row while handlers are still detached, then attaches them.
    /// ResumeUpdate adds handlers each time, so this must run once, and every later ResumeUpdate
    /// must follow a SuspendUpdate or events will fire twice.
    /// </summary>
    protected void FinishInit(DLGWidgetDef iWidgetDef)
    {
      // La définition des widgets
      _widgetDef = iWidgetDef;
      // Création de la première ligne
      CreateNewRow();
      // Reprise des modif user interface.

      ResumeUpdate();
    }

    #endregion

    #region Events
    void DLGBaseGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }
    #endregion

    #region Methods

    /// <summary>
    /// Detach before filling cells from code, so programmatic changes are not validated or pushed
    /// to the model. Removing a handler that is not attached does nothing.
    /// </summary>
    protected void SuspendUpdate()
    {
      // On suspend les modif user-interface.
      CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.DLGBaseGridView_CellValueChanged);
      UserDeletedRow -= new System.Windows.Forms.DataGridViewRowEventHandler(this.PropertiesGrid_UserDeletedRow);
      CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.PropertiesGrid_CellValidating);
      UserDeletingRow-= new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.PropertiesGrid_UserDeletingRow);
    }

    protected void ResumeUpdate()
    {
      // On (re)autorise les modif user-interface.      
      CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DLGBaseGridView_CellValueChanged);
      UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.PropertiesGrid_UserDeletedRow);
      CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.PropertiesGrid_CellValidating);
      UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.PropertiesGrid_UserDeletingRow);
    }
    #endregion


    #region Event Handlers


    /// <summary>
    /// Only the name column is checked. A cancelled check keeps focus in the cell and reopens the
    /// editor until a valid name is typed.
    /// </summary>
    void PropertiesGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      try
      {
        DataGridViewCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];

        // Si c'est un colonne sur le nom de la propriété       
        if (e.ColumnIndex==0)
        {
          // Null when the edited value is not a string.
          string newVal = e.FormattedValue as string;
          // Si c'est sur la ligne vide
          if (e.RowIndex==this._newRow.Index)
          {
            // Pas de nom de propriété sur la ligne vide : rien à valider
            if (newVal==null || newVal=="")
            {
              return;
            }
          }

          // Si il n'y a pas de nom de propriété sur une ligne qui n'est pas la derniere.
          if (newVal==null)
          {
            VSDMessaging.ShowNLSMessage("IDDDesignerMsg","EmptyPropertyName",new object[]{});
            e.Cancel = true;
            this.Focus();
            cell.Selected = true;
            BeginEdit(true);
            return;
          }

          // On vérifie que le nom de la propriété est valide
          if (!IsValidPropertyName(newVal))
          {
            e.Cancel = true;
            this.Focus();
            cell.Selected = true;
            BeginEdit(true);
            return;
          }


          // Recherche pour trouver si la propriété n'est pas déja déclarée
          DataGridViewRow thisRow = this.Rows[e.RowIndex];
          // The row's own definition is skipped below, so keeping a row's current name is not seen
          // as a duplicate.
          Object tag = thisRow.Tag;
          DLGPropertyDef currentProperty=null;
          DLGCallbackDef currentCallback=null;
          if (tag!=null)
          {
            if (tag is DLGPropertyDef)
              currentProperty = (DLGPropertyDef)tag;
            else
            if (tag is DLGCallbackDef)
              currentCallback = (DLGCallbackDef)tag;
          }


          bool bNameUsed=false;

          // On cherche si la propriété existe dans la liste des propriétés
          foreach(DLGPropertyDef other in  _widgetDef.Properties)
          {
            if (currentProperty == other)
              continue;

            if (other.Name==newVal)
            {
              bNameUsed = true;
              break;
            }
          }


          // Si on ne l'a pas trouvé dans la liste des propriétés, on cherche dans la liste des callback
          if (!bNameUsed)
          {
             // Property and callback names share one namespace: a name used by either is refused.
             foreach(DLGCallbackDef other in  _widgetDef.Callbacks)
            {
              if (currentCallback == other)
                continue;

              if (other.Name == newVal)
              {
                bNameUsed = true;
                break;
              }
            }
          }
         

          // Si on trouvé on ne peux accepter ce nom
          if (bNameUsed)
          {
            VSDMessaging.ShowNLSMessage("IDDDesignerMsg","PropertyNameUsed",new object[]{});
            e.Cancel = true;
            this.Focus();
            cell.Selected = true;
            BeginEdit(true);
            return;
          }
        }
      }
      catch(Exception ex)
      {
        // Errors go to the messaging service instead of leaving the grid event.
        _messagingHandler.ThrowFailure(ex);
      }

    }

    void  DLGBaseGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        try
        {
          // Création d'une nouvelle ligne quand on entre un nom de propriété sur la derniere ligne du tableau
          if (e.RowIndex==this._newRow.Index
            && e.ColumnIndex==0)
          {
            this.CreateNewRow();
          }


            // La valeur à propager dans le modèle
          ValueChanged(this.Rows[e.RowIndex].Cells[e.ColumnIndex]);
        }
        catch(Exception ex)
        {
          _messagingHandler.ThrowFailure(ex);
        }
    }


    /// <summary>
    /// Rules: first char a letter or '_', then letters, digits or '_', and no reserved name.
    /// Examples: "_x1" passes, "1x" and "a-b" fail. Char.IsLetter also accepts non-ASCII letters
    /// such as 'é'.
    /// </summary>
    bool IsValidPropertyName(string iName)
    {
      // la premiere lettre du nom doit etre une lettre
      char c;
      if (iName==null || iName=="")
      {
        VSDMessaging.ShowNLSMessage("IDDDesignerMsg","EmptyPropertyName",new object[]{});
        return false;
      }
      c = iName[0];
      if (!System.Char.IsLetter(c) && c!='_')
      {
        VSDMessaging.ShowNLSMessage("IDDDesignerMsg","InvalidPropNameStart",new object[]{});
        return false;
      }

      // Que des alpha num
      for (int i=1;i<iName.Length;i++)
      {
        c = iName[i];
        if (!System.Char.IsLetterOrDigit(c) && c!='_')
        {
          VSDMessaging.ShowNLSMessage("IDDDesignerMsg","InvalidPropName",new object[]{});
          return false;
        }
      }

      // Vérification des noms de propriétés réservées
      if (ReservedNames!=null)
      {
        foreach(string reservedname in ReservedNames)
        {
          if (iName==reservedname)
          {
            VSDMessaging.ShowNLSMessage("IDDDesignerMsg","ReservedPropName",new object[]{});
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// The blank row can never be deleted, so _newRow stays valid.
    /// </summary>
    void PropertiesGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
      try
      {
        // On empeche qu'un ligne vide soit supprimée
        if (e.Row.Index == this._newRow.Index)
          e.Cancel = true;
      }
      catch(Exception ex)
      {
        _messagingHandler.ThrowFailure(ex);
      }
    }
    void PropertiesGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
      try
      {
        // On supprime la ligne
        DeleteRow(e.Row);
      }
      catch(Exception ex)
      {
        _messagingHandler.ThrowFailure(ex);
      }

    }
    #endregion
    #region Create New Row
    /// <summary>
    /// The blank row only allows a name: its other columns are locked until a name is entered.
    /// Column 0 is never locked, so both loops start at 1.
    /// </summary>
    void CreateNewRow()
    {

      try
      {
        // On rend la derniere ligne éditable et on la valide
        if (this._newRow!=null)
        {
          for (int i=1;i<this.ColumnCount;i++)
          {
            this._newRow.Cells[i].ReadOnly = false;
          }

          // The previous blank row is unlocked before the subclass validates it.
          ValidateNewRow(this._newRow);
        }


        int idRow = this.Rows.Add();
        this._newRow = this.Rows[idRow];
        PrepareNewRow(this._newRow);

        // Calcul des flags par défaut
        for (int i=1;i<this.ColumnCount;i++)
        {
          // tout est vide au depart.
          this._newRow.Cells[i].ReadOnly = true;
        }
      }
      catch(Exception ex)
      {
        _messagingHandler.ThrowFailure(ex);
      }

    }

    /// <summary>
    /// Called for every edited cell, including the name cell of a row just promoted from blank.
    /// </summary>
    protected abstract void ValueChanged(DataGridViewCell iCell);
    protected abstract void PrepareNewRow(DataGridViewRow iRow);
    protected abstract void DeleteRow(DataGridViewRow iDataGridViewRow);
    protected abstract void ValidateNewRow(DataGridViewRow iRow);
    #endregion
  }

}
