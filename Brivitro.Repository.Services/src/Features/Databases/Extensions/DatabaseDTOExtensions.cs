/*
 * Adds an extension that maps a Databases entity to a DatabaseDTO by delegating to
 * DatabaseDTOBuilder.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.JoinDefinitions;

namespace Brivitro.Repository.Services.Features.Databases.Extensions
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public static class DatabaseDTOExtensions
    {
        public static DatabaseDTO SelectDatabaseDTO(this Brivitro.Repository.EntityFrameworkModel.Models.Databases source,
            IEnumerable<CustomFields> customFieldsDefinitions, bool joinCFDefinitions, DatabasesJoinsEnum.DatabasesJoins[] join = null, bool hasSourceConnectionViewPermission = false)
        {
            // A new builder is created per call and receives every argument unchanged; join
            // defaults to null and the source connection view permission to false.
            var databaseBuilder = new DatabaseDTOBuilder();
            return databaseBuilder.BuildDatabase(source, customFieldsDefinitions, joinCFDefinitions, join, hasSourceConnectionViewPermission);
        }
    }
}
