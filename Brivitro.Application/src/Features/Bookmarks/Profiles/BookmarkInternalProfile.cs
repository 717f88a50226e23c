/*
 * Registers the AutoMapper map that the bookmark assets handler uses to turn detailed asset
 * responses into bookmark asset responses.
 */
using AutoMapper;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssets;

namespace Brivitro.Application.Features.Bookmarks.Profiles;

public sealed class BookmarkInternalProfile : Profile
{
    public BookmarkInternalProfile()
    {
        CreateMap<DetailedAssetResponse, GetBookmarkAssetResponse>();
    }
}
