/*
 * Registers the shared dashboard dataset type unchanged, with no added interfaces.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DashboardDatasetObjectTypeSupport : DashboardDatasetObjectTypeSupportShared
{
}
