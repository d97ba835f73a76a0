/*
 * Holds the two strings ServerVersion and SystemDataFolderPath, with no base class.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsBukenMenuInit
    {
        public string ServerVersion { get; set; }
        public string SystemDataFolderPath { get; set; }
    }
}
