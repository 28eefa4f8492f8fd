using System.Windows.Forms;

namespace com.quavanex.alsavel.codegen.Dialog.PropertiesEditor
{
  /// <summary>
  /// Grid whose Delete key raises UserDeletingRow and then UserDeletedRow for each selected row, as
  /// Microsoft's grid does; Mono's grid removes the rows without raising either event.
  /// </summary>
  internal class DLGGridView : DataGridView
  {
    /// <summary>
    /// A row whose UserDeletingRow is cancelled stays. Keys typed in a cell editor do not come here.
    /// </summary>
    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Delete || !AllowUserToDeleteRows || SelectedRows.Count == 0)
        return base.ProcessDataGridViewKey(e);

      DataGridViewRow[] rows = new DataGridViewRow[SelectedRows.Count];
      SelectedRows.CopyTo(rows, 0);
      foreach (DataGridViewRow row in rows)
      {
        DataGridViewRowCancelEventArgs deleting = new DataGridViewRowCancelEventArgs(row);
        OnUserDeletingRow(deleting);
        if (deleting.Cancel)
          continue;
        Rows.Remove(row);
        OnUserDeletedRow(new DataGridViewRowEventArgs(row));
      }
      return true;
    }

    /// <summary>
    /// Mono's form, when it is activated again (after a message box closes, under a window manager),
    /// selects its active control again and so makes the grid leave while the form's active control
    /// is still the grid's own cell editor. Ending the edit there validated a refused value again,
    /// and showed its message again, at every activation. On a real leave the form's active control
    /// is already the other control, and the edit ends as usual. Ending it there hides the cell
    /// editor while it still holds the keyboard, after which Mono moves the keyboard to no control,
    /// so the keyboard is given to that other control.
    /// </summary>
    protected override void OnLeave(System.EventArgs e)
    {
      Form form = FindForm();
      Control active = form == null ? null : form.ActiveControl;
      while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
        active = ((ContainerControl)active).ActiveControl;
      if (active != null && Contains(active))
        return;
      base.OnLeave(e);
      if (active != null && !form.ContainsFocus)
        active.Focus();
    }

    /// <summary>
    /// Puts iCell in place of the row's cell at iIndex. Mono's indexer inserts the cell before the
    /// old one instead of replacing it, which shifts the later cells one column right, so the old
    /// cell is removed when it is still there.
    /// </summary>
    protected static void ReplaceCell(DataGridViewRow iRow, int iIndex, DataGridViewCell iCell)
    {
      DataGridViewCell oldCell = iRow.Cells[iIndex];
      iRow.Cells[iIndex] = iCell;
      if (iRow.Cells.Contains(oldCell))
        iRow.Cells.Remove(oldCell);
    }
  }
}
