/*
 * Stores an object's hundred custom-field strings in one array and exposes every slot by two
 * routes: by position through Fields, and by name through the properties Field1 to Field100. Each
 * property reads and writes exactly one array slot, so a value written through either route is
 * seen through the other. A caller holding only a column name such as "field12" passes it to
 * GetFieldColumnIndexInArray, which checks it and turns it into a zero-based slot, and GetField
 * then reads that slot. The array is the only state, and no method depends on another being called
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    /// <summary>
    /// The hundred custom-field columns field1..field100 of an object, also reachable as the array Fields[0..99].
    /// </summary>
    public class CustomFieldsData
    {
        /// <summary>
        /// Sets both the array length and the highest column number GetFieldColumnIndexInArray
        /// accepts. The hundred named properties are written out by hand, so changing this value
        /// alone breaks their match: a smaller array makes the upper properties throw
        /// IndexOutOfRangeException, and a larger one leaves slots with no property.
        /// </summary>
        public const int FieldsCount = 100;
        /// <summary>
        /// Matched ignoring case, and its length of five characters marks where the column number
        /// begins in the name.
        /// </summary>
        private const string FieldPrefix = "field";

        // A field, not a property: the change history walks the public properties of this class as mapped columns.
        [NotMapped]
        public string[] Fields = new string[FieldsCount];

        /// <summary>"field12" (any case) gives 11, the slot in Fields.</summary>
        public static int GetFieldColumnIndexInArray(string fieldName)
        {
            // Every failure lands in the same exception: null, a name not starting with the
            // prefix, a suffix that is not an integer, or a number outside 1 to FieldsCount.
            // Trace: "FIELD7" passes the prefix check ignoring case, Substring(5) is "7", so the
            // result is 6. "field" leaves an empty suffix that TryParse rejects, and "field0" and
            // "field101" parse but fail the range check. int.TryParse in its default style also
            // accepts leading zeros, so "field07" resolves to 6 as well.
            if (fieldName == null || !fieldName.StartsWith(FieldPrefix, StringComparison.OrdinalIgnoreCase)
                || !int.TryParse(fieldName.Substring(FieldPrefix.Length), out int number) || number < 1 || number > FieldsCount)
            {
                // Raised for every rejected name, with the parameter name attached; a null name
                // shows up in the message as empty quotes.
                throw new ArgumentException($"'{fieldName}' is not a custom field column.", nameof(fieldName));
            }
            // Column numbers start at 1 and array slots at 0, hence the subtraction: field1 is
            // slot 0 and field100 is slot 99, the last one.
            return number - 1;
        }

        /// <summary>
        /// Resolves the name, then reads that slot. An invalid name throws ArgumentException
        /// instead of returning null, while a valid column that was never assigned returns null,
        /// since a new string array holds nulls.
        /// </summary>
        public string GetField(string fieldName) => Fields[GetFieldColumnIndexInArray(fieldName)];

        /// <summary>
        /// Each FieldN property is a view onto Fields[N-1], not storage of its own, and these
        /// properties, not the array, are what the mapping sees as columns. They index Fields
        /// directly, so Fields must keep at least FieldsCount entries; assigning a shorter array to
        /// the public field makes the higher properties throw.
        /// </summary>
        public string Field1 { get => Fields[0]; set => Fields[0] = value; }
        public string Field2 { get => Fields[1]; set => Fields[1] = value; }
        public string Field3 { get => Fields[2]; set => Fields[2] = value; }
        public string Field4 { get => Fields[3]; set => Fields[3] = value; }
        public string Field5 { get => Fields[4]; set => Fields[4] = value; }
        public string Field6 { get => Fields[5]; set => Fields[5] = value; }
        public string Field7 { get => Fields[6]; set => Fields[6] = value; }
        public string Field8 { get => Fields[7]; set => Fields[7] = value; }
        public string Field9 { get => Fields[8]; set => Fields[8] = value; }
        public string Field10 { get => Fields[9]; set => Fields[9] = value; }
        public string Field11 { get => Fields[10]; set => Fields[10] = value; }
        public string Field12 { get => Fields[11]; set => Fields[11] = value; }
        public string Field13 { get => Fields[12]; set => Fields[12] = value; }
        public string Field14 { get => Fields[13]; set => Fields[13] = value; }
        public string Field15 { get => Fields[14]; set => Fields[14] = value; }
        public string Field16 { get => Fields[15]; set => Fields[15] = value; }
        public string Field17 { get => Fields[16]; set => Fields[16] = value; }
        public string Field18 { get => Fields[17]; set => Fields[17] = value; }
        public string Field19 { get => Fields[18]; set => Fields[18] = value; }
        public string Field20 { get => Fields[19]; set => Fields[19] = value; }
        public string Field21 { get => Fields[20]; set => Fields[20] = value; }
        public string Field22 { get => Fields[21]; set => Fields[21] = value; }
        public string Field23 { get => Fields[22]; set => Fields[22] = value; }
        public string Field24 { get => Fields[23]; set => Fields[23] = value; }
        public string Field25 { get => Fields[24]; set => Fields[24] = value; }
        public string Field26 { get => Fields[25]; set => Fields[25] = value; }
        public string Field27 { get => Fields[26]; set => Fields[26] = value; }
        public string Field28 { get => Fields[27]; set => Fields[27] = value; }
        public string Field29 { get => Fields[28]; set => Fields[28] = value; }
        public string Field30 { get => Fields[29]; set => Fields[29] = value; }
        public string Field31 { get => Fields[30]; set => Fields[30] = value; }
        public string Field32 { get => Fields[31]; set => Fields[31] = value; }
        public string Field33 { get => Fields[32]; set => Fields[32] = value; }
        public string Field34 { get => Fields[33]; set => Fields[33] = value; }
        public string Field35 { get => Fields[34]; set => Fields[34] = value; }
        public string Field36 { get => Fields[35]; set => Fields[35] = value; }
        public string Field37 { get => Fields[36]; set => Fields[36] = value; }
        public string Field38 { get => Fields[37]; set => Fields[37] = value; }
        public string Field39 { get => Fields[38]; set => Fields[38] = value; }
        public string Field40 { get => Fields[39]; set => Fields[39] = value; }
        public string Field41 { get => Fields[40]; set => Fields[40] = value; }
        public string Field42 { get => Fields[41]; set => Fields[41] = value; }
        public string Field43 { get => Fields[42]; set => Fields[42] = value; }
        public string Field44 { get => Fields[43]; set => Fields[43] = value; }
        public string Field45 { get => Fields[44]; set => Fields[44] = value; }
        public string Field46 { get => Fields[45]; set => Fields[45] = value; }
        public string Field47 { get => Fields[46]; set => Fields[46] = value; }
        public string Field48 { get => Fields[47]; set => Fields[47] = value; }
        public string Field49 { get => Fields[48]; set => Fields[48] = value; }
        public string Field50 { get => Fields[49]; set => Fields[49] = value; }
        public string Field51 { get => Fields[50]; set => Fields[50] = value; }
        public string Field52 { get => Fields[51]; set => Fields[51] = value; }
        public string Field53 { get => Fields[52]; set => Fields[52] = value; }
        public string Field54 { get => Fields[53]; set => Fields[53] = value; }
        public string Field55 { get => Fields[54]; set => Fields[54] = value; }
        public string Field56 { get => Fields[55]; set => Fields[55] = value; }
        public string Field57 { get => Fields[56]; set => Fields[56] = value; }
        public string Field58 { get => Fields[57]; set => Fields[57] = value; }
        public string Field59 { get => Fields[58]; set => Fields[58] = value; }
        public string Field60 { get => Fields[59]; set => Fields[59] = value; }
        public string Field61 { get => Fields[60]; set => Fields[60] = value; }
        public string Field62 { get => Fields[61]; set => Fields[61] = value; }
        public string Field63 { get => Fields[62]; set => Fields[62] = value; }
        public string Field64 { get => Fields[63]; set => Fields[63] = value; }
        public string Field65 { get => Fields[64]; set => Fields[64] = value; }
        public string Field66 { get => Fields[65]; set => Fields[65] = value; }
        public string Field67 { get => Fields[66]; set => Fields[66] = value; }
        public string Field68 { get => Fields[67]; set => Fields[67] = value; }
        public string Field69 { get => Fields[68]; set => Fields[68] = value; }
        public string Field70 { get => Fields[69]; set => Fields[69] = value; }
        public string Field71 { get => Fields[70]; set => Fields[70] = value; }
        public string Field72 { get => Fields[71]; set => Fields[71] = value; }
        public string Field73 { get => Fields[72]; set => Fields[72] = value; }
        public string Field74 { get => Fields[73]; set => Fields[73] = value; }
        public string Field75 { get => Fields[74]; set => Fields[74] = value; }
        public string Field76 { get => Fields[75]; set => Fields[75] = value; }
        public string Field77 { get => Fields[76]; set => Fields[76] = value; }
        public string Field78 { get => Fields[77]; set => Fields[77] = value; }
        public string Field79 { get => Fields[78]; set => Fields[78] = value; }
        public string Field80 { get => Fields[79]; set => Fields[79] = value; }
        public string Field81 { get => Fields[80]; set => Fields[80] = value; }
        public string Field82 { get => Fields[81]; set => Fields[81] = value; }
        public string Field83 { get => Fields[82]; set => Fields[82] = value; }
        public string Field84 { get => Fields[83]; set => Fields[83] = value; }
        public string Field85 { get => Fields[84]; set => Fields[84] = value; }
        public string Field86 { get => Fields[85]; set => Fields[85] = value; }
        public string Field87 { get => Fields[86]; set => Fields[86] = value; }
        public string Field88 { get => Fields[87]; set => Fields[87] = value; }
        public string Field89 { get => Fields[88]; set => Fields[88] = value; }
        public string Field90 { get => Fields[89]; set => Fields[89] = value; }
        public string Field91 { get => Fields[90]; set => Fields[90] = value; }
        public string Field92 { get => Fields[91]; set => Fields[91] = value; }
        public string Field93 { get => Fields[92]; set => Fields[92] = value; }
        public string Field94 { get => Fields[93]; set => Fields[93] = value; }
        public string Field95 { get => Fields[94]; set => Fields[94] = value; }
        public string Field96 { get => Fields[95]; set => Fields[95] = value; }
        public string Field97 { get => Fields[96]; set => Fields[96] = value; }
        public string Field98 { get => Fields[97]; set => Fields[97] = value; }
        public string Field99 { get => Fields[98]; set => Fields[98] = value; }
        /// <summary>
        /// Last of the run: Field100 maps to slot 99, which is FieldsCount minus one. Every FieldN
        /// must keep N minus one as its index, the same arithmetic GetFieldColumnIndexInArray
        /// applies, or GetField("fieldN") and the FieldN property would return different values.
        /// </summary>
        public string Field100 { get => Fields[99]; set => Fields[99] = value; }
    }
}
