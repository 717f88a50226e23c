/*
 * A date dimension row: DateId keys one calendar Date, with MonthLabel as display text for its
 * month.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DwhDates
    {
        public string MonthLabel { get; set; }
        public DateTime Date { get; set; }
        public int DateId { get; set; }
    }
}
