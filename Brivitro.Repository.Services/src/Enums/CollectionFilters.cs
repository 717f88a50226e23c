/*
 * Collection filter keys; Text is currently the only member.
 */
namespace Brivitro.Repository.Services.Enums;

public enum CollectionFilters
{
    Text
}
