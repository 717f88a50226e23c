/*
 * Builds UserDTO instances, either from loose login, id and name values or from a Licenses entity
 * with joined metadata. Each Build call creates a new DTO and stores it in the result field,
 * replacing the previous one.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Users.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinMethods;

namespace Brivitro.Repository.Services.Features.Users.Builders;
public class UserDTOBuilder
{
    private UserDTO result;
    private readonly MetadataJoinMethod metadataJoin;

    public UserDTOBuilder()
    {
        metadataJoin = new MetadataJoinMethod();
    }

    /// <summary>
    /// A null userId becomes -1. Fields not passed here stay null.
    /// </summary>
    public UserDTO Build(string login, int? userId, string name)
    {
        this.result = new UserDTO
        {
            Login = login,
            Id = userId ?? -1,
            Name = name,
        };
        return this.result;
    }

    public UserDTO Build(Licenses user)
    {
        this.result = new UserDTO
        {
            Login = user.Login,
            Id = user.LicenseId,
            Name =  user.Name,
            DisplayName = user.Name ?? user.Email ?? user.Login,
            Email = user.Email,
            Avatar = user.Avatar,
            Source = user.Source,
            ExternalId = user.ExternalId,
            Metadata = this.metadataJoin.JoinMetadata(user, ObjectsJoins.Metadata)
        };
        return this.result;
    }
}
