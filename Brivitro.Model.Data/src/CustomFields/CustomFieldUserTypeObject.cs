using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a user type object for custom fields that store user information.
    /// </summary>
    public class CustomFieldUserTypeObject : IInitializable, IComparable<CustomFieldUserTypeObject>
    {
        /// <summary>
        /// Gets the unique identifier of the user.
        /// </summary>
        public string Id { get; private set; }
        
        /// <summary>
        /// Gets or sets the display name of the user.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the login username of the user.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Gets the display name combining name and login.
        /// </summary>
        public string DisplayName => this.ToString();

        /// <summary>
        /// This single instance is shared. Name and Login are publicly settable, so a change to
        /// Empty is seen by every caller. Login is null and Name is empty, so ToString returns "".
        /// </summary>
        static readonly CustomFieldUserTypeObject empty = new CustomFieldUserTypeObject() { Id = "", Name = "" };
        
        /// <summary>
        /// Gets an empty user type object instance.
        /// </summary>
        public static CustomFieldUserTypeObject Empty => empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldUserTypeObject"/> class.
        /// </summary>
        public CustomFieldUserTypeObject()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldUserTypeObject"/> class from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the user type data.</param>
        public CustomFieldUserTypeObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Initializes the user type object properties from a database data reader.
        /// </summary>
        /// <param name="data">The database data reader containing the user type data.</param>
        public void Initialize(DbDataReader data)
        {
            // Id has a private setter, so this method and initializers inside the class are the
            // only places that set it.
            Id = data.Field<string>("id");
            Name = data.Field<string>("name");
            Login = data.Field<string>("login");
        }

        /// <summary>
        /// Returns a string representation of the user, combining name and login.
        /// </summary>
        /// <returns>A string in the format "Name (Login)" or just Login if name is empty.</returns>
        public override string ToString()
        {
            // For Name "Ann" and Login "ann1" the result is "Ann (ann1)". For an empty Name and
            // Login "ann1" it is "ann1". If both are null or empty, it is "".
            if (String.IsNullOrEmpty(Login) && String.IsNullOrEmpty(Name))
            {
                return String.Empty;
            }

            if (String.IsNullOrEmpty(Name))
            {
                return this.Login;
            }
            else
            {
                return Name + " (" + Login + ")";
            }
        }

        /// <summary>
        /// Compares this user type object to another by display name.
        /// </summary>
        /// <param name="other">The user type object to compare against.</param>
        /// <returns>A signed number indicating the relative values.</returns>
        public int CompareTo(CustomFieldUserTypeObject other)
        {
            // The comparison is ordinal, so it is case-sensitive by code point, and "Zoe" sorts
            // before "adam".
            return string.Compare((DisplayName), other.DisplayName, StringComparison.Ordinal);
        }
    }
}
