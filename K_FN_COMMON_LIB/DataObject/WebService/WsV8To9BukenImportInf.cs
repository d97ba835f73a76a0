/*
 * A project-database request with BukenFolder, V8FileName and V8TempFileName strings and a version
 * split into MajorVersion, MinorVersion and Revision.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsV8To9BukenImportInf : WsQueryBukenBase
    {
        public string BukenFolder { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int Revision { get; set; }
        public string V8FileName { get; set; }
        public string V8TempFileName { get; set; }
    }
}
