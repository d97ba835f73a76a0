/*
 * Holds every field of UdtTateguHontaiKikakuInf, namely KIKAKU_NM, KIKAKU_NM_JODAN,
 * TATEGU_KIGO_CD, NARABI_JUN and TYPE_BETSU_FLG, and adds MAWARI_NO and TATEGU_NO.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtTateguMawariKikakuInf : KUserDataTypeBase
    {
        public int TATEGU_KIGO_CD { get; set; }
        public int NARABI_JUN { get; set; }
        public string KIKAKU_NM { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public string KIKAKU_NM_JODAN { get; set; }
        public int MAWARI_NO { get; set; }
        public int TATEGU_NO { get; set; }
    }
}
