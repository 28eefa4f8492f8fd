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
