/*
 * Holds 100 custom-field values of type T in one array, reachable both as the array and as the
 * properties Field1 through Field100, which map to one-based positions. Initialize creates the
 * array and an empty set of active positions, so it must run before any property, SetField or
 * SetFieldAsActive call. Initialize(DbDataReader) then fills the array from reader columns named
 * field1 to field100. It reads either all of them or only the FieldIds listed in
 * ObjectsToLoadCustomFields. Static helpers convert between a name like "field12", its one-based
 * index 12, its array slot 11 and the property name "Field12".
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Configuration;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared;

namespace Brivitro.Model.Data.Common.CustomFieldsBase
{
    /// <summary>
    /// T is the type stored in every slot. The Serializable attribute marks instances, including
    /// Fields and the active set, for formatters that honor it.
    /// </summary>
    [Serializable]
    public class CustomFieldsDataBase<T> : IInitializable
    {
        /// <summary>
        /// One-based positions marked active through SetField or SetFieldAsActive. Initialize
        /// replaces it with an empty set, and it stays null until then, so marking a field before
        /// Initialize throws. Being a HashSet, marking the same position twice keeps a single
        /// entry.
        /// </summary>
        protected HashSet<int> activeFieldsOrdinalPositions;
        /// <summary>
        /// Selects which columns a reader load fills. Null means all 100, and a non-null list means
        /// only the FieldIds it contains. It also decides whether Initialize allocates Fields: a
        /// non-null empty list skips the allocation.
        /// </summary>
        protected IEnumerable<SynchronizeCustomFieldData> ObjectsToLoadCustomFields { get; set; }

        #region Fields

        /// <summary>
        /// Each FieldN property reads and writes Fields[N - 1], so Field1 is slot 0 and Field100 is
        /// slot 99. They index the array directly and throw while Fields is still null. The
        /// debugger attribute hides all hundred properties, so only the Fields array shows when an
        /// instance is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field1
        {
            get { return Fields[0]; }
            set { Fields[0] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field2
        {
            get { return Fields[1]; }
            set { Fields[1] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field3
        {
            get { return Fields[2]; }
            set { Fields[2] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field4
        {
            get { return Fields[3]; }
            set { Fields[3] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field5
        {
            get { return Fields[4]; }
            set { Fields[4] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field6
        {
            get { return Fields[5]; }
            set { Fields[5] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field7
        {
            get { return Fields[6]; }
            set { Fields[6] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field8
        {
            get { return Fields[7]; }
            set { Fields[7] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field9
        {
            get { return Fields[8]; }
            set { Fields[8] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field10
        {
            get { return Fields[9]; }
            set { Fields[9] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field11
        {
            get { return Fields[10]; }
            set { Fields[10] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field12
        {
            get { return Fields[11]; }
            set { Fields[11] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field13
        {
            get { return Fields[12]; }
            set { Fields[12] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field14
        {
            get { return Fields[13]; }
            set { Fields[13] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field15
        {
            get { return Fields[14]; }
            set { Fields[14] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field16
        {
            get { return Fields[15]; }
            set { Fields[15] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field17
        {
            get { return Fields[16]; }
            set { Fields[16] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field18
        {
            get { return Fields[17]; }
            set { Fields[17] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field19
        {
            get { return Fields[18]; }
            set { Fields[18] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field20
        {
            get { return Fields[19]; }
            set { Fields[19] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field21
        {
            get { return Fields[20]; }
            set { Fields[20] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field22
        {
            get { return Fields[21]; }
            set { Fields[21] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field23
        {
            get { return Fields[22]; }
            set { Fields[22] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field24
        {
            get { return Fields[23]; }
            set { Fields[23] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field25
        {
            get { return Fields[24]; }
            set { Fields[24] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field26
        {
            get { return Fields[25]; }
            set { Fields[25] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field27
        {
            get { return Fields[26]; }
            set { Fields[26] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field28
        {
            get { return Fields[27]; }
            set { Fields[27] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field29
        {
            get { return Fields[28]; }
            set { Fields[28] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field30
        {
            get { return Fields[29]; }
            set { Fields[29] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field31
        {
            get { return Fields[30]; }
            set { Fields[30] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field32
        {
            get { return Fields[31]; }
            set { Fields[31] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field33
        {
            get { return Fields[32]; }
            set { Fields[32] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field34
        {
            get { return Fields[33]; }
            set { Fields[33] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field35
        {
            get { return Fields[34]; }
            set { Fields[34] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field36
        {
            get { return Fields[35]; }
            set { Fields[35] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field37
        {
            get { return Fields[36]; }
            set { Fields[36] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field38
        {
            get { return Fields[37]; }
            set { Fields[37] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field39
        {
            get { return Fields[38]; }
            set { Fields[38] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field40
        {
            get { return Fields[39]; }
            set { Fields[39] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field41
        {
            get { return Fields[40]; }
            set { Fields[40] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field42
        {
            get { return Fields[41]; }
            set { Fields[41] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field43
        {
            get { return Fields[42]; }
            set { Fields[42] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field44
        {
            get { return Fields[43]; }
            set { Fields[43] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field45
        {
            get { return Fields[44]; }
            set { Fields[44] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field46
        {
            get { return Fields[45]; }
            set { Fields[45] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field47
        {
            get { return Fields[46]; }
            set { Fields[46] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field48
        {
            get { return Fields[47]; }
            set { Fields[47] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field49
        {
            get { return Fields[48]; }
            set { Fields[48] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field50
        {
            get { return Fields[49]; }
            set { Fields[49] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field51
        {
            get { return Fields[50]; }
            set { Fields[50] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field52
        {
            get { return Fields[51]; }
            set { Fields[51] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field53
        {
            get { return Fields[52]; }
            set { Fields[52] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field54
        {
            get { return Fields[53]; }
            set { Fields[53] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field55
        {
            get { return Fields[54]; }
            set { Fields[54] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field56
        {
            get { return Fields[55]; }
            set { Fields[55] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field57
        {
            get { return Fields[56]; }
            set { Fields[56] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field58
        {
            get { return Fields[57]; }
            set { Fields[57] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field59
        {
            get { return Fields[58]; }
            set { Fields[58] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field60
        {
            get { return Fields[59]; }
            set { Fields[59] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field61
        {
            get { return Fields[60]; }
            set { Fields[60] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field62
        {
            get { return Fields[61]; }
            set { Fields[61] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field63
        {
            get { return Fields[62]; }
            set { Fields[62] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field64
        {
            get { return Fields[63]; }
            set { Fields[63] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field65
        {
            get { return Fields[64]; }
            set { Fields[64] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field66
        {
            get { return Fields[65]; }
            set { Fields[65] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field67
        {
            get { return Fields[66]; }
            set { Fields[66] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field68
        {
            get { return Fields[67]; }
            set { Fields[67] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field69
        {
            get { return Fields[68]; }
            set { Fields[68] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field70
        {
            get { return Fields[69]; }
            set { Fields[69] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field71
        {
            get { return Fields[70]; }
            set { Fields[70] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field72
        {
            get { return Fields[71]; }
            set { Fields[71] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field73
        {
            get { return Fields[72]; }
            set { Fields[72] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field74
        {
            get { return Fields[73]; }
            set { Fields[73] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field75
        {
            get { return Fields[74]; }
            set { Fields[74] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field76
        {
            get { return Fields[75]; }
            set { Fields[75] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field77
        {
            get { return Fields[76]; }
            set { Fields[76] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field78
        {
            get { return Fields[77]; }
            set { Fields[77] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field79
        {
            get { return Fields[78]; }
            set { Fields[78] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field80
        {
            get { return Fields[79]; }
            set { Fields[79] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field81
        {
            get { return Fields[80]; }
            set { Fields[80] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field82
        {
            get { return Fields[81]; }
            set { Fields[81] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field83
        {
            get { return Fields[82]; }
            set { Fields[82] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field84
        {
            get { return Fields[83]; }
            set { Fields[83] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field85
        {
            get { return Fields[84]; }
            set { Fields[84] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field86
        {
            get { return Fields[85]; }
            set { Fields[85] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field87
        {
            get { return Fields[86]; }
            set { Fields[86] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field88
        {
            get { return Fields[87]; }
            set { Fields[87] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field89
        {
            get { return Fields[88]; }
            set { Fields[88] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field90
        {
            get { return Fields[89]; }
            set { Fields[89] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field91
        {
            get { return Fields[90]; }
            set { Fields[90] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field92
        {
            get { return Fields[91]; }
            set { Fields[91] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field93
        {
            get { return Fields[92]; }
            set { Fields[92] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field94
        {
            get { return Fields[93]; }
            set { Fields[93] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field95
        {
            get { return Fields[94]; }
            set { Fields[94] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field96
        {
            get { return Fields[95]; }
            set { Fields[95] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field97
        {
            get { return Fields[96]; }
            set { Fields[96] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field98
        {
            get { return Fields[97]; }
            set { Fields[97] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field99
        {
            get { return Fields[98]; }
            set { Fields[98] = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Field100
        {
            // Field100 needs CUSTOM_FIELDS_COUNT to be at least 100, because the array is sized
            // from that constant.
            get { return Fields[99]; }
            set { Fields[99] = value; }
        }

        /// <summary>
        /// Backing storage for every FieldN property, allocated by Initialize with
        /// CUSTOM_FIELDS_COUNT slots. Slot i holds the value of column "field" + (i + 1).
        /// Subclasses can replace the array through the protected setter.
        /// </summary>
        public T[] Fields { get; protected set; }

        #endregion

        /// <summary>
        /// Returns the live set, not a copy, so later SetField calls show through it. It is null if
        /// Initialize has not run. Positions are one-based, and a HashSet gives them no defined
        /// order.
        /// </summary>
        public IEnumerable<int> GetActiveFieldsOrdinalPositions()
        {
            return activeFieldsOrdinalPositions;
        }
        
        /// <summary>
        /// Takes a one-based position: 1 returns Fields[0] and 100 returns Fields[99]. A position
        /// of 0, or one above the array length, throws IndexOutOfRangeException.
        /// </summary>
        public T GetFieldByOrdinalPosition(int ordinalPosition)
        {
            return Fields[ordinalPosition-1];
        }

        /// <summary>
        /// Copies the FieldId of each entry in ObjectsToLoadCustomFields into a new list, keeping
        /// order and duplicates. Enumerable.Select throws ArgumentNullException when the list is
        /// null, so Initialize(DbDataReader) calls this only when the list is non-null.
        /// </summary>
        public IEnumerable<int> GetFieldIdList()
        {
            return ObjectsToLoadCustomFields.Select(obj => obj.FieldId).ToList();
        }

        /// <summary>
        /// Drops the first five characters of the name and parses the rest as the one-based index,
        /// so "field12" gives 12. The prefix itself is never checked, because any five leading
        /// characters are dropped. The parsed number is not checked against the array range.
        /// </summary>
        public static int GetFieldColumnIndex(string fieldName)
        {
            // String.Remove throws ArgumentOutOfRangeException for names shorter than five
            // characters. A name of exactly five characters leaves an empty string, which fails to
            // parse and reaches the ArgumentException below. Int32.TryParse accepts surrounding
            // whitespace and a sign, so "field-3" yields -3.
            if(Int32.TryParse(fieldName.Remove(0, 5), out int index))
            {
                return index;
            }
            else
            {
                throw new ArgumentException("The field name \"" + fieldName + "\" is invalid. Unable to parse field index.");
            }
        }

        /// <summary>
        /// Does the same parse for a dotted path. "field7.Value" is first cut to "field7" by
        /// NestedProperty.GetFieldName, and then its suffix "7" is parsed to 7.
        /// </summary>
        public static int GetFieldColumnIndexForNestedProperty(string fieldName)
        {
            // The parameter is overwritten with the stripped suffix, so the exception message
            // below shows only that suffix and not the full path.
            fieldName = NestedProperty.GetFieldName(fieldName).Remove(0, 5);
            if (Int32.TryParse(fieldName, out int index))
            {
                return index;
            }
            else
            {
                throw new ArgumentException("The field name \"" + fieldName + "\" is invalid. Unable to parse field index.");
            }
        }

        /// <summary>
        /// Gives the zero-based slot for a field name: "field12" maps to 11, its index into Fields.
        /// </summary>
        public static int GetFieldColumnIndexInArray(string fieldName)
        {
            return GetFieldColumnIndex(fieldName) - 1;
        }

        /// <summary>
        /// Reverses GetFieldColumnIndexInArray: slot 11 gives "field12". This lower-case form
        /// matches the column names read in Initialize(DbDataReader).
        /// </summary>
        public static string GetFieldName(int positionInArray)
        {
            return "field" + (positionInArray + 1);
        }

        /// <summary>
        /// Writes by one-based index, so a fieldIndex of 3 stores into Fields[2]. Marking only
        /// adds: passing isActive as false does not remove a position that is already active.
        /// </summary>
        public void SetField(int fieldIndex, T value, bool isActive)
        {
            Fields[fieldIndex - 1] = value;
            // The position is recorded one-based, the same numbering GetFieldByOrdinalPosition
            // takes. Values from GetActiveFieldsOrdinalPositions can therefore be passed straight
            // back to it.
            if (isActive)
            {
                activeFieldsOrdinalPositions.Add(fieldIndex);
            }
        }

        /// <summary>
        /// Resolves the name through GetFieldColumnIndex, so "field3" writes Fields[2]. A malformed
        /// name throws the same exceptions as that method.
        /// </summary>
        public void SetField(string fieldName, T value, bool isActive)
        {
            int fieldIndex = GetFieldColumnIndex(fieldName);
            SetField(fieldIndex, value, isActive);
        }

        /// <summary>
        /// Marks a position active without changing its value; for example, "field5" adds 5. The
        /// set must already exist from Initialize.
        /// </summary>
        public void SetFieldAsActive(string fieldName)
        {
            activeFieldsOrdinalPositions.Add(GetFieldColumnIndex(fieldName));
        }
        
        /// <summary>
        /// Every call replaces the active set with an empty one, clearing earlier marks. The array
        /// and the set are created only here, so an override that skips this base call leaves both
        /// null.
        /// </summary>
        public virtual void Initialize()
        {
            activeFieldsOrdinalPositions = new HashSet<int>();

            // When this branch runs, a new array of default(T) values replaces any earlier one and
            // discards data already loaded. A non-null but empty ObjectsToLoadCustomFields skips
            // the branch, and Fields keeps whatever it held before, which is null on a new
            // instance.
            if (ObjectsToLoadCustomFields == null || ObjectsToLoadCustomFields.Any())
            {
                Fields = new T[CustomFieldSettings.CUSTOM_FIELDS_COUNT];
            }
        }

        /// <summary>
        /// Reads values from the reader through the Field&lt;T&gt; extension. Nothing loaded here
        /// is added to the active set.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            // Runs first so the load starts from an empty active set and, when any field is to be
            // loaded, a newly allocated array.
            Initialize();

            // With no selection list, all 100 columns from field1 to field100 are read by name.
            if (ObjectsToLoadCustomFields == null)
            {
                for (int i = 0; i < CustomFieldSettings.CUSTOM_FIELDS_COUNT; i++)
                {
                    // Slot i is filled from column "field" + (i + 1): i = 0 reads "field1" and i =
                    // 99 reads "field100".
                    this.Fields[i] = data.Field<T>("field" + (i + 1));
                }
            }
            else
            {
                // Only the listed ids are read, and the other slots keep default(T). Each FieldId
                // is a one-based position, so FieldId 5 reads column "field5" into Fields[4]. An
                // id outside 1 to 100 throws IndexOutOfRangeException, and a duplicate id reads
                // the same column again.
                foreach (int positionOfFieldToLoad in GetFieldIdList())
                {
                    this.Fields[positionOfFieldToLoad - 1] = data.Field<T>("field" + positionOfFieldToLoad);
                }
            }
        }

        /// <summary>
        /// Capitalizes the first character to turn a column name into its property name, so
        /// "field12" becomes "Field12". ToUpper uses the current culture, and an empty string
        /// throws IndexOutOfRangeException at fieldName[0].
        /// </summary>
        public static string GetFieldPropertyName(string fieldName)
        {
            return fieldName[0].ToString().ToUpper() + new String(fieldName.Skip(1).ToArray());
        }
    }
}
