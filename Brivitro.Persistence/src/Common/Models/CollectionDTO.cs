/*
 * Wraps a sequence of objects together with the custom field definitions that describe them, plus
 * an optional total count for paging. The constructors turn null input into empty arrays, so
 * neither sequence is ever null after construction.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Persistence.Common.Models
{
    public class CollectionDTO<T> where T : class
    {
        public CollectionDTO()
        {
            Objects = Array.Empty<T>();
            CustomFieldDefinitions = Array.Empty<CustomFieldDefinitionDTO>();
        }
        
        public CollectionDTO(IEnumerable<T> objects, IEnumerable<CustomFieldDefinitionDTO> definitions = null)
        {
            Objects = objects ?? Array.Empty<T>();
            // Definitions are kept only when there is at least one object. For example, no objects
            // and three definitions give an empty definitions list. Any() starts enumerating
            // Objects to check this.
            CustomFieldDefinitions = Objects.Any() ? (definitions ?? Array.Empty<CustomFieldDefinitionDTO>()) : Array.Empty<CustomFieldDefinitionDTO>();
        }

        public IEnumerable<CustomFieldDefinitionDTO> CustomFieldDefinitions { get; set; }
        public IEnumerable<T> Objects { get; set; }
        // The number of all matching objects when Objects holds one page of them.
        public int TotalElements { get; set; }
    }
}
