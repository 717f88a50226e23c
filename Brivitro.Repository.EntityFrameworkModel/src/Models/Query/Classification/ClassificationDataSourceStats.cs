/*
 * Query result for one classification value and option within a data source, with the database's
 * title, id and type and the object class.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificationDataSourceStats
    {
        /// <summary>
        /// Leaves strings null and both counts 0.
        /// </summary>
        public ClassificationDataSourceStats() { }
        // One value/option group of a classification and the number of its distinct columns.
        public ClassificationDataSourceStats(string value, string option, int count) { Value = value; Option = option; ClassifiedCount = count; }
        public string Value { get; set; }
        public string Option { get; set; }
        /// <summary>
        /// TotalCount is set by neither constructor and stays 0 until assigned; the three-argument
        /// one fills only Value, Option and ClassifiedCount.
        /// </summary>
        public int TotalCount { get; set; }
        public int ClassifiedCount { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
        public string ObjectClass { get; set; }
        public string DatabaseType { get; set; }
    }
}
