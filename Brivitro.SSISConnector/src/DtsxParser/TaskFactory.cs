/*
 * Builds a Task from one deserialized executable, taking name and description from attributes or
 * Property entries and deriving Command and Connections from whichever task data the executable
 * carries. Bulk insert, SQL and pipeline data each take their own branch; any other kind keeps the
 * empty Command and Connections that Task starts with. Connection objects come from lookups on the
 * PackageExecutable and are given their direction and table here.
 */
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.SSISConnector.DtsxParser
{
    class TaskFactory
    {
        public static Task CreateTask(NonPackageExecutable nonPackageExecutable,
            PackageExecutable packageExecutable, Package package)
        {
            Task task = new Task();
            // The attribute comes first, then the first matching Property entry, otherwise null;
            // Description below follows the same rule.
            task.Name = nonPackageExecutable.ObjectName != null 
                ? nonPackageExecutable.ObjectName
                : nonPackageExecutable.Properties.Where(p => p.Name.Equals("ObjectName")).Select(p => p.Value).FirstOrDefault();
            task.Description = nonPackageExecutable.Description != null 
                ? nonPackageExecutable.Description 
                : nonPackageExecutable.Properties.Where(p => p.Name.Equals("Description")).Select(p => p.Value).FirstOrDefault();
            task.Package = package;
            
            // Item holds a single deserialized object, so at most one of the three branches runs.
            if (nonPackageExecutable.ObjectData.Item is BulkInsertTask bulkInsertTask)
            {
                List<Connection> connections = TaskFactory.CreateConnectionsForBulkInsertTask(bulkInsertTask, packageExecutable);
                task.Connections = connections;

                // For a bulk insert, Command is the dotted form of each connection followed by a
                // blank line, for example "srv.sales" and then "srv.sales.Orders", each with two
                // newlines after it.
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var connection in connections)
                {
                    stringBuilder.Append(connection.ToString());
                    stringBuilder.Append(System.Environment.NewLine);
                    stringBuilder.Append(System.Environment.NewLine);
                }
                task.Command = stringBuilder.ToString();
            }
            else
            {
                if (nonPackageExecutable.ObjectData.Item is SqlTask sqlTask)
                {
                    string command = string.Empty;
                    // Only an inline statement is kept; a statement whose source type is not
                    // Direct, or an empty one, leaves Command empty.
                    if (!string.IsNullOrEmpty(sqlTask.SqlStatementSource))
                    { 
                        if (sqlTask.SqlStatementSourceType == Shared.SourceTypeEnum.Direct)
                        {
                            command = sqlTask.SqlStatementSource;
                        }
                    }
                    task.Command = command;
                }
                else
                {
                    if (nonPackageExecutable.ObjectData.Item is Pipeline pipelineTask)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (var component in pipelineTask.PipelineComponents)
                        {
                            // Destination is tested before source, so a class ID containing both
                            // words counts as a destination; matching ignores case.
                            if (component.ComponentClassId.IndexOf("destination", System.StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                Connection destinationConnection = CreateConnectionFromPipelineConnectionComponent(
                                    component, packageExecutable, ConnectionTypeEnum.DESTINATION);
                                // A component with no connection, or whose connection reference is
                                // not found, adds nothing.
                                if (destinationConnection != null)
                                {
                                    task.Connections.Add(destinationConnection);
                                }
                            }
                            else if (component.ComponentClassId.IndexOf("source", System.StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                Connection sourceConnection = CreateConnectionFromPipelineConnectionComponent(
                                    component, packageExecutable, ConnectionTypeEnum.SOURCE);
                                if (sourceConnection != null)
                                {
                                    task.Connections.Add(sourceConnection);
                                }
                            }
                            else
                            { 
                                // OLE DB COMMAND (for some reason not Pipeline component with class ID containing 'source')
                                //https://learn.microsoft.com/en-au/analysis-services/ssis/ole-db-command-transformation?view=asallproducts-allversions
                                string sqlCommand = component.Properties
                                    .Where(p => p.Name.Equals("SqlCommand"))
                                    .Select(p => p.Value).FirstOrDefault();


                                // Components that are neither source nor destination contribute
                                // their SqlCommand property, each followed by a blank line;
                                // components without one are skipped.
                                if (string.IsNullOrEmpty(sqlCommand) == false)
                                {
                                    stringBuilder.Append(sqlCommand);
                                    stringBuilder.Append(System.Environment.NewLine);
                                    stringBuilder.Append(System.Environment.NewLine);
                                }                                
                            }
                        }

                        // Connections were added to the task's own list as they were found, so
                        // only Command needs setting after the loop.
                        task.Command = stringBuilder.ToString();
                    }
                }
            }

            return task;
        }

        /// <summary>
        /// Uses only the first entry in ComponentConnections and resolves it by its
        /// ConnectionManagerRefID. The table is the component's OpenRowset property, which may be
        /// null. Both Table and ConnectionType are written onto the object that the lookup returns.
        /// </summary>
        private static Connection CreateConnectionFromPipelineConnectionComponent(PipelineComponent component, PackageExecutable packageExecutable, ConnectionTypeEnum connectionType)
        {
            PipelineComponentConnection componentConnection = component.ComponentConnections.FirstOrDefault(); 
            if (componentConnection == null)
            {
                return null;
            }

            Connection connection = packageExecutable.GetConnectionWithRefId(componentConnection.ConnectionManagerRefID); 
            string table = component.Properties.Where(p => p.Name.Equals("OpenRowset")).Select(x => x.Value).FirstOrDefault();

            if (connection != null)
            {
                connection.Table = table;
                connection.ConnectionType = connectionType;
            }

            return connection;
        }

        /// <summary>
        /// The source is resolved by SourceConnectionName and gets no table; the destination is
        /// resolved by DestinationConnectionName and takes DestinationTableName. Either may be
        /// missing, so the list holds zero, one or two entries, source first.
        /// </summary>
        private static List<Connection> CreateConnectionsForBulkInsertTask(BulkInsertTask bulkInsertTask, PackageExecutable packageExecutable)
        {
            List<Connection> connections = new List<Connection>();

            Connection sourceConnection = packageExecutable.GetConnectionWithDtsID(bulkInsertTask.SourceConnectionName); 
            if (sourceConnection != null)
            {
                sourceConnection.ConnectionType = ConnectionTypeEnum.SOURCE;
                connections.Add(sourceConnection);
            }

            Connection destinationConnection = packageExecutable.GetConnectionWithDtsID(bulkInsertTask.DestinationConnectionName);
            if (destinationConnection != null)
            {
                destinationConnection.ConnectionType = ConnectionTypeEnum.DESTINATION;
                destinationConnection.Table = bulkInsertTask.DestinationTableName;
                connections.Add(destinationConnection); 
            }

            return connections;
        }
    }
}
