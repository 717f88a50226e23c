/*
 * Names joins for Erd data in two branches, ErdNodes and ErdLinks, each followed by longer names
 * extending its path; node entries take values 0 to 6, link entries 7 to 10.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class ErdsJoinsEnum
    {
        public enum ErdsJoins
        {
            ErdNodes,
            ErdNodesDatabaseObject,
            ErdNodesDatabaseObjectDatabase,
            ErdNodesColumns,
            ErdNodesColumnsKeys,
            ErdNodesColumnsRelationshipsReferenced,
            ErdNodesColumnsRelationshipsReferencing,
            ErdLinks,
            ErdLinksRelationships,
            ErdLinksRelationshipsRelationshipColumnPairs,
            ErdLinksRelationshipsRelationshipColumnPairsColumns
        }
    }
}
