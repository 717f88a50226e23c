using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.EmailMessageBuilders;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

/// <summary>
/// Implemented by FollowingEditSubcommentActionEmailSenderService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IFollowingEditSubcommentActionEmailSenderService : IEmailNotificationService
{
}
