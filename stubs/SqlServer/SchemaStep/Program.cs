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
bool created = context.Database.EnsureCreated();
Console.Error.WriteLine(created
    ? $"[schema step] repository tables created ({context.Model.GetEntityTypes().Count(e => e.GetTableName() != null)} tables)"
    : "[schema step] repository tables already there");
return 0;
