/*
 * Rejects name updates for objects whose Source equals "DBMS", throwing NotSupportedException that
 * names the object class, id and source; any other source passes.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Services.V2;

public class SourceValidationService
{
    public void ValidateSource(ISourceName nameObject, int id, string objectClass)
    {
        if (nameObject.Source.Equals("DBMS"))
        {
            throw new NotSupportedException($"Name can not be updated for {objectClass} ({id}, {nameObject.Source}).");
        }
    }
}
