/*
 * Holds the maximum lengths for badge comments, descriptions and titles.
 */
namespace Brivitro.Application.Features.Badges;

public class BadgeConsts
{
    public const int BADGE_COMMENT_MAX_LENGTH = 200;
    public const int BADGE_DESCRIPTION_MAX_LENGTH = 200;
    public const int BADGE_TITLE_MAX_LENGTH = 50;
}
