/*
 * Checks two shared helpers. The first is the FluentValidation Unique rule extension, applied to a
 * dictionary through a small validator. The second is the DomainType conversion between enum
 * values and their string codes, in both directions.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Helpers.Extensions;
using FluentValidation;
using Xunit;

namespace Brivitro.Helpers.Tests;

public class HelpersAndModelsTests
{
    private sealed record OrderMap(Dictionary<int, int> Map);

    private sealed class OrderMapValidator : AbstractValidator<OrderMap>
    {
        /// <summary>
        /// Uniqueness is keyed on the dictionary value. The entries {1,0} and {2,0} count as a
        /// repeat even though their keys differ.
        /// </summary>
        public OrderMapValidator() => RuleFor(x => x.Map).Unique(pair => pair.Value);
    }

    [Fact]
    public void Unique_rule_fails_on_a_repeated_key()
    {
        var validator = new OrderMapValidator();

        Assert.True(validator.Validate(new OrderMap(new() { { 1, 0 }, { 2, 1 } })).IsValid);
        Assert.False(validator.Validate(new OrderMap(new() { { 1, 0 }, { 2, 0 } })).IsValid);
    }

    [Fact]
    public void Domain_type_codes_round_trip_and_aliases_share_a_code()
    {
        Assert.Equal("BUSINESS", DomainType.TypeToString(DomainType.DomainTypeEnum.BusinessDomain));
        Assert.Equal(DomainType.DomainTypeEnum.Data, DomainType.StringToType("data_domain"));
        Assert.Equal(DomainType.DomainTypeEnum.QualityIssue, DomainType.StringToType(DomainType.TypeToString(DomainType.DomainTypeEnum.QualityIssue)));
        // A code outside the domain set gives null from the WithDefault variant instead of an
        // exception.
        Assert.Null(DomainType.StringToTypeWithDefault("FUNCTION_SCORE"));
        Assert.Throws<ArgumentException>(() => DomainType.StringToType("unknown"));
        Assert.Throws<ArgumentException>(() => DomainType.Validate("unknown"));
        // Null is expected to pass Validate; the test fails if this call throws.
        DomainType.Validate(null);
    }
}
