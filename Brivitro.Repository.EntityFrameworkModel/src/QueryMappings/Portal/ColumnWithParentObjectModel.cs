/*
 * Pairs a column with its owner; Parent returns ParentTable when it is set, else ParentReport, and
 * null when neither is set.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class ColumnWithParentObjectModel
    {
        public Columns Column { get; set; }
        public BaseAssetModel Parent => ParentTable ?? ParentReport;
        public BaseAssetModel ParentReport { get; set; }
        public BaseAssetModel ParentTable { get; set; }
    }
}
