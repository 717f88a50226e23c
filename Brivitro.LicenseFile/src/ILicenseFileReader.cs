/*
 * Contract for loading a verified license and exposing its parsed model.
 */
namespace Brivitro.LicenseFile
{
    public interface ILicenseFileReader
    {
        LicenseFileModel LicenseFileModel { get; }

        bool SetLicenseFileData(string path);

        bool SetLicenseFileDataByContent(string content);
    }
}
