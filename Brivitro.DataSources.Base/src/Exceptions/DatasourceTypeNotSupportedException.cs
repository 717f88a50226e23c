/*
 * Sibling of the operation exception; both constructors forward to the base, so the same catch
 * blocks handle it.
 */
using Brivitro.DataSources.Base.Exceptions.Base;

namespace Brivitro.DataSources.Base.Exceptions
{
    public class DatasourceTypeNotSupportedException : DatasourceNotSupportedException
    {
        public DatasourceTypeNotSupportedException() : base()
        {
        }
        public DatasourceTypeNotSupportedException(string message) : base(message)
        {
        }
    }
}
