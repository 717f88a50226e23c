/*
 * Plain holder for one settable target path string.
 */
namespace Brivitro.DBTConnector.Helpers
{
    public class DBTProject
    {
        public string TargetPath { get; set; }
    }
}
