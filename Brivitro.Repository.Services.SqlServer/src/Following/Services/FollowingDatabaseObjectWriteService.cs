/*
 * Each update method hands its arguments unchanged to the wrapped write service, awaits it, and
 * only then records the follow with the same id and class string, returning the write's result as
 * it came. If the write throws, Follow is never reached and no follower row is saved. Follow turns
 * the class string into a following type and calls SaveFollower, which stages the row and saves it
 * straight away. The column and constraint subclasses only pass a narrower attach service into
 * this constructor.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Writes an object's custom field, description, AI description or title through the object write
/// service, and then makes the editing user a follower of the object, so that they hear of later
/// changes to what they documented. An object class with no following type is written but not
/// followed.
/// </summary>
public class FollowingDatabaseObjectWriteService : IFollowingDatabaseObjectWriteService
{
    private readonly IDatabaseObjectWriteService writeService;
    /// <summary>
    /// The column and constraint subclasses pass their own attach service here, so the follow step
    /// runs whichever attach logic the subclass supplied.
    /// </summary>
    private readonly IFollowingAttachService followingAttachService;

    public FollowingDatabaseObjectWriteService(IDatabaseObjectWriteService writeService, IFollowingAttachService followingAttachService)
    {
        this.writeService = writeService;
        this.followingAttachService = followingAttachService;
    }

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value, CustomFieldsData objectToUpdate, string objectClass)
    {
        var result = await writeService.UpdateCustomField(id, fieldName, value, objectToUpdate, objectClass);
        // The follow comes after the awaited write, so a failed write leaves the user's following
        // unchanged.
        await Follow(id, objectClass);
        return result;
    }

    public async Task<string> UpdateDescription(int id, string description, IBaseDescription objectToUpdate, string objectClass)
    {
        var result = await writeService.UpdateDescription(id, description, objectToUpdate, objectClass);
        await Follow(id, objectClass);
        return result;
    }

    public async Task<string> UpdateTitle(int id, string title, ITitle objectToUpdate, string objectClass)
    {
        var result = await writeService.UpdateTitle(id, title, objectToUpdate, objectClass);
        await Follow(id, objectClass);
        return result;
    }

    public async Task<string> UpdateAiDescription(int id, string description, IBaseAiProperties objectToUpdate,
        GeneratedByAIEngineDTO generatedByAIEngine, string objectClass)
    {
        var result = await writeService.UpdateAiDescription(id, description, objectToUpdate, generatedByAIEngine, objectClass);
        await Follow(id, objectClass);
        return result;
    }

    private Task Follow(int id, string objectClass)
    {
        // A class string that maps to Unknown is written by the steps above but never followed,
        // and nothing is saved here.
        var followingType = FollowingObjectTypeEnum.StringToType(objectClass);
        // SaveFollower goes through AddFollower, which skips a user, id and type already followed,
        // so repeated edits by one user keep a single row.
        return followingType == FollowingObjectTypeEnum.FollowingObjectType.Unknown
            ? Task.CompletedTask
            : followingAttachService.SaveFollower(followingType, id);
    }
}
