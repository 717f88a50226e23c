/*
 * Defines an abstract row holding an integer id, an object type and optional parent type, name,
 * title, description, three flags, a source user type, custom fields and suggested descriptions.
 * The auto-properties hold the data; explicit interface members forward them or reshape them,
 * turning Id into int? and the Source enum into text. One hundred string properties, field1 to
 * field100, keep nothing themselves and read and write the shared CustomFields container under
 * their own name as key, so that container must be assigned before they hold values. DisplayName
 * joins Name and Title, while NameFormatted returns the bare Name.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.SuggestedDescription;
using Brivitro.Shared.Enums;

namespace Brivitro.DataProcessing.Synchronize
{
    /// <summary>
    /// Abstract, so only derived row types are created, and they inherit every member here. The
    /// interfaces type Id and Source differently from the public properties (int? and string
    /// against int and an enum). C# can only satisfy such mismatches with explicit implementations,
    /// which is why those members appear twice below.
    /// </summary>
    public abstract class BaseRow : StatedObject, ISupportsCustomFields, IBasicDataExtended, IBasicData, INameSource
    {
        /// <summary>
        /// Stored as a plain int, so a row always has an id, zero by default. IBasicData reads it
        /// as int? through the explicit member below, which therefore never yields null for this
        /// class.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable, so ObjectTypeValue below always has a value even though it widens this to
        /// a nullable. On a row where this was never set, that value is the enum's default.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
        /// <summary>
        /// Nullable, unlike ObjectType, so a row can carry no parent type at all. This class
        /// neither sets nor reads it.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }
        /// <summary>
        /// Single source for every name view of the row. DisplayName, the explicit IName.Name and,
        /// through INameSource, NameFormatted all return or build on this value, so assigning it
        /// changes them all at once.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Optional. DisplayName appends it in parentheses only when it is neither null nor empty,
        /// and the explicit ITitle member returns it unchanged.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Plain text with no link in this class to SuggestedDescriptions. Filling that dictionary
        /// does not change this value, and setting this does not touch the dictionary.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// An independent flag: assigning Title neither sets nor clears it, so it keeps whatever
        /// value it was last given when the title changes.
        /// </summary>
        public bool IsTitleChangedHistory { get; set; }

        /// <summary>
        /// Like the title flag, it keeps its last assigned value regardless of changes to
        /// Description.
        /// </summary>
        public bool IsDescriptionChangedHistory { get; set; }

        /// <summary>
        /// Plain flag with no logic here; it is false on a new row until a caller sets it.
        /// </summary>
        public bool ObjectIsAddedImportHistory { get; set; }

        /// <summary>
        /// Has no initializer, so it is null on a new row until assigned. While it is null, every
        /// fieldN getter returns null and every fieldN setter drops the value without error,
        /// because both go through the null-conditional operator. A value written before the
        /// container is attached is lost, not kept for later.
        /// </summary>
        public CustomFieldContainer CustomFields { get; set; }
        /// <summary>
        /// Each fieldN property, from field1 to field100, is a thin proxy: the getter asks
        /// CustomFields for the value stored under the literal key "field1", and the setter stores
        /// under that same key. The key is the string in the call, not the property name, so
        /// renaming a property alone leaves the stored key unchanged. The attribute hides these
        /// hundred entries from debugger variable windows, but their values can still be inspected
        /// in CustomFields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field1 { get { return CustomFields?.GetCustomFieldValue("field1"); } set { CustomFields?.SetCustomFieldValue("field1", value); } }
        /// <summary>
        /// Same pattern with key "field2". The container sees only the string, so two properties
        /// given the same key text would share one entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field2 { get { return CustomFields?.GetCustomFieldValue("field2"); } set { CustomFields?.SetCustomFieldValue("field2", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field3 { get { return CustomFields?.GetCustomFieldValue("field3"); } set { CustomFields?.SetCustomFieldValue("field3", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field4 { get { return CustomFields?.GetCustomFieldValue("field4"); } set { CustomFields?.SetCustomFieldValue("field4", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field5 { get { return CustomFields?.GetCustomFieldValue("field5"); } set { CustomFields?.SetCustomFieldValue("field5", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field6 { get { return CustomFields?.GetCustomFieldValue("field6"); } set { CustomFields?.SetCustomFieldValue("field6", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field7 { get { return CustomFields?.GetCustomFieldValue("field7"); } set { CustomFields?.SetCustomFieldValue("field7", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field8 { get { return CustomFields?.GetCustomFieldValue("field8"); } set { CustomFields?.SetCustomFieldValue("field8", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field9 { get { return CustomFields?.GetCustomFieldValue("field9"); } set { CustomFields?.SetCustomFieldValue("field9", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field10 { get { return CustomFields?.GetCustomFieldValue("field10"); } set { CustomFields?.SetCustomFieldValue("field10", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field11 { get { return CustomFields?.GetCustomFieldValue("field11"); } set { CustomFields?.SetCustomFieldValue("field11", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field12 { get { return CustomFields?.GetCustomFieldValue("field12"); } set { CustomFields?.SetCustomFieldValue("field12", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field13 { get { return CustomFields?.GetCustomFieldValue("field13"); } set { CustomFields?.SetCustomFieldValue("field13", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field14 { get { return CustomFields?.GetCustomFieldValue("field14"); } set { CustomFields?.SetCustomFieldValue("field14", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field15 { get { return CustomFields?.GetCustomFieldValue("field15"); } set { CustomFields?.SetCustomFieldValue("field15", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field16 { get { return CustomFields?.GetCustomFieldValue("field16"); } set { CustomFields?.SetCustomFieldValue("field16", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field17 { get { return CustomFields?.GetCustomFieldValue("field17"); } set { CustomFields?.SetCustomFieldValue("field17", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field18 { get { return CustomFields?.GetCustomFieldValue("field18"); } set { CustomFields?.SetCustomFieldValue("field18", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field19 { get { return CustomFields?.GetCustomFieldValue("field19"); } set { CustomFields?.SetCustomFieldValue("field19", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field20 { get { return CustomFields?.GetCustomFieldValue("field20"); } set { CustomFields?.SetCustomFieldValue("field20", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field21 { get { return CustomFields?.GetCustomFieldValue("field21"); } set { CustomFields?.SetCustomFieldValue("field21", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field22 { get { return CustomFields?.GetCustomFieldValue("field22"); } set { CustomFields?.SetCustomFieldValue("field22", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field23 { get { return CustomFields?.GetCustomFieldValue("field23"); } set { CustomFields?.SetCustomFieldValue("field23", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field24 { get { return CustomFields?.GetCustomFieldValue("field24"); } set { CustomFields?.SetCustomFieldValue("field24", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field25 { get { return CustomFields?.GetCustomFieldValue("field25"); } set { CustomFields?.SetCustomFieldValue("field25", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field26 { get { return CustomFields?.GetCustomFieldValue("field26"); } set { CustomFields?.SetCustomFieldValue("field26", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field27 { get { return CustomFields?.GetCustomFieldValue("field27"); } set { CustomFields?.SetCustomFieldValue("field27", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field28 { get { return CustomFields?.GetCustomFieldValue("field28"); } set { CustomFields?.SetCustomFieldValue("field28", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field29 { get { return CustomFields?.GetCustomFieldValue("field29"); } set { CustomFields?.SetCustomFieldValue("field29", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field30 { get { return CustomFields?.GetCustomFieldValue("field30"); } set { CustomFields?.SetCustomFieldValue("field30", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field31 { get { return CustomFields?.GetCustomFieldValue("field31"); } set { CustomFields?.SetCustomFieldValue("field31", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field32 { get { return CustomFields?.GetCustomFieldValue("field32"); } set { CustomFields?.SetCustomFieldValue("field32", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field33 { get { return CustomFields?.GetCustomFieldValue("field33"); } set { CustomFields?.SetCustomFieldValue("field33", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field34 { get { return CustomFields?.GetCustomFieldValue("field34"); } set { CustomFields?.SetCustomFieldValue("field34", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field35 { get { return CustomFields?.GetCustomFieldValue("field35"); } set { CustomFields?.SetCustomFieldValue("field35", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field36 { get { return CustomFields?.GetCustomFieldValue("field36"); } set { CustomFields?.SetCustomFieldValue("field36", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field37 { get { return CustomFields?.GetCustomFieldValue("field37"); } set { CustomFields?.SetCustomFieldValue("field37", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field38 { get { return CustomFields?.GetCustomFieldValue("field38"); } set { CustomFields?.SetCustomFieldValue("field38", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field39 { get { return CustomFields?.GetCustomFieldValue("field39"); } set { CustomFields?.SetCustomFieldValue("field39", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field40 { get { return CustomFields?.GetCustomFieldValue("field40"); } set { CustomFields?.SetCustomFieldValue("field40", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field41 { get { return CustomFields?.GetCustomFieldValue("field41"); } set { CustomFields?.SetCustomFieldValue("field41", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field42 { get { return CustomFields?.GetCustomFieldValue("field42"); } set { CustomFields?.SetCustomFieldValue("field42", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field43 { get { return CustomFields?.GetCustomFieldValue("field43"); } set { CustomFields?.SetCustomFieldValue("field43", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field44 { get { return CustomFields?.GetCustomFieldValue("field44"); } set { CustomFields?.SetCustomFieldValue("field44", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field45 { get { return CustomFields?.GetCustomFieldValue("field45"); } set { CustomFields?.SetCustomFieldValue("field45", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field46 { get { return CustomFields?.GetCustomFieldValue("field46"); } set { CustomFields?.SetCustomFieldValue("field46", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field47 { get { return CustomFields?.GetCustomFieldValue("field47"); } set { CustomFields?.SetCustomFieldValue("field47", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field48 { get { return CustomFields?.GetCustomFieldValue("field48"); } set { CustomFields?.SetCustomFieldValue("field48", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field49 { get { return CustomFields?.GetCustomFieldValue("field49"); } set { CustomFields?.SetCustomFieldValue("field49", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field50 { get { return CustomFields?.GetCustomFieldValue("field50"); } set { CustomFields?.SetCustomFieldValue("field50", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field51 { get { return CustomFields?.GetCustomFieldValue("field51"); } set { CustomFields?.SetCustomFieldValue("field51", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field52 { get { return CustomFields?.GetCustomFieldValue("field52"); } set { CustomFields?.SetCustomFieldValue("field52", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field53 { get { return CustomFields?.GetCustomFieldValue("field53"); } set { CustomFields?.SetCustomFieldValue("field53", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field54 { get { return CustomFields?.GetCustomFieldValue("field54"); } set { CustomFields?.SetCustomFieldValue("field54", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field55 { get { return CustomFields?.GetCustomFieldValue("field55"); } set { CustomFields?.SetCustomFieldValue("field55", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field56 { get { return CustomFields?.GetCustomFieldValue("field56"); } set { CustomFields?.SetCustomFieldValue("field56", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field57 { get { return CustomFields?.GetCustomFieldValue("field57"); } set { CustomFields?.SetCustomFieldValue("field57", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field58 { get { return CustomFields?.GetCustomFieldValue("field58"); } set { CustomFields?.SetCustomFieldValue("field58", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field59 { get { return CustomFields?.GetCustomFieldValue("field59"); } set { CustomFields?.SetCustomFieldValue("field59", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field60 { get { return CustomFields?.GetCustomFieldValue("field60"); } set { CustomFields?.SetCustomFieldValue("field60", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field61 { get { return CustomFields?.GetCustomFieldValue("field61"); } set { CustomFields?.SetCustomFieldValue("field61", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field62 { get { return CustomFields?.GetCustomFieldValue("field62"); } set { CustomFields?.SetCustomFieldValue("field62", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field63 { get { return CustomFields?.GetCustomFieldValue("field63"); } set { CustomFields?.SetCustomFieldValue("field63", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field64 { get { return CustomFields?.GetCustomFieldValue("field64"); } set { CustomFields?.SetCustomFieldValue("field64", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field65 { get { return CustomFields?.GetCustomFieldValue("field65"); } set { CustomFields?.SetCustomFieldValue("field65", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field66 { get { return CustomFields?.GetCustomFieldValue("field66"); } set { CustomFields?.SetCustomFieldValue("field66", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field67 { get { return CustomFields?.GetCustomFieldValue("field67"); } set { CustomFields?.SetCustomFieldValue("field67", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field68 { get { return CustomFields?.GetCustomFieldValue("field68"); } set { CustomFields?.SetCustomFieldValue("field68", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field69 { get { return CustomFields?.GetCustomFieldValue("field69"); } set { CustomFields?.SetCustomFieldValue("field69", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field70 { get { return CustomFields?.GetCustomFieldValue("field70"); } set { CustomFields?.SetCustomFieldValue("field70", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field71 { get { return CustomFields?.GetCustomFieldValue("field71"); } set { CustomFields?.SetCustomFieldValue("field71", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field72 { get { return CustomFields?.GetCustomFieldValue("field72"); } set { CustomFields?.SetCustomFieldValue("field72", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field73 { get { return CustomFields?.GetCustomFieldValue("field73"); } set { CustomFields?.SetCustomFieldValue("field73", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field74 { get { return CustomFields?.GetCustomFieldValue("field74"); } set { CustomFields?.SetCustomFieldValue("field74", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field75 { get { return CustomFields?.GetCustomFieldValue("field75"); } set { CustomFields?.SetCustomFieldValue("field75", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field76 { get { return CustomFields?.GetCustomFieldValue("field76"); } set { CustomFields?.SetCustomFieldValue("field76", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field77 { get { return CustomFields?.GetCustomFieldValue("field77"); } set { CustomFields?.SetCustomFieldValue("field77", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field78 { get { return CustomFields?.GetCustomFieldValue("field78"); } set { CustomFields?.SetCustomFieldValue("field78", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field79 { get { return CustomFields?.GetCustomFieldValue("field79"); } set { CustomFields?.SetCustomFieldValue("field79", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field80 { get { return CustomFields?.GetCustomFieldValue("field80"); } set { CustomFields?.SetCustomFieldValue("field80", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field81 { get { return CustomFields?.GetCustomFieldValue("field81"); } set { CustomFields?.SetCustomFieldValue("field81", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field82 { get { return CustomFields?.GetCustomFieldValue("field82"); } set { CustomFields?.SetCustomFieldValue("field82", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field83 { get { return CustomFields?.GetCustomFieldValue("field83"); } set { CustomFields?.SetCustomFieldValue("field83", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field84 { get { return CustomFields?.GetCustomFieldValue("field84"); } set { CustomFields?.SetCustomFieldValue("field84", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field85 { get { return CustomFields?.GetCustomFieldValue("field85"); } set { CustomFields?.SetCustomFieldValue("field85", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field86 { get { return CustomFields?.GetCustomFieldValue("field86"); } set { CustomFields?.SetCustomFieldValue("field86", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field87 { get { return CustomFields?.GetCustomFieldValue("field87"); } set { CustomFields?.SetCustomFieldValue("field87", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field88 { get { return CustomFields?.GetCustomFieldValue("field88"); } set { CustomFields?.SetCustomFieldValue("field88", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field89 { get { return CustomFields?.GetCustomFieldValue("field89"); } set { CustomFields?.SetCustomFieldValue("field89", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field90 { get { return CustomFields?.GetCustomFieldValue("field90"); } set { CustomFields?.SetCustomFieldValue("field90", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field91 { get { return CustomFields?.GetCustomFieldValue("field91"); } set { CustomFields?.SetCustomFieldValue("field91", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field92 { get { return CustomFields?.GetCustomFieldValue("field92"); } set { CustomFields?.SetCustomFieldValue("field92", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field93 { get { return CustomFields?.GetCustomFieldValue("field93"); } set { CustomFields?.SetCustomFieldValue("field93", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field94 { get { return CustomFields?.GetCustomFieldValue("field94"); } set { CustomFields?.SetCustomFieldValue("field94", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field95 { get { return CustomFields?.GetCustomFieldValue("field95"); } set { CustomFields?.SetCustomFieldValue("field95", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field96 { get { return CustomFields?.GetCustomFieldValue("field96"); } set { CustomFields?.SetCustomFieldValue("field96", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field97 { get { return CustomFields?.GetCustomFieldValue("field97"); } set { CustomFields?.SetCustomFieldValue("field97", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field98 { get { return CustomFields?.GetCustomFieldValue("field98"); } set { CustomFields?.SetCustomFieldValue("field98", value); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field99 { get { return CustomFields?.GetCustomFieldValue("field99"); } set { CustomFields?.SetCustomFieldValue("field99", value); } }
        /// <summary>
        /// Last numbered proxy. The range stops at field100, so any other key held in CustomFields
        /// can only be reached through the container's own get and set calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string field100 { get { return CustomFields?.GetCustomFieldValue("field100"); } set { CustomFields?.SetCustomFieldValue("field100", value); } }

        /// <summary>
        /// Returns ObjectType wrapped as a nullable. Because ObjectType itself cannot be null,
        /// HasValue is true for every row, and a row whose type was never assigned reports the
        /// enum's default value rather than null.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue => ObjectType;


        /// <summary>
        /// Read-only and computed on each access, so it always reflects the current Name and Title;
        /// nothing is cached.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // IsNullOrEmpty treats only null and "" as missing. A title of a single space
                // still counts, so Name "Orders" gives "Orders ( )". With Title null, Name is
                // returned as is, which is null when Name is also null.
                if (string.IsNullOrEmpty(Title)) return Name;
                // For example, Name "Orders" and Title "Customer orders" give "Orders (Customer
                // orders)". String concatenation treats a null Name as empty, so a null Name with
                // Title "X" gives " (X)".
                return Name + " (" + Title + ")";
            }
        }

        /// <summary>
        /// Explicit because the interface types Id as int? while the class keeps int, and an
        /// implicit implementation needs the types to match exactly.
        /// </summary>
        int? IBasicData.Id
        {
            get
            {
                // The int converts implicitly to int?, so an Id of 0 comes back as 0, not null.
                // Callers of IBasicData never receive null from this class, even when Id was never
                // assigned.
                return Id;
            }
        }

        /// <summary>
        /// This is a pass-through to the public Name, so IName callers and direct callers
        /// always see one value.
        /// </summary>
        string IName.Name
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// This is a pass-through to the public Title.
        /// </summary>
        string Brivitro.Model.Data.Common.Interfaces.ITitle.Title
        {
            // The interface is written with its full namespace because that namespace is not among
            // the using directives at the top of the file.
            get
            {
                return Title;
            }
        }

        /// <summary>
        /// Kept as the enum for code using the class type. The INameSource member converts it on
        /// every read, so its text always follows the current enum value and no string copy is
        /// stored.
        /// </summary>
        public UserTypeEnum.UserType Source { get; set; }

        /// <summary>
        /// Explicit because the public Source has the same name but an enum type. With both
        /// present, the string version is only reachable through an INameSource reference.
        /// </summary>
        string INameSource.Source
        {
            get
            {
                // The interface exposes Source as text, while the class keeps the enum.
                return UserTypeEnum.TypeToString(Source);
            }
        }

        /// <summary>
        /// Reads through the INameSource view of this object. The as cast cannot yield null,
        /// because this class implements INameSource. The lookup ends at the public Name, so
        /// NameFormatted is the bare Name, without the Title that DisplayName adds.
        /// </summary>
        string IBasicDataExtended.NameFormatted => (this as INameSource).Name;

        /// <summary>
        /// Initialized to an empty dictionary so a new row can be read and added to without a null
        /// check, though the setter can still replace it, including with null. Keys use the default
        /// string comparer, which is ordinal and case-sensitive. The list for a key must be created
        /// before the first item for that key is added.
        /// </summary>
        public Dictionary<string, List<SuggestedDescriptionContainer>> SuggestedDescriptions { get; set; } = new Dictionary<string, List<SuggestedDescriptionContainer>>();
    }
}
