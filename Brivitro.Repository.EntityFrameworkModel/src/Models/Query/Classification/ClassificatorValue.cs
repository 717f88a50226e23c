/*
 * Pairs a classification value with a count; the two-argument constructor sets both, the empty one
 * leaves Value null and Count 0.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    public class ClassificatorValue
    {
        public ClassificatorValue() { }
        public ClassificatorValue(string value, int count) { Value = value; Count = count; }
        public int Count { get; set; }
        public string Value { get; set; }
    }
}
