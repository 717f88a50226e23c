/*
 * Shapes an object with its child columns for AI description work, each carrying id, name, title
 * and current description.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.AI.DTO;
public class ObjectDescriptionsDTO
{
    public List<ChildColumnDTO> Columns { get; set; }
    public string Description { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public int Id { get; set; }
}
public class ChildColumnDTO
{
    public string Description { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public int Id { get; set; }
}
