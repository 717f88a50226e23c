/*
 * One database update record keyed by a Guid; Stable is nullable, so a row can be neither stable
 * nor unstable, and ErrorMessage holds any failure text.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DatabaseUpdateLog
    {
        public Guid Id { get; set; }
        public string ErrorMessage { get; set; }
        public bool? Stable { get; set; }
    }
}
