/*
 * Extends the base menu object with a database class enum, a type string and an IdWithType string.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IDocumentationMenuObject : IBaseMenuObject
    {
        /// <summary>
        /// Redeclares the inherited Id and Title. A single public property of each name on an
        /// implementing class satisfies both declarations.
        /// </summary>
        int Id { get; }
        string Title { get; set; }
        SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; }
        string Type { get; }
        string IdWithType { get; }
    }
}
