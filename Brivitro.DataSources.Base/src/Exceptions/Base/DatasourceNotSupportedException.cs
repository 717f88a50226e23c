/*
 * Root data-source exception; because it derives from NotSupportedException, catch blocks for that
 * type also catch it.
 */
using System;

namespace Brivitro.DataSources.Base.Exceptions.Base
{
    public class DatasourceNotSupportedException : NotSupportedException
    {
        public DatasourceNotSupportedException() : base()
        {

        }
        public DatasourceNotSupportedException(string message) : base(message)
        {

        }
    }
}
