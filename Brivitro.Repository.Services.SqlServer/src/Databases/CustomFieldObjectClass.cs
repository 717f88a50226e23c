namespace Brivitro.Repository.Services.SqlServer.Features.Databases;

/// <summary>
/// The kinds of object a custom field definition is read for here (the callers name Database).
/// </summary>
public enum CustomFieldObjectClass
{
    Database
}
