using System.Linq.Expressions;
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Profiles;

public static class ProfileExtensions
{
    /// <summary>
    /// Leaves the four audit fields of any IMetadata destination unmapped, so a mapping onto an
    /// existing record keeps its stored creation and modification values.
    /// </summary>
    public static IMappingExpression<TSource, TDestination> IgnoreMetaData<TSource, TDestination>(
        this IMappingExpression<TSource, TDestination> expression) 
        where TDestination : IMetadata
    {
        return expression
            .ForMember(dest => ((IMetadata)dest).CreationDate, opt => opt.Ignore())
            .ForMember(dest => ((IMetadata)dest).LastModificationDate, opt => opt.Ignore())
            .ForMember(dest => ((IMetadata)dest).CreatedBy, opt => opt.Ignore())
            .ForMember(dest => ((IMetadata)dest).ModifiedBy, opt => opt.Ignore());
    }
}
