using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Represents a database object that is not assigned to any custom fields.
    /// This class is used when objects need to be processed without custom field assignments.
    /// </summary>
    public class ObjectNotAssignedToCF : BaseObjectData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectNotAssignedToCF"/> class.
        /// </summary>
        public ObjectNotAssignedToCF()
        {
        }
    }
}
