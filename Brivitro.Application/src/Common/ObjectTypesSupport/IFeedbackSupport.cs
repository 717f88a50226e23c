/*
 * Adds the list of database classes to the shared feedback-support contract.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System.Collections.Generic;

namespace Brivitro.Application.Common.ObjectTypesSupport;
public interface IFeedbackSupport : IFeedbackSupportShared
{
    List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses { get; }
}
