/*
 * Entity tying a keyword and a keyword type to one object, given by its id and object type within
 * a database.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ObjectKeywords
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string Keyword { get; set; }
        public int DatabaseId { get; set; }
        public string Type { get; set; }
    }
}
