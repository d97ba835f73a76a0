using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMstShotBuiInf : KUserDataTypeBase
    {
        public int SHOT_BUI_CD { get; set; }
        public string SHOT_BUI_NM { get; set; }
    }
}
