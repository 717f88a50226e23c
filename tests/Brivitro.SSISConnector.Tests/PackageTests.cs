/*
 * Builds .dtsx packages as XML text and checks what the DtsxParser makes of them. Dtsx wraps a
 * package around three connection managers, one User string variable and the executables spliced
 * into it. DataFlow, Sql, BulkInsert and Sequence supply task and container fragments that are
 * joined by plain string concatenation. Tests load the text through Package.LoadFromDtsx, or zip
 * it into an .ispac and load that through Project.LoadFromDeploymentFile, then assert on
 * containers, tasks, commands and resolved connections. Fragments cite connection managers by
 * DTSID in task data and by refId in pipeline connections, so both must match the managers
 * declared in Dtsx.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Brivitro.SSISConnector.DtsxParser;
using Xunit;

namespace Brivitro.SSISConnector.Tests
{
    /// <summary>
    /// Small .dtsx packages in the SSIS 2012+ layout, parsed through Package and Project.
    /// </summary>
    public class PackageTests
    {
        /// <summary>
        /// DTSIDs of the src, dst and file connection managers. The Execute SQL and Bulk Insert
        /// fragments cite managers by these values, so each must equal the DTS:DTSID written in
        /// Dtsx. The braces are part of each value, which is why the interpolation {Src} yields a
        /// braced id.
        /// </summary>
        private const string Src = "{11111111-1111-1111-1111-111111111111}";
        private const string Dst = "{22222222-2222-2222-2222-222222222222}";
        /// <summary>
        /// The file manager is a FLATFILE one, so the bulk insert test expects the task's source
        /// side to be dropped from its connections.
        /// </summary>
        private const string File = "{33333333-3333-3333-3333-333333333333}";

        /// <summary>
        /// Interpolated verbatim string: quotes are doubled, and the braces of the variable's
        /// literal DTSID are doubled so they are not read as interpolation holes.
        /// connectionExpression lands inside the src manager ahead of its ObjectData, where a test
        /// places a ConnectionString PropertyExpression. The SourceConnection variable holds the
        /// srv9/Staging string that such an expression resolves to.
        /// </summary>
        private static string Dtsx(string name, string executables, string connectionExpression = "", string sqlSourceType = "") => $@"<?xml version=""1.0""?>
<DTS:Executable xmlns:DTS=""www.microsoft.com/SqlServer/Dts"" DTS:refId=""Package"" DTS:CreationName=""Microsoft.Package"" DTS:ExecutableType=""Microsoft.Package"" DTS:ObjectName=""{name}"">
  <DTS:Property DTS:Name=""PackageFormatVersion"">8</DTS:Property>
  <DTS:ConnectionManagers>
    <DTS:ConnectionManager DTS:refId=""Package.ConnectionManagers[src]"" DTS:CreationName=""OLEDB"" DTS:DTSID=""{Src}"" DTS:ObjectName=""src"">
      {connectionExpression}
      <DTS:ObjectData><DTS:ConnectionManager DTS:ConnectionString=""Data Source=srv1;Initial Catalog=Sales;Provider=SQLNCLI11.1;Integrated Security=SSPI;"" /></DTS:ObjectData>
    </DTS:ConnectionManager>
    <DTS:ConnectionManager DTS:refId=""Package.ConnectionManagers[dst]"" DTS:CreationName=""OLEDB"" DTS:DTSID=""{Dst}"" DTS:ObjectName=""dst"">
      <DTS:ObjectData><DTS:ConnectionManager DTS:ConnectionString=""Data Source=srv2;Initial Catalog=DW;Provider=SQLNCLI11.1;"" /></DTS:ObjectData>
    </DTS:ConnectionManager>
    <DTS:ConnectionManager DTS:refId=""Package.ConnectionManagers[file]"" DTS:CreationName=""FLATFILE"" DTS:DTSID=""{File}"" DTS:ObjectName=""file"">
      <DTS:ObjectData><DTS:ConnectionManager DTS:ConnectionString=""C:\data\in.csv"" /></DTS:ObjectData>
    </DTS:ConnectionManager>
  </DTS:ConnectionManagers>
  <DTS:Variables>
    <DTS:Variable DTS:CreationName="""" DTS:DTSID=""{{44444444-4444-4444-4444-444444444444}}"" DTS:Namespace=""User"" DTS:ObjectName=""SourceConnection"">
      <DTS:VariableValue DTS:DataType=""8"">Data Source=srv9;Initial Catalog=Staging;</DTS:VariableValue>
    </DTS:Variable>
  </DTS:Variables>
  <DTS:Executables>{executables}</DTS:Executables>
</DTS:Executable>";

        /// <summary>
        /// Data flow named Load whose refIds place it under Package\Seq, so it is wrapped by
        /// Sequence in the tests. Its OLE DB source reads [dbo].[Orders] through src, the OLE DB
        /// command has SQL but no connection, and the destination writes [dbo].[FactOrders] through
        /// dst. The pipeline connections name managers by refId, not by DTSID.
        /// </summary>
        private const string DataFlow = @"
    <DTS:Executable DTS:refId=""Package\Seq\Load"" DTS:CreationName=""Microsoft.Pipeline"" DTS:ExecutableType=""Microsoft.Pipeline"" DTS:ObjectName=""Load"" DTS:Description=""Data Flow Task"">
      <DTS:ObjectData>
        <pipeline version=""1"">
          <components>
            <component refId=""Package\Seq\Load\Source"" componentClassID=""Microsoft.OLEDBSource"" name=""Source"">
              <properties><property dataType=""System.String"" name=""OpenRowset"">[dbo].[Orders]</property></properties>
              <connections><connection refId=""Package\Seq\Load\Source.Connections[OleDbConnection]"" connectionManagerID=""Package.ConnectionManagers[src]"" connectionManagerRefId=""Package.ConnectionManagers[src]"" name=""OleDbConnection"" /></connections>
            </component>
            <component refId=""Package\Seq\Load\Command"" componentClassID=""Microsoft.OLEDBCommand"" name=""Command"">
              <properties><property dataType=""System.String"" name=""SqlCommand"">UPDATE dbo.Log SET n = n + 1</property></properties>
            </component>
            <component refId=""Package\Seq\Load\Destination"" componentClassID=""Microsoft.OLEDBDestination"" name=""Destination"">
              <properties><property dataType=""System.String"" name=""OpenRowset"">[dbo].[FactOrders]</property></properties>
              <connections><connection refId=""Package\Seq\Load\Destination.Connections[OleDbConnection]"" connectionManagerID=""Package.ConnectionManagers[dst]"" connectionManagerRefId=""Package.ConnectionManagers[dst]"" name=""OleDbConnection"" /></connections>
            </component>
          </components>
        </pipeline>
      </DTS:ObjectData>
    </DTS:Executable>";

        /// <summary>
        /// Execute SQL task on the dst manager, cited by DTSID. sourceType is spliced in as a raw
        /// extra attribute, such as SqlStatementSourceType="Variable", and is empty by default.
        /// </summary>
        private static string Sql(string sourceType = "") => $@"
    <DTS:Executable DTS:refId=""Package\Run SQL"" DTS:CreationName=""Microsoft.ExecuteSQLTask"" DTS:ExecutableType=""Microsoft.ExecuteSQLTask"" DTS:ObjectName=""Run SQL"">
      <DTS:ObjectData>
        <SQLTask:SqlTaskData SQLTask:Connection=""{Dst}"" SQLTask:SqlStatementSource=""TRUNCATE TABLE dbo.Stage"" {sourceType} xmlns:SQLTask=""www.microsoft.com/sqlserver/dts/tasks/sqltask"" />
      </DTS:ObjectData>
    </DTS:Executable>";

        /// <summary>
        /// Plain concatenation rather than interpolation carries the File and Dst ids into the
        /// attributes. The bulk insert reads from the flat file manager and writes [dbo].[Stage]
        /// through dst.
        /// </summary>
        private const string BulkInsert = @"
    <DTS:Executable DTS:refId=""Package\Bulk"" DTS:CreationName=""Microsoft.BulkInsertTask"" DTS:ExecutableType=""Microsoft.BulkInsertTask"" DTS:ObjectName=""Bulk"">
      <DTS:ObjectData>
        <BulkInsertTask:BulkInsertTaskData BulkInsertTask:SourceConnectionName=""" + File + @""" BulkInsertTask:DestinationConnectionName=""" + Dst + @""" BulkInsertTask:DestinationTableName=""[dbo].[Stage]"" xmlns:BulkInsertTask=""www.microsoft.com/sqlserver/dts/tasks/bulkinserttask"" />
      </DTS:ObjectData>
    </DTS:Executable>";

        /// <summary>
        /// Sequence container named Seq with an empty Variables element; inner becomes its child
        /// executables.
        /// </summary>
        private static string Sequence(string inner) => @"
    <DTS:Executable DTS:refId=""Package\Seq"" DTS:CreationName=""STOCK:SEQUENCE"" DTS:ExecutableType=""STOCK:SEQUENCE"" DTS:ObjectName=""Seq"" DTS:Description=""Sequence Container"">
      <DTS:Variables />
      <DTS:Executables>" + inner + @"</DTS:Executables>
    </DTS:Executable>";

        [Fact]
        public void LoadFromDtsx_GivesTasksContainersAndConnections()
        {
            // The package holds Seq with the data flow inside, then the Execute SQL and Bulk
            // Insert tasks at package level.
            var package = new Package();
            package.LoadFromDtsx(Dtsx("Nightly", Sequence(DataFlow) + Sql() + BulkInsert));

            Assert.Equal("Nightly", package.Name);
            var container = Assert.Single(package.Containers);
            Assert.Equal("Seq", container.Name);

            // Tasks inside containers come first, then the package's own tasks.
            Assert.Equal(new[] { "Load", "Run SQL", "Bulk" }, package.Tasks.Select(t => t.Name));
            // Load sits inside Seq, so its display name puts the bracketed container name before
            // its own.
            var load = package.Tasks[0];
            Assert.Same(container, load.ParentContainer);
            Assert.Equal("[Seq].[Load]", load.GetDisplayName());
            // A data flow's Command is built from its components' SQL. The only SqlCommand here is
            // the UPDATE, and the expected value ends with two line breaks after it.
            Assert.Equal("UPDATE dbo.Log SET n = n + 1" + Environment.NewLine + Environment.NewLine, load.Command);
            // Each connection prints as Data Source, Initial Catalog and table joined by dots. For
            // example, srv1 and Sales come from the src connection string and [dbo].[Orders] from
            // the source's OpenRowset.
            Assert.Equal(new[] { "srv1.Sales.[dbo].[Orders]", "srv2.DW.[dbo].[FactOrders]" }, load.Connections.Select(c => c.ToString()));
            // The source reads, so it is IN; the destination writes, so it is OUT; both come in
            // component order.
            Assert.Equal(new[] { "IN", "OUT" }, load.Connections.Select(c => c.GetDirectionString()));

            Assert.Equal("TRUNCATE TABLE dbo.Stage", package.Tasks[1].Command);

            // The flat file source of the bulk insert is no database connection and is left out.
            var bulk = Assert.Single(package.Tasks[2].Connections);
            // Only the dst side remains, typed DESTINATION and printed with the task's
            // DestinationTableName.
            Assert.Equal(ConnectionTypeEnum.DESTINATION, bulk.ConnectionType);
            Assert.Equal("srv2.DW.[dbo].[Stage]", bulk.ToString());
        }

        [Fact]
        public void LoadFromDeploymentFile_ReadsEveryDtsxOfTheIspac()
        {
            // A unique temp name keeps separate runs apart, and the finally block removes the file
            // whether or not the asserts pass.
            string ispac = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ispac");
            try
            {
                // The archive is disposed before loading, which writes out the zip's central
                // directory so the .ispac can be read.
                using (var zip = ZipFile.Open(ispac, ZipArchiveMode.Create))
                {
                    // The manifest entry is not a .dtsx file, and the two expected package names
                    // show that it yields no package.
                    foreach (var (entry, text) in new[] { ("First.dtsx", Dtsx("First", Sql())), ("Second.dtsx", Dtsx("Second", BulkInsert)), ("@Project.manifest", "<Project />") })
                    {
                        using (var writer = new StreamWriter(zip.CreateEntry(entry).Open()))
                        {
                            writer.Write(text);
                        }
                    }
                }

                var project = new Project();
                project.LoadFromDeploymentFile(ispac);

                // Packages come out in the order their entries were written, each named from its
                // ObjectName.
                Assert.Equal(new[] { "First", "Second" }, project.Packages.Select(p => p.Name));
                Assert.Equal("Run SQL", project.Packages[0].Tasks.Single().Name);
            }
            finally
            {
                // Fully qualified because this class's File constant hides the System.IO.File type
                // here.
                System.IO.File.Delete(ispac);
            }
        }

        [Fact]
        public void ConnectionStringExpression_TakesThePackageVariable()
        {
            var package = new Package();
            package.LoadFromDtsx(Dtsx("P", Sequence(DataFlow),
                @"<DTS:PropertyExpression DTS:Name=""ConnectionString"">@[User::SourceConnection]</DTS:PropertyExpression>"));

            // @[User::SourceConnection] names the package variable, so the src manager takes the
            // variable's srv9/Staging string in place of its stored srv1/Sales one.
            Assert.Equal("srv9.Staging.[dbo].[Orders]", package.Tasks.Single().Connections[0].ToString());

            // An expression that names no variable leaves the stored connection string in force.
            package.LoadFromDtsx(Dtsx("P", Sequence(DataFlow),
                @"<DTS:PropertyExpression DTS:Name=""ConnectionString"">@[User::Missing] + "";""</DTS:PropertyExpression>"));
            // Single succeeding after a second load into the same Package shows that LoadFromDtsx
            // replaces the earlier tasks rather than adding to them.
            Assert.Equal("srv1.Sales.[dbo].[Orders]", package.Tasks.Single().Connections[0].ToString());
        }

        [Fact]
        public void SqlStatementFromVariable_LeavesCommandEmpty()
        {
            var package = new Package();
            package.LoadFromDtsx(Dtsx("P", Sql(@"SQLTask:SqlStatementSourceType=""Variable""")));

            // When the statement comes from a variable, Command is the empty string, not null and
            // not the SqlStatementSource text.
            Assert.Equal(string.Empty, package.Tasks.Single().Command);
        }

        [Fact]
        public void NestedContainers_AndTaskNameFromPropertyElement()
        {
            // A loop inside a sequence; the task inside carries its name as a DTS:Property element.
            string loop = @"
    <DTS:Executable DTS:refId=""Package\Seq\Loop"" DTS:CreationName=""STOCK:FOREACHLOOP"" DTS:ExecutableType=""STOCK:FOREACHLOOP"" DTS:ObjectName=""Each file"">
      <DTS:Executables>
        <DTS:Executable DTS:refId=""Package\Seq\Loop\Script"" DTS:ExecutableType=""Microsoft.ScriptTask"">
          <DTS:Property DTS:Name=""ObjectName"">Script</DTS:Property>
          <DTS:ObjectData />
        </DTS:Executable>
      </DTS:Executables>
    </DTS:Executable>";
            var package = new Package();
            package.LoadFromDtsx(Dtsx("P", Sequence(loop)));

            // Only the top-level container is in Containers; the loop is reached through
            // ChildContainers.
            var outer = Assert.Single(package.Containers);
            var inner = Assert.Single(outer.ChildContainers);
            Assert.Equal("Each file", inner.Name);
            Assert.Same(outer, inner.ParentContainer);
            // The script belongs only to the innermost container, so the sequence has no tasks of
            // its own, yet package.Tasks still lists the script.
            Assert.Empty(outer.Tasks);
            var task = Assert.Single(package.Tasks);
            // The display name chains every enclosing container from the outermost inward, each in
            // brackets.
            Assert.Equal("[Seq].[Each file].[Script]", task.GetDisplayName());
            // Empty ObjectData gives no connections.
            Assert.Empty(task.Connections);
        }
    }
}
