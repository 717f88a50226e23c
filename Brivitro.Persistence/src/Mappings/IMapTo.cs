using AutoMapper;

namespace Brivitro.Persistence.Mappings;

/// <summary>
/// A model that declares its own AutoMapper map from the entity <typeparamref name="TSource"/>.
/// <see cref="MapToProfile"/> finds the implementations in this assembly and lets each add its map.
/// </summary>
public interface IMapTo<TSource>
{
    void MapFrom(Profile profile);
}
