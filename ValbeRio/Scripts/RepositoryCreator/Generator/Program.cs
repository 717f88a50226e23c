// Writes the Repository Creator's create_repository.sql: the repository schema from the EF Core model (RepositoryDbContext)
// in SQL Server's dialect (EF Core's SQL Server provider, GenerateCreateScript: batches separated by GO lines, which the
// Creator's SplitScript cuts on), then the database roles that the Creator and the Administrator Console grant (users,
// admins), the repository's version row (the program's version; the Creator compares it for upgrades) and its Admin role
// with every role action (the first sign-in to the web is given every role there is).
// Usage: Brivitro.RepositoryCreator.Scripts [output path] [version] [update]
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

string output = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "create_repository.sql");
int version = args.Length > 1 ? int.Parse(args[1]) : 10;
int update = args.Length > 2 ? int.Parse(args[2]) : 3;

DbContextOptions options = new DbContextOptionsBuilder<RepositoryDbContext>()
    .UseSqlServer("Server=localhost;Database=brivitro;Integrated Security=true")
    .Options;
using var context = new RepositoryDbContext(options);
string schema = context.Database.GenerateCreateScript();

using (var writer = new StreamWriter(output, false, new System.Text.UTF8Encoding(false)))
{
    writer.NewLine = "\r\n";
    writer.WriteLine("-- Brivitro repository: generated from the EF Core model (Brivitro.Repository.EntityFrameworkModel) by");
    writer.WriteLine("-- ValbeRio/Brivitro.RepositoryCreator.Scripts; do not edit by hand.");
    foreach (string line in schema.Replace("\r\n", "\n").Split('\n'))
    {
        writer.WriteLine(line.TrimEnd());
    }
    writer.WriteLine("CREATE ROLE [users];");
    writer.WriteLine("GO");
    writer.WriteLine("CREATE ROLE [admins];");
    writer.WriteLine("GO");
    writer.WriteLine("GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON SCHEMA::[dbo] TO [users];");
    writer.WriteLine("GO");
    writer.WriteLine("GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON SCHEMA::[dbo] TO [admins];");
    writer.WriteLine("GO");
    writer.WriteLine($"INSERT INTO [version] ([version], [update], [release], [stable]) VALUES ({version}, N'{update}', N'0', N'1');");
    writer.WriteLine("GO");
    writer.WriteLine("INSERT INTO [roles] ([name], [default]) VALUES (N'Admin', 0);");
    writer.WriteLine("GO");
    writer.WriteLine("INSERT INTO [role_actions] ([role_id], [action_code]) SELECT [role_id], [action_code] FROM [roles] CROSS JOIN (VALUES "
        + string.Join(", ", Enum.GetValues<RoleActionType.RoleAction>().Select(action => $"(N'{RoleActionType.TypeToString(action)}')"))
        + ") AS [actions] ([action_code]) WHERE [name] = N'Admin';");
    writer.WriteLine("GO");
}
Console.Error.WriteLine($"[create script] {output}: {context.Model.GetEntityTypes().Count(e => e.GetTableName() != null)} tables");
return 0;
