/*
 * Personal details stored for one licence row, keyed by LicenseId, with License as the navigation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UserDetails
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// Consent is nullable, so null is a third value beside true and false.
        /// </summary>
        public bool? Consent { get; set; }
        public string Role { get; set; }
        public int LicenseId { get; set; }
        public Licenses License { get; set; }
    }
}
