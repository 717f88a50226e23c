/*
 * Narrower data-source exception; both constructors forward to the base, so catching
 * DatasourceNotSupportedException or NotSupportedException also catches this.
 */
using Brivitro.DataSources.Base.Exceptions.Base;

namespace Brivitro.DataSources.Base.Exceptions
{
    public class DatasourceOperationNotSupportedException : DatasourceNotSupportedException
    {
        public DatasourceOperationNotSupportedException() : base()
        {
        }
        public DatasourceOperationNotSupportedException(string message) : base(message)
        {
        }
    }
}
