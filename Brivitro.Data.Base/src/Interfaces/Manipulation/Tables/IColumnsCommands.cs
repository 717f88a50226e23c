/*
 * Declares the writes on table columns: inserting and updating columns one by one or in arrays,
 * updating only title and description, only sort, or everything except sort, saving custom field
 * values, deleting columns, and setting primary-key flags for a whole database. Each single-item
 * method has an array counterpart, and every member accepts an optional DbTransaction defaulting
 * to null.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IColumnsCommands
    {
        void InsertManualColumn(Column item, DbTransaction transaction = null);

        void InsertManualColumns(Column[] items, DbTransaction transaction = null);

        void UpdateColumn(Column item, DbTransaction transaction = null);

        void UpdateColumns(Column[] items, DbTransaction transaction = null);

        /// <summary>
        /// Besides the transaction, this takes two optional callbacks, addtionalSaveAction with the
        /// item and the transaction and afterSavingAction with only the item, plus an optional
        /// BackgroundWorker. Because transaction sits after the callbacks, passing it positionally
        /// means supplying both callbacks or null first.
        /// </summary>
        void UpdateCustomFields(ClassificatorUpdateModel[] items, Action<ClassificatorUpdateModel, DbTransaction> addtionalSaveAction = null, Action<ClassificatorUpdateModel> afterSavingAction = null, DbTransaction transaction = null, BackgroundWorker worker = null);

        void UpdateCustomField(ClassificatorUpdateModel item, DbTransaction transaction = null);

        void UpdateColumnTitleAndDescription(Column item, DbTransaction transaction = null);

        void UpdateColumnsTitleAndDescription(Column[] items, DbTransaction transaction = null);

        void UpdateColumnSort(Column item, DbTransaction transaction = null);

        void UpdateColumnsSort(Column[] item, DbTransaction transaction = null);

        void UpdateColumnWithoutSort(Column item, DbTransaction transaction = null);

        void UpdateColumnsWithoutSort(Column[] items, DbTransaction transaction = null);

        void UpdateManualColumns(Column[] items, DbTransaction transaction = null);

        void UpdateManualColumn(Column item, DbTransaction transaction = null);

        /// <summary>
        /// DeleteColumns below takes an extra isProjectFile flag that this variant lacks.
        /// </summary>
        void DeleteColumnsServer(int[] ids, DbTransaction transaction = null);

        void DeleteColumns(int[] ids, bool isProjectFile, DbTransaction transaction = null);

        void DeleteColumnServer(ObjectId columnId, DbTransaction transaction = null);

        /// <summary>
        /// This and the next method work on a whole database by its id rather than on given
        /// columns.
        /// </summary>
        void UpdateColumnsConstraintsPrimaryKeys(int databaseId, DbTransaction transaction = null);

        void UpdateColumnsConstraintsSetNotPrimaryKeys(int databaseId, DbTransaction transaction = null);

        void UpdateColumnFromManualImport(Column item, DbTransaction transaction = null);

        /// <summary>
        /// The optional additionalAction gets each Column together with the transaction.
        /// </summary>
        void UpdateColumnsFromManualImport(Column[] items, DbTransaction transaction = null, Action<Column, DbTransaction> additionalAction = null);
    }
}
