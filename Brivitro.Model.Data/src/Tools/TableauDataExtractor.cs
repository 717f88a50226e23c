/*
 * Turns JSON tokens into display strings and maps known code values to readable names. GetValue
 * flattens an array of objects into one separated string, takes the first property of a single
 * object, and otherwise falls back to the token's own text; along the way, warning-type values
 * pass through FormatDataQualityWarnings. FormatConnectionTypes is a separate lookup for
 * connection-type codes, and both lookups return unknown codes unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.Tools
{
    public static class TableauDataExtractor
    {
        /// <summary>
        /// For an array, each element must be a JSON object, or Cast throws InvalidCastException.
        /// An object with exactly one property contributes that property's value, and any other
        /// object contributes all its property values joined by valueSeparator. The per-element
        /// results are then joined by itemSeparator. For example,
        /// [{"n":"A"},{"warningType":"STALE","m":"x"}] gives "A,Stale data: x".
        /// </summary>
        public static string GetValue(JToken token, string itemSeparator = ",", string valueSeparator = ": ")
        {
            if (token is JArray)
            {
                var input = token as JArray;
                List<string> values = new List<string>();
                foreach (var obj in input.Cast<JObject>())
                {
                    // A one-property object yields just its value with no separator. An empty
                    // object skips this branch and adds an empty string, since joining no items
                    // gives "".
                    if (obj.Count == 1)
                    {
                        values.Add(obj.Properties().FirstOrDefault()?.Value?.ToString());
                    }
                    else
                    {
                        var properties = obj.Properties();
                        List<string> info = new List<string>();
                        foreach (var p in properties)
                        {
                            // Only a property named exactly warningType (case-sensitive) is
                            // translated; other values are added as their raw text, in the
                            // object's property order.
                            if ("warningType".Equals(p.Name))
                                info.Add(FormatDataQualityWarnings(p.Value?.ToString()));
                            else
                                info.Add(p.Value?.ToString());
                        }

                        values.Add(string.Join(valueSeparator, info));
                    }

                }

                return string.Join(itemSeparator, values);
            }
            else if (token is JObject)
                return (token as JObject).Properties().FirstOrDefault()?.Value?.ToString();
            // Any other token, such as a string or number, returns its ToString text, and a null
            // token returns null.
            return token?.ToString();
        }

        /// <summary>
        /// Maps exact upper-case warning codes to display labels. Lookups are case-sensitive, so
        /// "stale" stays unchanged.
        /// </summary>
        static readonly Dictionary<string, string> warningTypes = new Dictionary<string, string>
        {
            {"WARNING", "Warning"},
            {"DEPRECATED", "Deprecated"},
            {"STALE", "Stale data"},
            {"MAINTENANCE", "Under maintenance"},
            {"SENSITIVE_DATA", "Sensitive data"}
        };

        /// <summary>
        /// Returns the label for a known code and the input itself otherwise: "STALE" gives "Stale
        /// data" and "OTHER" gives "OTHER".
        /// </summary>
        public static string FormatDataQualityWarnings(string value)
        {
            if (warningTypes.ContainsKey(value))
                return warningTypes[value];
            return value;
        }

        /// <summary>
        /// Maps connection-type codes to display names. Keys are matched whole, so prefixed codes
        /// such as "cloudfile:box-textscan" or "webdata-direct:google-ads" each need their own
        /// entry and are never split at the colon. Several codes share a name; "webdata" and
        /// "webdata-direct" both map to "Web Data Connector", so a name cannot be mapped back to a
        /// unique code. Some names embed explanatory notes that are returned verbatim.
        /// </summary>
        static readonly Dictionary<string, string> connectionTypes = new Dictionary<string, string>
        {
            {"asterncluster", "Aster Database"},
            {"athena", "Amazon Athena"},
            {"aurora", "Amazon Aurora for MySQL"},
            {"awshadoophive", "Amazon EMR Hadoop Hive"},
            {"azure_sql_dw", "Azure SQL Data Warehouse"},
            {"bigquery", "Google BigQuery"},
            {"bigsql", "IBM BigInsights"},
            {"box", "Box"},
            {"cloudfile:box-excel-direct", "Microsoft Excel (Box)"},
            {"cloudfile:box-semistructpassivestore-direct", "JSON file (Box)"},
            {"cloudfile:box-textscan", "Text file (Box)"},
            {"cloudfile:dropbox-excel-direct", "Microsoft Excel (Dropbox)"},
            {"cloudfile:dropbox-semistructpassivestore-direct", "JSON file (Dropbox)"},
            {"cloudfile:dropbox-textscan", "Text file (Dropbox)"},
            {"cloudfile:googledrive-excel-direct", "Microsoft Excel (Google Drive)"},
            {"cloudfile:googledrive-semistructpassivestore-direct", "JSON file (Google Drive)"},
            {"cloudfile:googledrive-textscan", "Text file (Google Drive)"},
            {"cloudfile:onedrive-excel-direct", "Microsoft Excel (OneDrive)"},
            {"cloudfile:onedrive-semistructpassivestore-direct", "JSON file (OneDrive)"},
            {"cloudfile:onedrive-textscan", "Text file (OneDrive)"},
            {"composite", "TIBCO Data Virtualization"},
            {"csv", "Text File (legacy)"},
            {"databricks", "Databricks"},
            {"dataengine", "Tableau Data Engine"},
            {"db2", "IBM DB2"},
            {"denodo", "Denodo"},
            {"denormalized-cube", "Denormalized Cube"},
            {"drill", "Apache Drill"},
            {"dropbox", "Dropbox"},
            {"essbase", "Oracle Essbase"},
            {"exasolution", "Exasol"},
            {"excel", "Microsoft Excel (legacy)"},
            {"excel-direct", "Microsoft Excel"},
            {"excel-reader", "Microsoft Excel Reader"},
            {"federated", "Federated"},
            {"firebird", "Firebird"},
            {"genericjdbc", "Other Databases (JDBC)"},
            {"genericodbc", "Other Databases (ODBC)"},
            {"google-analytics", "Google Analytics"},
            {"googlecloudsql", "Google Cloud SQL"},
            {"googledrive", "Google Drive"},
            {"google-sheets", "Google Sheets"},
            {"greenplum", "Pivotal Greenplum Database"},
            {"hadoophive", "Cloudera Hadoop"},
            {"hive", "Apache Hive"},
            {"hortonworkshadoophive", "Hortonworks Hadoop Hive"},
            {"hyper", "Tableau Data Engine"},
            {"inmemfederating", "In-memory Federating (multi-connection data source)"},
            {"jdbc", "Other Databases (JDBC) Note: This connectionType might display as “unknown.”"},
            {"kognitio", "Kognitio"},
            {"maprhadoophive", "MapR Hadoop Hive"},
            {"mariadb", "MariaDB"},
            {"marklogic", "MarkLogic"},
            {"memsql", "MemSQL"},
            {"monetdb", "MonetDB"},
            {"mongodb", "MongoDB BI Connector"},
            {"msaccess", "Microsoft Access"},
            {"msolap", "Microsoft Analysis Services"},
            {"mysql", "MySQL"},
            {"mysql_odbc", "unknown"},
            {"netezza", "IBM PDA (Netezza)"},
            {"odata", "OData"},
            {"odbc", "Other Databases (ODBC) Note: This connectionType might display as “unknown.”"},
            {"ogr", "Spatial File"},
            {"ogrdirect", "Spatial file"},
            {"onedrive", "OneDrive"},
            {"oracle", "Oracle"},
            {"paraccel", "Actian Matrix"},
            {"pdf", "PDF file"},
            {"pdf-reader", "PDF Reader"},
            {"postgres", "PostgreSQL"},
            {"powerpivot", "Microsoft PowerPivot"},
            {"presto", "Presto"},
            {"progressopenedge", "Progress OpenEdge"},
            {"redshift", "Amazon Redshift"},
            {"remote-domain", "Tableau Server"},
            {"salesforce", "Salesforce"},
            {"sapbw", "SAP NetWeaver Business Warehouse"},
            {"saphana", "SAP HANA"},
            {"semistructpassivestore", "JSON file Note: Sometimes this displays as blank."},
            {"semistructpassivestore-direct", "JSON file"},
            {"sharepoint", "SharePoint Lists"},
            {"snowflake", "Snowflake"},
            {"spark", "Spark SQL"},
            {"splunk", "Splunk"},
            {"sqlproxy", "Tableau Server"},
            {"sqlserver", "Microsoft SQL Server"},
            {"stat", "Statistical File"},
            {"stat-direct", "Statistical file"},
            {"sybasease", "SAP Sybase ASE"},
            {"sybaseiq", "SAP Sybase IQ"},
            {"tbio", "Teradata OLAP Connector"},
            {"teradata", "Teradata"},
            {"textclean", "Text file"},
            {"textscan", "Text file"},
            {"textscan-reader", "Text file reader"},
            {"vectorwise", "Actian Vector"},
            {"vertica", "Vertica"},
            {"vizengine", "VizEngine"},
            {"webdata", "Web Data Connector"},
            {"webdata-direct", "Web Data Connector"},
            {"webdata-direct:anaplan-anaplan", "Anaplan"},
            {"webdata-direct:google-ads", "Google Ads"},
            {"webdata-direct:intuit-quickbooks", "Intuit QuickBooks Online (9.3-2018.1)"},
            {"webdata-direct:intuit-quickbooks-v3", "Intuit QuickBooks Online"},
            {"webdata-direct:marketo-marketo", "Marketo"},
            {"webdata-direct:oracle-eloqua", "Oracle Eloqua"},
            {"webdata-direct:ServiceNowITSM-ServiceNowITSM", "ServiceNow ITSM"}
        };

        /// <summary>
        /// Works as the same pass-through lookup as FormatDataQualityWarnings: "csv" gives "Text
        /// File (legacy)", while an unlisted or differently cased code such as "CSV" comes back
        /// unchanged.
        /// </summary>
        public static string FormatConnectionTypes(string value)
        {
            if (connectionTypes.ContainsKey(value))
                return connectionTypes[value];
            return value;
        }
    }
}
