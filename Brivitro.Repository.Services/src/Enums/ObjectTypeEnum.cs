/*
 * Maps a tree node class string to the shared object type. Matching ignores case via ToUpper; null
 * and unknown strings both yield null.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Repository.Services.Enums;

public class ObjectTypeEnum
{
    public static SharedObjectTypeEnum.ObjectType? DataDictionaryTreeTypeToClass(string objectClass)
    {
        return objectClass?.ToUpper() switch
        {
            "DATABASE" => SharedObjectTypeEnum.ObjectType.Database,
            "FOLDER" => SharedObjectTypeEnum.ObjectType.Folder_Database,
            _ => null,
        };
    }
}
