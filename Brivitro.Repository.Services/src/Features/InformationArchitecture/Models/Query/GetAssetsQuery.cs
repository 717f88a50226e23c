/*
 * Turns a get-assets request and a container id into a validated query. The domain type and object
 * type are parsed from strings, and the request itself doubles as the Sieve paging and filtering
 * model. A missing subtype is rejected for terms.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Requests;
using Brivitro.Shared.Enums;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;

public class GetAssetsQuery
{
    public GetAssetsQuery(int id, GetAssetsRequest getAssetsRequest)
    {
        // The domain type is parsed from the DomainType route value.
        DomainType = CommonModels.Models.Features.Domains.DomainType.StringToType(getAssetsRequest.DomainType);
        ContainerId = id;
        IncludeNestedAreas = getAssetsRequest.IncludeNestedAreas;
        // GetAssetsRequest derives from SieveModel, so the request itself is kept as the Sieve
        // model.
        SieveModel = getAssetsRequest;
        // Must run before SetObjectSubType, which reads ObjectType to decide whether a subtype is
        // required.
        SetObjectType(getAssetsRequest.ObjectType);
        SetObjectSubType(getAssetsRequest.ObjectSubtype);
    }

    public DomainType.DomainTypeEnum DomainType { get; private set; }
    public int ContainerId { get; private set; }
    public bool IncludeNestedAreas { get; private set; }
    public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }
    public string SubType { get; private set; }
    public SieveModel SieveModel { get; private set; }

    private void SetObjectType(string objectClass)
    {
        var objectType = SharedObjectTypeEnum.StringToType(objectClass);
        if (objectType == null)
        {
            throw new ValidationException("Not supported objectclass: " + objectClass);
        }

        ObjectType = objectType.Value;
    }

    private void SetObjectSubType(string objectSubClass)
    {
        // For example, a Term with a null or empty subtype throws, while any other type stores the
        // subtype as given, even null.
        if (ObjectType == SharedObjectTypeEnum.ObjectType.Term && string.IsNullOrEmpty(objectSubClass))
        {
            throw new ValidationException("Term subclass is required");
        }

        SubType = objectSubClass;
    }
}
