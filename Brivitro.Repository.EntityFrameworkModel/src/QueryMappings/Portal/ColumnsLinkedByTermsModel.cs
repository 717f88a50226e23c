/*
 * Pairs one GlossaryTerms entity with one Columns entity from the Entity Framework model
 * namespace.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class ColumnsLinkedByTermsModel
    {
        public GlossaryTerms Term { get; set; }
        public Columns Column { get; set; }
    }
}
