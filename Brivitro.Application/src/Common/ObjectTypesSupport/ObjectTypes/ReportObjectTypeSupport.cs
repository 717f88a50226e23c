/*
 * Adds the feedback and dynamic tree node interfaces to the shared report type support, with tree
 * ordinal 401 and a fixed folder literal.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ReportObjectTypeSupport : ReportObjectTypeSupportShared, IFeedbackSupport, IDynamicTreeNodeSupport
    {
        public string FolderIdentifier => "RF";
        public int TreeOridnalPosition => 401;

        /// <summary>
        /// Unlike the sibling types, the single entry here is Reporting rather than Data
        /// Dictionary.
        /// </summary>
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.Reporting
        };
    }
}
#nullable disable
