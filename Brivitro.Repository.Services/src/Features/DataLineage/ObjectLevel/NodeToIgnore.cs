/*
 * Holds an integer Id paired with an ObjectClass string, both freely settable.
 */
using System;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel
{
    public class NodeToIgnore
    {
        public Int32 Id { get; set; }

        public string ObjectClass { get; set; }
    }
}
