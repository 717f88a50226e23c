/*
 * Sieve query model extended with a RoleAction taken from the query string, defaulting to
 * DocumentationView.
 */
using Brivitro.Persistence.Common.Enums;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Persistence.Common.Models
{
    public class CustomSieveModel : SieveModel
    {
        [FromQuery]
        public RoleActionType.RoleAction RoleAction { get; init; } = RoleActionType.RoleAction.DocumentationView;
    }
}
