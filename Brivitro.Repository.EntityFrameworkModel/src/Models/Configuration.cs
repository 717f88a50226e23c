/*
 * One key/value configuration entry with its change time; Value is always a string, so typed
 * settings must be parsed by whoever reads them.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Configuration
    {
        public int ConfigurationId { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool IsDefault { get; set; }
    }
}
