// Schema step of the SQL Server stand-in (stubs/SqlServer): creates the repository schema from the EF Core model
// on PostgreSQL, through the stand-in's UseSqlServer, then its views (RepositoryViews).
// Usage: SchemaStep "<SQL Server style connection string>" "<views folder>".
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

if (args.Length != 2 || string.IsNullOrWhiteSpace(args[0]) || !Directory.Exists(args[1]))
{
    Console.Error.WriteLine("usage: SchemaStep \"<connection string>\" \"<views folder>\"");
    return 2;
}

DbContextOptions options = new DbContextOptionsBuilder<RepositoryDbContext>().UseSqlServer(args[0]).Options;
using var context = new RepositoryDbContext(options);
// The schema is made anew when the model or the views have changed since it was made (their hash is kept as the
// schema's comment).
string hash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(
    System.Text.Encoding.UTF8.GetBytes(context.Database.GenerateCreateScript() + RepositoryViews.Text(args[1]))));
var connection = context.Database.GetDbConnection();
connection.Open();
using (var command = connection.CreateCommand())
{
    command.CommandText = "SELECT obj_description('dbo'::regnamespace, 'pg_namespace')";
    if (command.ExecuteScalar() as string != hash)
    {
        command.CommandText = "DO $$ DECLARE t text; BEGIN FOR t IN SELECT viewname FROM pg_views WHERE schemaname = 'dbo' LOOP "
            + "EXECUTE format('DROP VIEW IF EXISTS dbo.%I CASCADE', t); END LOOP; "
            + "FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'dbo' LOOP "
            + "EXECUTE format('DROP TABLE IF EXISTS dbo.%I CASCADE', t); END LOOP; END $$";
        command.ExecuteNonQuery();
    }
}
bool created = context.Database.EnsureCreated();
RepositoryViews.Apply(connection, args[1]);
using (var command = connection.CreateCommand())
{
    command.CommandText = $"COMMENT ON SCHEMA dbo IS '{hash}'";
    command.ExecuteNonQuery();
}
Console.Error.WriteLine(created
    ? $"[schema step] repository tables created ({context.Model.GetEntityTypes().Count(e => e.GetTableName() != null)} tables)"
    : "[schema step] repository tables already there");
Console.Error.WriteLine($"[schema step] repository views made ({RepositoryViews.Files(args[1]).Count} files)");
return 0;
