/*
 * Declares one query that returns personal settings objects for a license id and a database id,
 * with an optional DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.PersonalSettings;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.PersonalSettings
{
    public interface IPersonalSettingsCommands
    {
        List<PersonalSettingsObject> GetPersonalSettings(int licenseId, int databaseId, DbTransaction transaction = null);
    }
}
