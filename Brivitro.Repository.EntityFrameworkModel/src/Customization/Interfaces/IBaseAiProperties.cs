/*
 * Contract for an AI-produced description, with who produced it and when.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IBaseAiProperties
    {
        string DescriptionAi { get; set; }
        string DescriptionAiBy { get; set; }
        DateTime DescriptionAiCreationDate { get; set; }
    }
}
