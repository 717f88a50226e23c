/*
 * Handles part of a table editor: saving trigger edits, tracking unsaved changes, and editing a
 * table's unique constraints and triggers in grids. Each constraint grid row is a
 * UniqueConstraintRow. A second grid shows the focused constraint's Columns list, and the trigger
 * grid fills a memo with the focused trigger's definition. Edits mark rows as modified, keep a
 * blank placeholder constraint row and placeholder column row available, and then
 * CheckIfConstraintsUpdated sets or clears the changed mark on the tab title. Removed triggers and
 * removed saved constraints wait in deletedTriggersRows and deletedUniqueConstraintRows, and
 * tableId selects which table's triggers and new rows are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Classes;
using Brivitro.Classes.Synch;
using Brivitro.Data.EventArgsDef;
using Brivitro.Data.MetadataServer.DB;
using Brivitro.Data.Tables;
using Brivitro.Enums;
using Brivitro.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.UserControls
{
    public partial class TableUserControl : UserControl
    {
        /// <summary>
        /// Updates all triggers changes
        /// </summary>
        /// <returns></returns>
        private bool UpdateTriggers()
        {
            // Any exception from committing the editor, deleting or updating is reported in a
            // message box and turned into a false result.
            try
            {
                // Commits a value still being typed in a cell, so the focused row's new value and
                // row state are in place before the changed rows are collected.
                tableTriggerGridView.CloseEditor();

                // Pending trigger deletions are sent before the changed rows are updated.
                Trigger.Delete(deletedTriggersRows);

                // Expects the grid to be bound to a BindingList<TriggerRow>; only rows whose state
                // is not Unchanged are sent.
                List<TriggerRow> rows = (tableTriggerGrid.DataSource as BindingList<TriggerRow>).Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged).ToList();
                // A result of zero is taken as success, and only then are the sent rows reset to
                // Unchanged; otherwise they keep their state and the next call collects them
                // again.
                if (Trigger.Update(rows) == 0)
                {
                    rows.ForEach(x => x.SetUnchanged());
                }
                // The pending deletions are cleared whatever Update returned, but not on the
                // exception path.
                deletedTriggersRows.Clear();
            }
            catch (Exception ex)
            {
                // The caller gets false and the pending deletions are kept.
                CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Error while updating triggers", "Error");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Raises UpdateSavingProgressEvent with a null sender and null arguments; when nothing is
        /// subscribed, nothing happens.
        /// </summary>
        private void UpdateSavingProgressEventCall()
        {
            if (UpdateSavingProgressEvent != null)
            {
                UpdateSavingProgressEvent(null, null);
            }
        }
        #region page update preview

        /// <summary>
        /// This handler and the three below only set isTableEdited; none of them touches the grids
        /// or the tab titles.
        /// </summary>
        private void tabHtmlUserControl_PreviewKeyDown(object sender, System.EventArgs e)
        {
            isTableEdited = true;
        }

        private void tableTitleTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            isTableEdited = true;
        }

        private void tableTypeLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            isTableEdited = true;
        }

        private void tableModuleLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            isTableEdited = true;
        }

        private void tableColumnsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // this is the information about page title star - somebody made change
            CommonFunctionsPanels.SetTabPageTitle(true, tableColumnListXtraTabPage, Edit);
        }

        /// <summary>
        /// Besides setting the tab title mark, flags the focused trigger as modified so
        /// UpdateTriggers includes it; the focused row is assumed to be a TriggerRow.
        /// </summary>
        private void tableTriggerGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // this is the information about page title star - somebody made change
            CommonFunctionsPanels.SetTabPageTitle(true, tableTriggersXtraTabPage, Edit);
            (tableTriggerGridView.GetFocusedRow() as TriggerRow).SetModified();
        }

        #endregion



        #region description links
        /// <summary>
        /// Fills the unbound columns of the column grid: the object-type icon and the primary-key
        /// icon.
        /// </summary>
        private void tableColumnsGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            Icons.SetIcon(e, iconTableColumnsGridColumn, ObjectTypeEnum.ObjectType.Column);
            Icons.SetColumnPKIcon(e, keyTableColumnsGridColumn);
        }
        #endregion

        #region constraints

        /// <summary>
        /// Returns null when no row is focused or the focused row is not a UniqueConstraintRow.
        /// </summary>
        private UniqueConstraintRow GetFocusedUniqueConstraintRow()
        {
            return tableConstraintsGridView.GetFocusedRow() as UniqueConstraintRow;
        }

        private void tableConstraintsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();

            // Edit rights on the icon column follow the constraint's IsEditable, but they are
            // updated only while the icon column is the focused one.
            if (row != null && tableConstraintsGridView.FocusedColumn.Equals(iconTableConstraintsGridColumn))
            {
                iconTableConstraintsGridColumn.OptionsColumn.AllowEdit = row.IsEditable;
                // ReadOnly is always kept as the inverse of AllowEdit.
                iconTableConstraintsGridColumn.OptionsColumn.ReadOnly = !iconTableConstraintsGridColumn.OptionsColumn.AllowEdit;
            }

            RefreshConstraintDetailPanel();
        }

        public void ClearConstraintsDetailPanel()
        {
            // Unbinding the detail grid and locking its column-id column leaves nothing editable
            // when no constraint is focused.
            tableConstraintsColumnGrid.DataSource = null;
            tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit = false;
            tableConstraintColumnIdGridColumn.OptionsColumn.ReadOnly = !tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit;
        }

        private void RefreshConstraintDetailPanel()
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
            if (row != null)
            {
                // Binds the detail grid to the focused constraint's own Columns list, so edits
                // there change that constraint directly.
                tableConstraintsColumnGrid.DataSource = row.Columns;
                tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit = row.IsEditable;
                tableConstraintColumnIdGridColumn.OptionsColumn.ReadOnly = !tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit;
            }
            else
            {
                ClearConstraintsDetailPanel();
            }

        }

        private void tableConstraintsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
            if (row != null)
            {
                bool isConstraintEditable = row.IsEditable;
                // The description column is governed only by the licence flag, whatever the row's
                // IsEditable says; every other column follows IsEditable.
                e.Cancel = (tableConstraintsGridView.FocusedColumn.Equals(descriptionTableConstraintsGridColumn) ? !(Licence.IsTableConstraintsDescriptionEditable) : !isConstraintEditable);
            }
            else
            {
                // With no focused constraint, no cell editor opens.
                e.Cancel = true;
            }
        }

        private void SetConstraintPageAsModified()
        {
            CommonFunctionsPanels.SetTabPageTitle(true, tableConstraintsXtraTabPage, Edit);
        }

        private void SetConstraintPageAsUnchanged()
        {
            // Clearing the mark uses the overload that also takes the tab control.
            CommonFunctionsPanels.SetTabPageTitle(false, tableXtraTabControl, tableConstraintsXtraTabPage, Edit);
        }

        private UniqueConstraintRow SetWholePageAndFocusedConstraintAsModified()
        {
            // Returns null when no constraint is focused; otherwise it returns the focused
            // constraint after marking it.
            if (GetFocusedUniqueConstraintRow() != null)
            {
                return SetWholePageAndGivenConstraintAsModified(GetFocusedUniqueConstraintRow());
            }
            else
            {
                return null;
            }
        }

        private UniqueConstraintRow SetWholePageAndGivenConstraintAsModified(UniqueConstraintRow editedConstraint)
        {
            // A constraint edited by hand with no source yet gets the USER source.
            if (editedConstraint.Source == UserTypeEnum.UserType.NotSet)
            {
                editedConstraint.Source = UserTypeEnum.UserType.USER;
            }
            //only ddl created constraints and dictionary ones are set as updated
            if (editedConstraint.RowState != ManagingRowsEnum.ManagingRows.ForAdding && editedConstraint.RowState != ManagingRowsEnum.ManagingRows.Added)
            {
                // Rows in the ForAdding or Added state keep that state instead of becoming
                // modified.
                editedConstraint.SetModified();
            }
            SetConstraintPageAsModified();
            return editedConstraint;
        }

        private void tableConstraintsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Marks the focused constraint first, then calls AddEmpty on the bound list and
            // refreshes the grid, so a blank row stays available after this one starts being
            // filled.
            SetWholePageAndFocusedConstraintAsModified();
            AddEmptyConstraintRow();
        }

        private void tableConstraintsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Runs after the value is committed, so the tab title mark reflects the row's new
            // content.
            CheckIfConstraintsUpdated();
        }

        private void tableConstraintsColumnGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // The focused column row is assumed to be non-null.
            UniqueConstraintColumnRow constraintColumnEdited = tableConstraintsColumnGridView.GetFocusedRow() as UniqueConstraintColumnRow;
            //only ddl created constraints and dictionary ones are set as updated
            if (constraintColumnEdited.RowState != ManagingRowsEnum.ManagingRows.ForAdding && constraintColumnEdited.RowState != ManagingRowsEnum.ManagingRows.Added)
            {
                constraintColumnEdited.RowState = ManagingRowsEnum.ManagingRows.Updated;
            }
            // Marks the owning constraint and page, then asks that constraint for a blank column
            // row for the next entry.
            UniqueConstraintRow uq = SetWholePageAndFocusedConstraintAsModified();
            if (uq != null)
            {
                uq.AddEmptyColumn();
            }
        }

        private void tableConstraintsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Colours each cell from its constraint's RowColoring; unlike the column grid handler
            // below, the row is not null-checked.
            e.Appearance.BackColor = (tableConstraintsGridView.GetRow(e.RowHandle) as UniqueConstraintRow).RowColoring;
        }

        private void tableConstraintsColumnGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            UniqueConstraintColumnRow constraintColumnRow = tableConstraintsColumnGridView.GetRow(e.RowHandle) as UniqueConstraintColumnRow;
            if (constraintColumnRow != null)
            {
                e.Appearance.BackColor = constraintColumnRow.RowColoring;
            }
        }

        private void tableConstraintsColumnGrid_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Delete removes column rows only when no cell editor is open, so the key still works
            // inside an editor.
            if (e.KeyCode == Keys.Delete && tableConstraintsColumnGridView.IsEditing == false)
            {
                UniqueConstraintRow uq = GetFocusedUniqueConstraintRow();
                // Columns can be removed only from a focused constraint whose CanBeDeleted is
                // true.
                if (uq != null && uq.CanBeDeleted())
                {
                    int[] selectedRowHandles = tableConstraintsColumnGridView.GetSelectedRows();
                    if (selectedRowHandles.Count() > 0)
                    {

                        SetWholePageAndGivenConstraintAsModified(uq);
                        //Delete key pressed. Delete selected rows
                        for (int i = selectedRowHandles.Count() - 1; i >= 0; i--)
                        {
                            var value = tableConstraintsColumnGridView.GetRow(selectedRowHandles[i]) as UniqueConstraintColumnRow;
                            // Placeholder rows in the ForAdding state are skipped and stay in the
                            // list.
                            if (value.RowState != ManagingRowsEnum.ManagingRows.ForAdding)
                            {
                                uq.Columns.Remove(value);
                                RefreshConstraintGrids();
                            }
                        }
                    }
                }
            }
        }

        private void tableConstraintsGrid_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && tableConstraintsGridView.IsEditing == false)
            {
                ProcessConstraintDelete();
            }
        }

        private void tableUniqueKeysContextMenuStrip_Click(object sender, EventArgs e)
        {
            ProcessConstraintDelete();
        }

        private void ProcessConstraintDelete()
        {
            int[] selectedRowHandles = tableConstraintsGridView.GetSelectedRows();
            // Goes on only when at least one selected constraint can be deleted; the user is then
            // asked to confirm.
            if (selectedRowHandles.Select(r => tableConstraintsGridView.GetRow(r) as UniqueConstraintRow).Any(r => r.CanBeDeleted()))
            {
                if (CommonFunctionsDatabase.AskIfDeleting(selectedRowHandles, tableConstraintsGridView, ObjectTypeEnum.ObjectType.Key))
                {
                    UniqueConstraintRow uq;
                    // Handles are processed from highest to lowest so each DeleteRow leaves the
                    // lower handles still to be visited unchanged.
                    foreach (int rowHandle in selectedRowHandles.OrderByDescending(h => h))
                    {
                        uq = tableConstraintsGridView.GetRow(rowHandle) as UniqueConstraintRow;
                        //Delete key pressed. Delete selected rows
                        if (uq.CanBeDeleted())
                        {
                            // A constraint that is not a placeholder is marked, loses its columns,
                            // and is removed from the grid.
                            if (uq.RowState != ManagingRowsEnum.ManagingRows.ForAdding)
                            {
                                SetWholePageAndGivenConstraintAsModified(uq);
                                uq.Columns.Clear();
                                if (uq.RowState != ManagingRowsEnum.ManagingRows.Added)
                                {
                                    // Only constraints not in the Added state are put in
                                    // deletedUniqueConstraintRows, by Id.
                                    deletedUniqueConstraintRows.Add(uq.Id);
                                }
                                tableConstraintsGridView.DeleteRow(rowHandle);
                            }
                            else
                            {
                                // it shows gray, but still it's not removed, so we need to clear it
                                uq.Clear();
                            }
                            RefreshConstraintGrids();
                        }
                    }
                    // After the deletions, the tab mark is recomputed, a blank row is restored,
                    // and the detail panel is rebound to whichever constraint now has focus.
                    CheckIfConstraintsUpdated();
                    AddEmptyConstraintRow();
                    RefreshConstraintGrids();
                    RefreshConstraintDetailPanel();
                    UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
                    if (row != null)
                    {
                        // The newly focused constraint also gets a blank column row.
                        row.AddEmptyColumn();
                    }
                }
            }
        }

        private void CheckIfConstraintsUpdated()
        {
            // The page counts as changed when any new row (ForAdding or Added) has content, any
            // row is Updated, or any deletion is pending; for example, a list holding only an
            // empty ForAdding placeholder with no deletions clears the mark.
            if ((tableConstraintsGridView.DataSource as BindingList<UniqueConstraintRow>).Any(r => ((r.RowState == ManagingRowsEnum.ManagingRows.ForAdding || r.RowState == ManagingRowsEnum.ManagingRows.Added) && !r.IsEmpty) || r.RowState == ManagingRowsEnum.ManagingRows.Updated) || deletedUniqueConstraintRows.Count > 0)
            {
                SetConstraintPageAsModified();
            }
            else
            {
                SetConstraintPageAsUnchanged();
            }
        }

        private void RefreshConstraintGrids()
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
            // A placeholder row that has gained content is marked, along with the page.
            if (row != null && row.RowState == ManagingRowsEnum.ManagingRows.ForAdding)
            {
                if (!row.IsEmpty)
                {
                    SetWholePageAndFocusedConstraintAsModified();
                }
            }
            // Redraws the focused row so its colour and values follow its new state.
            tableConstraintsGridView.RefreshRow(tableConstraintsGridView.FocusedRowHandle);
        }

        private void tableConstraintsColumnGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
            if (row != null)
            {
                row.AddEmptyColumn();
            }
        }

        private void tableConstraintColumnRepositoryItemLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared lookup gives -1, the same value the key type combo box uses when cleared.
            int editColumnValue = ((sender as LookUpEdit).EditValue != null) ? (int)(sender as LookUpEdit).EditValue : -1;
            // The focused column row is assumed to be non-null when its lookup changes.
            UniqueConstraintColumnRow constraintColumnEdited = tableConstraintsColumnGridView.GetFocusedRow() as UniqueConstraintColumnRow;
            constraintColumnEdited.ColumnId = editColumnValue;
            UniqueConstraintRow uq = GetFocusedUniqueConstraintRow();
            if (uq != null)
            {
                uq.AddEmptyColumn();
            }
            // Once a column row is filled, AddEmptyConstraintRow is also called.
            if (constraintColumnEdited.IsReadyNotEmpty)
            {
                AddEmptyConstraintRow();
            }
            RefreshConstraintGrids();
            CheckIfConstraintsUpdated();
        }

        private void contraintObjectRepositoryItemImageComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ImageComboBoxEdit comboBox = sender as ImageComboBoxEdit;
            // A cleared combo box gives -1, which is stored both as the converted constraint type
            // and as the raw integer.
            int editValue = (comboBox.EditValue != null) ? (int)comboBox.EditValue : -1;
            UniqueConstraintRow uq = tableConstraintsGridView.GetFocusedRow() as UniqueConstraintRow;
            uq.ConstraintType = UniqueConstraintType.ToType(editValue);
            uq.UniqueConstraintTypeInt = editValue;
            // The focused row is fetched again through the null-safe helper before adding a blank
            // column; uq itself is used above without a check.
            UniqueConstraintRow uq2 = GetFocusedUniqueConstraintRow();
            if (uq2 != null)
            {
                uq2.AddEmptyColumn();
            }
            if (uq.IsReadyNotEmpty)
            {
                AddEmptyConstraintRow();
            }
            RefreshConstraintGrids();
            CheckIfConstraintsUpdated();
        }

        private void AddEmptyConstraintRow()
        {
            // New placeholder rows are created for the table identified by tableId; RefreshData
            // then makes the grid show any added row.
            UniqueConstraintRow.AddEmpty(tableConstraintsGrid.DataSource as BindingList<UniqueConstraintRow>, tableId);
            tableConstraintsGrid.MainView.RefreshData();
        }

        #endregion

        #region triggers
        private void tableTriggerGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Only the description column is limited by the licence flag; all other trigger
            // columns are left to the grid's own settings.
            if (tableTriggerGridView.FocusedColumn.Equals(descriptionTableTriggersGridColumn))
            {
                e.Cancel = !(Licence.IsTableTriggersDescriptionEditable);
            }
        }

        private void tableTriggerGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Supplies the trigger icon for the unbound icon column.
            Icons.SetIcon(e, iconTableTriggersGridColumn, ObjectTypeEnum.ObjectType.Trigger);
        }

        private void tableTriggerGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshTriggerDetailPanel();
        }

        private void RefreshTriggersTable()
        {
            // Pending deletions are dropped because the list is reloaded for tableId straight
            // afterwards.
            deletedTriggersRows.Clear();

            tableTriggerGrid.DataSource = Data.MetadataServer.DB.Trigger.GetDataObjectByTableId(tableId);
            RefreshTriggerDetailPanel();

            // Column widths are fitted after the new data is bound.
            CommonFunctionsPanels.SetBestFitForColumns(tableTriggerGridView);
        }

        private void RefreshTriggerDetailPanel()
        {
            TriggerRow trigger = tableTriggerGridView.GetFocusedRow() as TriggerRow;
            if (trigger != null)
            {
                // Shows the focused trigger's definition text.
                triggerScriptMemoEdit.Text = trigger.Definition;
            }
            else
            {
                // With no focused trigger, the memo is emptied.
                triggerScriptMemoEdit.Text = null;
            }
        }

        private void ClearTriggersTable()
        {
            // Unbinds the trigger grid and drops pending deletions; the detail panel then finds no
            // focused row and clears the memo.
            deletedTriggersRows.Clear();

            tableTriggerGrid.DataSource = null;
            RefreshTriggerDetailPanel();
        }

        #endregion

        #region removing empty filter

        private void tableColumnsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // This handler and the five below all pass the event to HideOptionsInHeaderPopup.
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }
    
        private void tableRelationsListGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableRelationsColumnsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableConstraintsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableConstraintsColumnGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableTriggerGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, when it exists, before the base control is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
