/*
 * Pairs a numeric object id with its object type string; both remain settable after construction.
 */
namespace Brivitro.Repository.Services.MappingModels;

public class IdTypeModel
{
    public IdTypeModel(int id, string objectType)
    {
        Id = id;
        ObjectType = objectType;
    }

    public int Id { get; set; }
    public string ObjectType { get; set; }

}
