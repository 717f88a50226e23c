/*
 * Feeds LicenseFileReader content of the form payload.signature, both as a string and as a file on
 * disk. Each malformed or wrongly signed input must be refused and leave LicenseFileModel null.
 */
using System.Security.Cryptography;
using System.Text;
using Brivitro.LicenseFile;
using Xunit;

namespace Brivitro.Shared.Tests;

public class LicenseFileReaderTests
{
    /// <summary>
    /// Base64 of a well-formed license JSON body, so refusals in these tests come from the
    /// signature or the structure rather than the payload.
    /// </summary>
    private static string Payload() => Convert.ToBase64String(Encoding.UTF8.GetBytes(
        "{\"type\":\"OFFLINE\",\"account_id\":1,\"account_name\":\"a\",\"created_on\":1,\"start\":1,\"end\":4102444800,\"licenses\":[]}"));

    [Fact]
    public void RefusesContentWhoseSignatureDoesNotMatchTheEmbeddedKey()
    {
        var reader = new LicenseFileReader();
        // Random bytes cannot form a valid signature over the payload.
        var signature = Convert.ToBase64String(RandomNumberGenerator.GetBytes(256));

        Assert.False(reader.SetLicenseFileDataByContent(Payload() + "." + signature));
        Assert.Null(reader.LicenseFileModel);
    }

    /// <summary>
    /// The cases are: nothing at all, no separator, too many parts, and a signature part that is
    /// not Base64.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("no-dot-at-all")]
    [InlineData("a.b.c")]
    [InlineData("payload.not base64!")]
    public void RefusesContentWithABrokenStructure(string content)
    {
        var reader = new LicenseFileReader();

        Assert.False(reader.SetLicenseFileDataByContent(content));
        Assert.Null(reader.LicenseFileModel);
    }

    [Fact]
    public void RefusesALicenseFileOnDiskWithAForeignSignature()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".license");
        try
        {
            // The file holds a well-formed payload with a signature that does not verify, so the
            // file path must refuse it just as the content path does.
            File.WriteAllText(path, Payload() + "." + Convert.ToBase64String(new byte[256]));
            var reader = new LicenseFileReader();

            Assert.False(reader.SetLicenseFileData(path));
            Assert.Null(reader.LicenseFileModel);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
