/*
 * Keyword term reference with an optional id, a display name and a type, all set only at
 * initialization.
 */
using System;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordTermDTO
{
    public int? Id { get; init; }
    public string DisplayName { get; init; }
    public KeywordTermTypeDTO Type { get; init; }
}
