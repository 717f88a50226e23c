/*
 * Declares a holder of SqlParameter values keyed by field name. Values are added per field, and
 * the names for a field or all parameters can be read back afterwards.
 */
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services.Features.Search.Interfaces;

public interface ISearchParameterService
{
    IEnumerable<string> GetNames(string fieldName);
    IEnumerable<SqlParameter> GetParameters();
    void AddParameter(string fieldName, string value);
}
