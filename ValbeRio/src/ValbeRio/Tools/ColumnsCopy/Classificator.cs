/*
 * Loads the classifications of one classificator for up to three selected custom fields into a
 * banded grid, lets rows be checked per field, and writes the checked changes back. The grid view
 * goes to a BandedGridViewManager in SetBandedGridView. SetParameters then queries the rows, binds
 * them on the grid's own thread and fills the distinct-value dictionary that was handed to that
 * manager. Each loaded row is kept twice: once in the live DataSource and once as a copy in
 * InitialStateDataSource, so SetInitialSelectionState can restore the checkboxes. Save first
 * stores selected fields that have no id yet and are in use, then updates the classification, the
 * changed column values and the list-type fields.
 */
using ValbeRio.Data.MetadataServer;
using ValbeRio.Forms.Tools;
using ValbeRio.Tools.CustomFields;
using Brivitro.DataProcessing.Classificator;
using Brivitro.Model.Data.Classificator;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace ValbeRio.Tools.ColumnsCopy
{
    public class Classificator : ColumnsBase
    {
        private readonly BandedGridViewManager manager;
        private ClasificatorDataService dataService;
        private readonly ValbeRio.Tools.CustomFields.CustomFieldsSupport support;
        /// <summary>
        /// Passed to the manager in SetBandedGridView and later to the data service in
        /// SetParameters; the field is never reassigned, so both receive the same instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> classificatorDistinctValues;
        public System.Collections.Generic.List<ClassificatorDataModel> DataSource
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the checkbox state as loaded: SetDataSource adds a copy of each row here, and
        /// SetInitialSelectionState reads the flags back from it by ColumnId.
        /// </summary>
        public System.Collections.Generic.List<ClassificatorDataModel> InitialStateDataSource
        { get; private set; }
        public System.Collections.Generic.IEnumerable<ClassificatorCustomFieldContainer> SelectedCustomFields
        {
            get; set;
        }
        public int ClassificatorId
        {
            get; set;
        }

        public Classificator()
        {
            this.DataSource = new System.Collections.Generic.List<ClassificatorDataModel>();
            this.InitialStateDataSource = new System.Collections.Generic.List<ClassificatorDataModel>();
            this.manager = new BandedGridViewManager();
            this.SelectedCustomFields = new System.Collections.Generic.List<ClassificatorCustomFieldContainer>();
            this.classificatorDistinctValues = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>();
            this.dataService = new ClasificatorDataService();
        }

        public Classificator(CustomFieldsSupport support) : this()
        {
            this.support = support;
        }

        public override void SetInitialSelectionState()
        {
            // BeginUpdate and EndUpdate bracket the loop so the grid updates once after all rows
            // are reset, not once for each flag.
            this.manager.GridView.BeginUpdate();

            foreach (var item in DataSource)
            {
                // Matches by ColumnId; SetDataSource adds each row and its snapshot together, in
                // the same loop.
                var source = this.InitialStateDataSource.FirstOrDefault(x => x.ColumnId == item.ColumnId);

                item.IsField1Checked = source.IsField1Checked;
                item.IsField2Checked = source.IsField2Checked;
                item.IsField3Checked = source.IsField3Checked;
            }

            this.manager.GridView.EndUpdate();
        }
        public override void SetBandedGridView(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view)
        {
            this.manager.SetParameters(view, support, classificatorDistinctValues, SelectedCustomFields);
        }
        public override void SetParameters()
        {
            this.support.Fields.Where(x => !string.IsNullOrEmpty(x.Description));

            // Passes the selected custom fields and, in the same order, each one's value field
            // name.
            var data = ValbeRio.Data.MetadataServer.DB.Classificator.GetClassifications(ClassificatorId, SelectedCustomFields.Select(x => x.CustomField), SelectedCustomFields.Select(x => x.ClassificatorCustomField.ValueFieldName));

            // With no rows, the grid keeps its current binding and the distinct-value dictionary
            // is not filled.
            if (data.Count <= 0)
                return;

            this.SetDataSource(data);
            // Invoke runs the binding on the thread that owns the grid control, which WinForms
            // requires when controls are touched from another thread.
            this.manager.GridView.GridControl.Invoke(new Action(() =>
            {
                this.manager.GridView.RefreshData();
                this.manager.GridView.GridControl.DataSource = DataSource;

                // Fits only visible columns placed after DataType, skipping Description; e.g. with
                // DataType at index 2 and Description at 4, columns at 3, 5 and 6 are fitted,
                // while hidden columns (index -1) are not.
                foreach (var column in this.manager.GridView.Columns.Where(x => x.VisibleIndex > this.manager.GridView.Columns["DataType"].VisibleIndex && x.VisibleIndex != this.manager.GridView.Columns["Description"].VisibleIndex))
                {
                    column.BestFit();
                }

            }));
            // Runs after SetDataSource, so the dictionary is built from the rows just loaded.
            this.dataService.InitializeDistinctValuesDictionary(classificatorDistinctValues, SelectedCustomFields.Select(x => x.CustomField).ToList(), DataSource);
        }

        private void SetDataSource(System.Collections.Generic.IEnumerable<Classification> data)
        {
            // Needs at least one selected field; a missing second or third field gets an empty
            // name.
            string firstFieldName = SelectedCustomFields.ToArray()[0].CustomField.FieldName;
            string secondFieldName = SelectedCustomFields.Count() > 1 ? SelectedCustomFields.ToArray()[1].CustomField.FieldName : string.Empty;
            string thirdFieldName = SelectedCustomFields.Count() > 2 ? SelectedCustomFields.ToArray()[2].CustomField.FieldName : string.Empty;

            foreach (var dataRow in data)
            {
                var builder = new ClassificatorDataModelBuilder(firstFieldName, secondFieldName, thirdFieldName);
                var clasificatorDataModel = builder.Build(dataRow, SelectedCustomFields.Count());

                DataSource.Add(clasificatorDataModel);
                // The snapshot receives the row through GetCopy; SetInitialSelectionState restores
                // the flags from it.
                InitialStateDataSource.Add(clasificatorDataModel.GetCopy());
            }
        }
        private void SaveCustomFields()
        {
            // The service loads every existing field before any new one is added.
            var service = new ClassificatorCustomFieldsService(support);
            service.LoadAllCustomFields();

            for (int i = 0; i < SelectedCustomFields.Count(); i++)
            {
                // A field is added only when its id is 0 and at least one row has its checkbox
                // set; the property is looked up by name, so index 0 reads IsField1Checked and
                // index 1 reads IsField2Checked.
                if (SelectedCustomFields.ToArray()[i].CustomField.CustomFieldId == 0 && DataSource.Any(
                    x => (bool)x.GetType().GetProperty($"IsField{i + 1}Checked").GetValue(x, null).Equals(true)))
                {
                    service.AddCustomField(SelectedCustomFields.ToArray()[i].CustomField);
                    // Copies the field's CustomFieldId, read after the add, into the classificator
                    // link's Id.
                    SelectedCustomFields.ToArray()[i].ClassificatorCustomField.Id = SelectedCustomFields.ToArray()[i].CustomField.CustomFieldId;
                }
            }
        }
        public override void Save(System.Windows.Forms.Form owner = null)
        {
            // If no row has any checkbox set, nothing is written, not even new custom fields.
            if (DataSource.TrueForAll(x => !x.IsField1Checked && !x.IsField2Checked && !x.IsField3Checked))
                return;

            // Runs first, because the id checks below read CustomFieldId after any fields have
            // been added.
            SaveCustomFields();

            int? firstFieldId = null;
            int? secondFieldId = null;
            int? thirdFieldId = null;

            // Only a positive id is passed on; e.g. two fields with ids 12 and 0 give (12, null,
            // null).
            if (SelectedCustomFields.Count() > 0 && SelectedCustomFields.ToArray()[0].CustomField.CustomFieldId > 0)
                firstFieldId = SelectedCustomFields.ToArray()[0].CustomField.CustomFieldId;

            if (SelectedCustomFields.Count() > 1 && SelectedCustomFields.ToArray()[1].CustomField.CustomFieldId > 0)
                secondFieldId = SelectedCustomFields.ToArray()[1].CustomField.CustomFieldId;

            if (SelectedCustomFields.Count() > 2 && SelectedCustomFields.ToArray()[2].CustomField.CustomFieldId > 0)
                thirdFieldId = SelectedCustomFields.ToArray()[2].CustomField.CustomFieldId;

            ValbeRio.Data.MetadataServer.DB.Classificator.UpdateClassification(ClassificatorId, firstFieldId, secondFieldId, thirdFieldId);

            // Sends only rows where a checked field has a non-empty update that differs from its
            // current value.
            ValbeRio.Data.MetadataServer.DB.Column.UpdateClassificatorCustomFields(DataSource.Where(x => (x.IsField1Checked && !string.IsNullOrEmpty(x.Field1Update) && !x.Field1Update.Equals(x.Field1Value))
                                                                                                   || (x.IsField2Checked && !string.IsNullOrEmpty(x.Field2Update) && !x.Field2Update.Equals(x.Field2Value))
                                                                                                   || (x.IsField3Checked && !string.IsNullOrEmpty(x.Field3Update) && !x.Field3Update.Equals(x.Field3Value)))
                                                                             , owner: owner);

            // Only list-type fields with a stored id are converted and saved; the last argument
            // below is true unless IsProjectFile is set.
            var options = CustomFieldDB.GetConvertedCustomFieldWithOpenGeneralTypeChange(SelectedCustomFields
                .Select(x => x.CustomField)
                .Where(y => y.Type == CustomFieldTypeEnum.CustomFieldType.List && y.CustomFieldId > 0));
            ValbeRio.Data.MetadataServer.DB.CustomField.UpdateCustomFields(options.ToArray(), true, null, !StaticData.IsProjectFile);
        }
    }
}
