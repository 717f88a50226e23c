/*
 * Declares insert, update and delete for user personal settings. Insert and update each come as a
 * plain form and a WithFilter form, and both forms take the same UserPersonalSettings object.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.PersonalSettings
{
	public interface IPersonalSettingsCommands
    {
        void InsertUserPersonalSettingsWithFilter(UserPersonalSettings settings, DbTransaction transaction = null);
        void InsertUserPersonalSettings(UserPersonalSettings settings, DbTransaction transaction = null);
        void UpdateUserPersonalSettingsWithFilter(UserPersonalSettings settings, DbTransaction transaction = null);
        void UpdateUserPersonalSettings(UserPersonalSettings settings, DbTransaction transaction = null);
        /// <summary>
        /// Deletion is keyed by documentation id, not by a settings object.
        /// </summary>
        void DeletePersonalSettings(int documentationId, DbTransaction transaction = null);
    }
}
