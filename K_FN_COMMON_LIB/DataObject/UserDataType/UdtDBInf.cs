/*
 * Bundles the BASE_URI, BUKEN_NAME and SYSTEM_USER_NAME strings with a DObjDBConnectionInfo, which
 * is why the DObject namespace is imported.
 */
using K_FN_COMMON_LIB.DataObject.DObject;
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtDBInf : KUserDataTypeBase
    {
        public string BASE_URI { get; set; }
        public string BUKEN_NAME { get; set; }
        public DObjDBConnectionInfo DB_CONNECTION { get; set; }
        public string SYSTEM_USER_NAME { get; set; }
    }
}
