/*
 * Enumerates two database server variants: MySQL as zero, MariaDB as one.
 */
namespace ValbeRio.Data.General
{
    public enum MySQLForkType
    {
        MySQL = 0,
        MariaDB
    }
}
