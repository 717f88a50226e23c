using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.LicenseShared.Licenses.Models;
using Brivitro.Shared.Helpers;
using Xunit;

namespace Brivitro.Shared.Tests;

public class SharedRulesTests
{
    [Theory]
    [InlineData("DATA_QUALITY", FunctionalityEnum.Functionality.DataQuality)]
    [InlineData("STEWARD_HUB", FunctionalityEnum.Functionality.StewardHub)]
    [InlineData("SOMETHING_ELSE", FunctionalityEnum.Functionality.Unknown)]
    public void LicenceModuleCodesMapToFunctionalities(string code, FunctionalityEnum.Functionality expected)
    {
        Assert.Equal(expected, new ModuleDataResult { Module = code }.FunctionalityValue);
    }

    [Theory]
    [InlineData("Customer (2)", true)]
    [InlineData("  ", false)]
    [InlineData(" padded", false)]
    public void NewNamesAreChecked(string name, bool valid)
    {
        Assert.Equal(valid, NameValidationHelper.ValidateNewName(name, "glossary term").IsValid);
    }

    [Fact]
    public void ANameLongerThanTheLimitIsRefused()
    {
        var result = NameValidationHelper.ValidateNewName(new string('x', NameValidationHelper.MaxNameLength + 1), "glossary term");

        Assert.False(result.IsValid);
        Assert.Contains("glossary term", result.Message);
    }
}
