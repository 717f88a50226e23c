using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISCTChange : IBaseSCTChange
    {

    }
}
