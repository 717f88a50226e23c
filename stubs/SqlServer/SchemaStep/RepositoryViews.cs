// Part of the schema step of the SQL Server stand-in (stubs/SqlServer): the repository's views and whatever
// else the schema needs beyond the EF model's tables, kept as .sql files (stubs/SqlServer/views) that run in
// name order after the tables are made. Each file is CREATE OR REPLACE, so running them again is harmless.
using System.Data.Common;

public static class RepositoryViews
{
    public static IReadOnlyList<string> Files(string folder)
        => Directory.GetFiles(folder, "*.sql").OrderBy(Path.GetFileName, StringComparer.Ordinal).ToList();

    /// <summary>The files' names and text, for the hash that tells whether the schema must be made anew.</summary>
    public static string Text(string folder)
        => string.Concat(Files(folder).Select(file => Path.GetFileName(file) + "\n" + File.ReadAllText(file) + "\n"));

    public static void Apply(DbConnection connection, string folder)
    {
        foreach (string file in Files(folder))
        {
            using DbCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(file);
            command.ExecuteNonQuery();
        }
    }
}
