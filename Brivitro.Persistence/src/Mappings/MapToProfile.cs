using System.Reflection;
using AutoMapper;

namespace Brivitro.Persistence.Mappings;

/// <summary>
/// Collects the maps that the models implementing <see cref="IMapTo{TSource}"/> declare themselves; it is picked up
/// with the other profiles of this assembly.
/// </summary>
public class MapToProfile : Profile
{
    public MapToProfile()
    {
        var modelTypes = typeof(MapToProfile).Assembly.GetExportedTypes()
            .Where(type => type is { IsClass: true, IsAbstract: false }
                           && type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMapTo<>)));

        foreach (Type modelType in modelTypes)
        {
            object model = Activator.CreateInstance(modelType);
            MethodInfo mapFrom = modelType.GetMethod(nameof(IMapTo<object>.MapFrom), new[] { typeof(Profile) });
            mapFrom!.Invoke(model, new object[] { this });
        }
    }
}
