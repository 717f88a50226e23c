/*
 * Identifies a term, with an optional parent term and database.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class Term {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public int? DatabaseId { get; set; }
    }
}
