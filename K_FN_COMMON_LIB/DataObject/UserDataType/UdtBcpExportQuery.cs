/*
 * Pairs a QUERY string with a TABLE_NAME string as one KUserDataTypeBase record.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBcpExportQuery : KUserDataTypeBase
    {
        public string QUERY { get; set; }
        public string TABLE_NAME { get; set; }
    }
}
