/*
 * Reuses TableauSupport for the reporting side of Tableau. It overrides only the identity members
 * and the filter object types, so every other answer comes unchanged from TableauSupport,
 * including the throwing port getter.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class TableauReportingSupport : TableauSupport
    {
        public override string FriendlyDisplayName => "Tableau";
        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.TableauReporting;
        public override SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public override string TypeValue => "TABLEAU";
        public override string DocumentationLink => "https://catalog-docs.example/docs/tableau?utm_source=App&utm_medium=App";


        /// <summary>
        /// Replaces the base's single Table entry with Report and Dataset.
        /// </summary>
        public override FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Report, FilterObjectTypeEnum.FilterObjectType.Dataset };
        }
    }
}
