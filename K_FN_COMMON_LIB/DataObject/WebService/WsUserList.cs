/*
 * A basic-database request that carries one UserInf with an integer ShoriKubun.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsUserList : WsQueryKihon
    {
        public int ShoriKubun { get; set; }
        public UdtMstUserInf UserInf { get; set; }
    }
}
