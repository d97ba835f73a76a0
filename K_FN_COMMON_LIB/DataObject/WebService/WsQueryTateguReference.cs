/*
 * A project-database request with one ExceptHontaiKey object and an integer ShoriKubun, which is 0
 * when unset.
 */
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryTateguReference : WsQueryBukenBase
    {
        public UdtTateguHontaiKeyInf ExceptHontaiKey { get; set; }
        public int ShoriKubun { get; set; }
    }
}
