/*
 * Sort orders: Default, plus two descending keys, creation date and comment count.
 */
namespace Brivitro.Repository.Services.Enums;

public enum OrderByEnum
{
    Default,
    CreationDateDesc,
    CommentsCountDesc
}
