/*
 * Adds only the feedback interface to the shared glossary type support, with no members.
 */
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class GlossaryObjectTypeSupport: GlossaryObjectTypeSupportShared, IFeedbackSupport
    {
    }
}
