/*
 * Stamps PUBLIC_API as the product on every change-history record it builds; everything else comes
 * from the inherited builder.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Tools;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    public class PublicAPIHistoryChangesService : HistoryChangesService
    {
        public override string ProductName => "PUBLIC_API";
    }
}
