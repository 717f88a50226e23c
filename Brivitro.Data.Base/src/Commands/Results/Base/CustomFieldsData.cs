/*
 * Holds up to 100 custom field strings for one object in a fixed array, together with a set of
 * one-based positions that marks which fields are active. Initialize must run before any value is
 * read or written; the reader and DataRow overloads call it themselves and then copy the columns
 * field1 to field100 into the array. The name-based methods parse the number after the
 * five-character prefix, so "field12" means array slot 11 and active position 12, and the FieldN
 * properties and GetFieldByOrdinalPosition reach the same slots by number. The DataRow overload is
 * virtual, so a subclass can read its own columns and then call it to load the custom fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Data.Base.Commands.Results.Base {
    /// <summary>
    /// Serializable so it can go through DataProcessing.DeepCopy.
    /// </summary>
    [Serializable]
    public class CustomFieldsData : IInitializable {
        /// <summary>
        /// Fixed slot count; Field1 to Field100 map to array indexes 0 to 99, and the reader loop
        /// reads columns field1 to field100.
        /// </summary>
        private const int fieldsCount = 100;
        /// <summary>
        /// Every FieldN property indexes into Fields, so Initialize must run first or these throw
        /// on a null array.
        /// </summary>
        public string Field1 { get { return Fields[0]; } set { Fields[0] = value; } }
        /// <summary>
        /// Each property from here to Field100 follows one pattern: FieldN reads and writes
        /// Fields[N - 1]. For example, Field50 is Fields[49], the same slot that
        /// GetField("field50") and GetFieldByOrdinalPosition(50) use.
        /// </summary>
        public string Field2 { get { return Fields[1]; } set { Fields[1] = value; } }
        public string Field3 { get { return Fields[2]; } set { Fields[2] = value; } }
        public string Field4 { get { return Fields[3]; } set { Fields[3] = value; } }
        public string Field5 { get { return Fields[4]; } set { Fields[4] = value; } }
        public string Field6 { get { return Fields[5]; } set { Fields[5] = value; } }
        public string Field7 { get { return Fields[6]; } set { Fields[6] = value; } }
        public string Field8 { get { return Fields[7]; } set { Fields[7] = value; } }
        public string Field9 { get { return Fields[8]; } set { Fields[8] = value; } }
        public string Field10 { get { return Fields[9]; } set { Fields[9] = value; } }
        public string Field11 { get { return Fields[10]; } set { Fields[10] = value; } }
        public string Field12 { get { return Fields[11]; } set { Fields[11] = value; } }
        public string Field13 { get { return Fields[12]; } set { Fields[12] = value; } }
        public string Field14 { get { return Fields[13]; } set { Fields[13] = value; } }
        public string Field15 { get { return Fields[14]; } set { Fields[14] = value; } }
        public string Field16 { get { return Fields[15]; } set { Fields[15] = value; } }
        public string Field17 { get { return Fields[16]; } set { Fields[16] = value; } }
        public string Field18 { get { return Fields[17]; } set { Fields[17] = value; } }
        public string Field19 { get { return Fields[18]; } set { Fields[18] = value; } }
        public string Field20 { get { return Fields[19]; } set { Fields[19] = value; } }
        public string Field21 { get { return Fields[20]; } set { Fields[20] = value; } }
        public string Field22 { get { return Fields[21]; } set { Fields[21] = value; } }
        public string Field23 { get { return Fields[22]; } set { Fields[22] = value; } }
        public string Field24 { get { return Fields[23]; } set { Fields[23] = value; } }
        public string Field25 { get { return Fields[24]; } set { Fields[24] = value; } }
        public string Field26 { get { return Fields[25]; } set { Fields[25] = value; } }
        public string Field27 { get { return Fields[26]; } set { Fields[26] = value; } }
        public string Field28 { get { return Fields[27]; } set { Fields[27] = value; } }
        public string Field29 { get { return Fields[28]; } set { Fields[28] = value; } }
        public string Field30 { get { return Fields[29]; } set { Fields[29] = value; } }
        public string Field31 { get { return Fields[30]; } set { Fields[30] = value; } }
        public string Field32 { get { return Fields[31]; } set { Fields[31] = value; } }
        public string Field33 { get { return Fields[32]; } set { Fields[32] = value; } }
        public string Field34 { get { return Fields[33]; } set { Fields[33] = value; } }
        public string Field35 { get { return Fields[34]; } set { Fields[34] = value; } }
        public string Field36 { get { return Fields[35]; } set { Fields[35] = value; } }
        public string Field37 { get { return Fields[36]; } set { Fields[36] = value; } }
        public string Field38 { get { return Fields[37]; } set { Fields[37] = value; } }
        public string Field39 { get { return Fields[38]; } set { Fields[38] = value; } }
        public string Field40 { get { return Fields[39]; } set { Fields[39] = value; } }
        public string Field41 { get { return Fields[40]; } set { Fields[40] = value; } }
        public string Field42 { get { return Fields[41]; } set { Fields[41] = value; } }
        public string Field43 { get { return Fields[42]; } set { Fields[42] = value; } }
        public string Field44 { get { return Fields[43]; } set { Fields[43] = value; } }
        public string Field45 { get { return Fields[44]; } set { Fields[44] = value; } }
        public string Field46 { get { return Fields[45]; } set { Fields[45] = value; } }
        public string Field47 { get { return Fields[46]; } set { Fields[46] = value; } }
        public string Field48 { get { return Fields[47]; } set { Fields[47] = value; } }
        public string Field49 { get { return Fields[48]; } set { Fields[48] = value; } }
        public string Field50 { get { return Fields[49]; } set { Fields[49] = value; } }
        public string Field51 { get { return Fields[50]; } set { Fields[50] = value; } }
        public string Field52 { get { return Fields[51]; } set { Fields[51] = value; } }
        public string Field53 { get { return Fields[52]; } set { Fields[52] = value; } }
        public string Field54 { get { return Fields[53]; } set { Fields[53] = value; } }
        public string Field55 { get { return Fields[54]; } set { Fields[54] = value; } }
        public string Field56 { get { return Fields[55]; } set { Fields[55] = value; } }
        public string Field57 { get { return Fields[56]; } set { Fields[56] = value; } }
        public string Field58 { get { return Fields[57]; } set { Fields[57] = value; } }
        public string Field59 { get { return Fields[58]; } set { Fields[58] = value; } }
        public string Field60 { get { return Fields[59]; } set { Fields[59] = value; } }
        public string Field61 { get { return Fields[60]; } set { Fields[60] = value; } }
        public string Field62 { get { return Fields[61]; } set { Fields[61] = value; } }
        public string Field63 { get { return Fields[62]; } set { Fields[62] = value; } }
        public string Field64 { get { return Fields[63]; } set { Fields[63] = value; } }
        public string Field65 { get { return Fields[64]; } set { Fields[64] = value; } }
        public string Field66 { get { return Fields[65]; } set { Fields[65] = value; } }
        public string Field67 { get { return Fields[66]; } set { Fields[66] = value; } }
        public string Field68 { get { return Fields[67]; } set { Fields[67] = value; } }
        public string Field69 { get { return Fields[68]; } set { Fields[68] = value; } }
        public string Field70 { get { return Fields[69]; } set { Fields[69] = value; } }
        public string Field71 { get { return Fields[70]; } set { Fields[70] = value; } }
        public string Field72 { get { return Fields[71]; } set { Fields[71] = value; } }
        public string Field73 { get { return Fields[72]; } set { Fields[72] = value; } }
        public string Field74 { get { return Fields[73]; } set { Fields[73] = value; } }
        public string Field75 { get { return Fields[74]; } set { Fields[74] = value; } }
        public string Field76 { get { return Fields[75]; } set { Fields[75] = value; } }
        public string Field77 { get { return Fields[76]; } set { Fields[76] = value; } }
        public string Field78 { get { return Fields[77]; } set { Fields[77] = value; } }
        public string Field79 { get { return Fields[78]; } set { Fields[78] = value; } }
        public string Field80 { get { return Fields[79]; } set { Fields[79] = value; } }
        public string Field81 { get { return Fields[80]; } set { Fields[80] = value; } }
        public string Field82 { get { return Fields[81]; } set { Fields[81] = value; } }
        public string Field83 { get { return Fields[82]; } set { Fields[82] = value; } }
        public string Field84 { get { return Fields[83]; } set { Fields[83] = value; } }
        public string Field85 { get { return Fields[84]; } set { Fields[84] = value; } }
        public string Field86 { get { return Fields[85]; } set { Fields[85] = value; } }
        public string Field87 { get { return Fields[86]; } set { Fields[86] = value; } }
        public string Field88 { get { return Fields[87]; } set { Fields[87] = value; } }
        public string Field89 { get { return Fields[88]; } set { Fields[88] = value; } }
        public string Field90 { get { return Fields[89]; } set { Fields[89] = value; } }
        public string Field91 { get { return Fields[90]; } set { Fields[90] = value; } }
        public string Field92 { get { return Fields[91]; } set { Fields[91] = value; } }
        public string Field93 { get { return Fields[92]; } set { Fields[92] = value; } }
        public string Field94 { get { return Fields[93]; } set { Fields[93] = value; } }
        public string Field95 { get { return Fields[94]; } set { Fields[94] = value; } }
        public string Field96 { get { return Fields[95]; } set { Fields[95] = value; } }
        public string Field97 { get { return Fields[96]; } set { Fields[96] = value; } }
        public string Field98 { get { return Fields[97]; } set { Fields[97] = value; } }
        public string Field99 { get { return Fields[98]; } set { Fields[98] = value; } }
        /// <summary>
        /// Field100 is the last property and matches fieldsCount; a larger array would have slots
        /// reachable only through the name or position methods.
        /// </summary>
        public string Field100 { get { return Fields[99]; } set { Fields[99] = value; } }
        /// <summary>
        /// Zero-based storage, while field names and ordinal positions are one-based.
        /// </summary>
        public string[] Fields { get; private set; }
        /// <summary>
        /// Holds one-based positions; a HashSet so marking a field active twice keeps it once.
        /// </summary>
        private HashSet<int> activeFieldsOrdinalPositions;
        /// <summary>
        /// Capitalizes only the first character, e.g. "field7" gives "Field7"; an empty name
        /// throws.
        /// </summary>
        public static string GetFieldPropertyName(string fieldName) {
            // Skip(1) keeps the rest of the name unchanged, so the result matches the property
            // names above only when the input follows the "fieldN" pattern; a null name throws.
            return fieldName[0].ToString().ToUpper() + new string(fieldName.Skip(1).ToArray());
        }
        /// <summary>
        /// The set itself is returned, not a copy. It is null until Initialize runs, and as a
        /// HashSet it enumerates in no guaranteed order.
        /// </summary>
        public IEnumerable<int> GetActiveFieldsOrdinalPositions() {
            return activeFieldsOrdinalPositions;
        }
        /// <summary>
        /// Takes a one-based position: 1 returns Fields[0]; 0 or 101 throws.
        /// </summary>
        public string GetFieldByOrdinalPosition(int ordinalPosition) {
            // A field stored through SetField("field5", ...) comes back here as position 5,
            // because both paths subtract one from the same number.
            return Fields[ordinalPosition - 1];
        }
        /// <summary>
        /// Drops the first five characters and parses the rest, e.g. "field12" gives 12; case is
        /// not checked, and names shorter than five characters throw from Remove.
        /// </summary>
        public static int GetFieldColumnIndex(string fieldName) {
            int fieldIndex;
            // Only the length of the prefix matters, not its letters, so any five characters
            // followed by "3" also yield 3.
            const int removeFirstChars = 5; //"field".Length = 5
            // The parsed number is not range-checked here. "field0" returns 0 and "field250"
            // returns 250, and a later array access with such a number throws. A leading sign is
            // accepted, so "field-2" parses to -2.
            if( int.TryParse(fieldName.Remove( 0, removeFirstChars ), out fieldIndex ) ) {
                return fieldIndex;
            }
            // The bare name "field" leaves an empty string after Remove, which fails to parse and
            // ends here.
            throw new ArgumentException( $"The field name \"{fieldName}\" is invalid. Unable to parse field index." );
        }
        /// <summary>
        /// Converts the one-based number to an array index, e.g. "field12" gives 11.
        /// </summary>
        public static int GetFieldColumnIndexInArray(string fieldName) {
            return GetFieldColumnIndex( fieldName ) - 1;
        }
        /// <summary>
        /// The value is returned whether or not the field is marked active, and an unset slot gives
        /// null.
        /// </summary>
        public string GetField(string fieldName) {
            int fieldIndex = GetFieldColumnIndexInArray( fieldName );
            return Fields[fieldIndex];
        }
        /// <summary>
        /// Stores the value whatever isActive is; a false flag never removes a field already marked
        /// active.
        /// </summary>
        public void SetField(string fieldName, string value, bool isActive) {
            // The one-based number is kept because the active set stores positions, not indexes.
            // "field12" writes Fields[11] and adds 12 to the set.
            int fieldIndex = GetFieldColumnIndex( fieldName );
            // The value is written before the set changes, so a number outside 1 to 100 throws
            // before the field can be marked active.
            Fields[fieldIndex - 1] = value;
            if(isActive) {
                activeFieldsOrdinalPositions.Add( fieldIndex );
            }
        }
        /// <summary>
        /// The value is left as it is. The number is not checked against the array, so it is added
        /// to the set even when it has no slot.
        /// </summary>
        public void SetFieldAsActive(string fieldName) {
            int fieldIndex = GetFieldColumnIndex( fieldName );
            activeFieldsOrdinalPositions.Add( fieldIndex );
        }
        /// <summary>
        /// Resets all values to null and clears the active set, discarding earlier state.
        /// </summary>
        public void Initialize() {
            // A new set and a new array replace the old ones rather than clearing them, so a set
            // returned earlier by GetActiveFieldsOrdinalPositions keeps its old contents.
            activeFieldsOrdinalPositions = new HashSet<int>();
            // All 100 slots start as null.
            Fields = new string[fieldsCount];
        }
        /// <summary>
        /// Expects columns field1 to field100 in the reader; no field is marked active here.
        /// </summary>
        public void Initialize(DbDataReader dataRow) {
            // The reset runs first, so values from an earlier load of a reused object do not carry
            // over into this one.
            Initialize();
            for(int i = 0; i < fieldsCount; i++) {
                // Column names come from the zero-based loop counter plus one, so i = 0 reads
                // "field1" and i = 99 reads "field100".
                Fields[i] = dataRow.Field<string>( $"field{i + 1}" );
            }
        }
        /// <summary>
        /// The DataRow counterpart of the reader overload: reads columns field1 to field100 where the row has
        /// them; no field is marked active here.
        /// </summary>
        public virtual void Initialize(System.Data.DataRow dataRow) {
            // The reset comes before the copy loop, so a subclass that calls this after setting
            // its own properties loses only earlier custom field state.
            Initialize();
            for(int i = 0; i < fieldsCount; i++) {
                // A column the row lacks leaves its slot null from the reset. A query that returns
                // only field1 to field10 gives ten loaded values and 90 null slots.
                if(dataRow.Table.Columns.Contains( $"field{i + 1}" ))
                    Fields[i] = System.Data.DataRowExtensions.Field<string>( dataRow, $"field{i + 1}" );
            }
        }
    }
}
