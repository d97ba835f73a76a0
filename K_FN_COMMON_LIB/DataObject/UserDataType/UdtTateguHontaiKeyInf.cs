/*
 * Holds TATEGU_NO with TYPE_BETSU_FLG, the same two fields that UdtTateguHontaiInf carries.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguHontaiKeyInf : KUserDataTypeBase
    {
        public int TATEGU_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
