/*
 * Mutable summary of the database holding a classified data item: id, title, DBMS and class.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassifiedDataDatabaseDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public ValueNameDTO Dbms { get; set; }
        public ValueNameDTO Class { get; set; }
    }
}
