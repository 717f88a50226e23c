// Schema step of the SQL Server stand-in (stubs/SqlServer): creates the repository schema from the EF Core model
// on PostgreSQL, through the stand-in's UseSqlServer. Usage: SchemaStep "<SQL Server style connection string>".
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

if (args.Length != 1 || string.IsNullOrWhiteSpace(args[0]))
{
    Console.Error.WriteLine("usage: SchemaStep \"<connection string>\"");
    return 2;
}

DbContextOptions options = new DbContextOptionsBuilder<RepositoryDbContext>().UseSqlServer(args[0]).Options;
using var context = new RepositoryDbContext(options);
// The schema is made anew when the model has changed since it was made (its hash is kept as the schema's comment).
string hash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(
    System.Text.Encoding.UTF8.GetBytes(context.Database.GenerateCreateScript())));
var connection = context.Database.GetDbConnection();
connection.Open();
using (var command = connection.CreateCommand())
{
    command.CommandText = "SELECT obj_description('dbo'::regnamespace, 'pg_namespace')";
    if (command.ExecuteScalar() as string != hash)
    {
        command.CommandText = "DO $$ DECLARE t text; BEGIN FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'dbo' LOOP "
            + "EXECUTE format('DROP TABLE IF EXISTS dbo.%I CASCADE', t); END LOOP; END $$";
        command.ExecuteNonQuery();
    }
}
bool created = context.Database.EnsureCreated();
using (var command = connection.CreateCommand())
{
    command.CommandText = $"COMMENT ON SCHEMA dbo IS '{hash}'";
    command.ExecuteNonQuery();
}
Console.Error.WriteLine(created
    ? $"[schema step] repository tables created ({context.Model.GetEntityTypes().Count(e => e.GetTableName() != null)} tables)"
    : "[schema step] repository tables already there");
return 0;
