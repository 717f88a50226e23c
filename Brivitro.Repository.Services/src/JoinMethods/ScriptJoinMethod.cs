/*
 * Exposes a scripted object's Definition as a ScriptDTO when the join flags, converted to
 * ObjectsJoins, include Script.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.Tools;
using System;

namespace Brivitro.Repository.Services.JoinMethods;

public class ScriptJoinMethod
{
    /// <summary>
    /// The join defaults to null and goes straight to Convert, so EnumTools decides how null is
    /// handled.
    /// </summary>
    public ScriptDTO JoinScript<T>(
        IScript data,
        T[] join = null)
        where T : struct, Enum
    {
        // The script definition is returned only when the Script join is requested.
        if (EnumTools.Convert<T, ObjectsJoins>(join).HasAnyItem(ObjectsJoins.Script))
        {
            return new ScriptDTO(data.Definition);
        }

        return null;
    }
}
