using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "It's inconvenient, don't need to care", Scope = "namespaceanddescendants", Target = "Brivitro.Data.Sql.Base.Commands.Manipulation")]
[assembly: SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>", Scope = "namespaceanddescendants", Target = "Brivitro.Data.Sql.Base.Commands.Manipulation")]
