using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>自動演算式</summary>
    public class UdtMstAutoEnzanInf : KUserDataTypeBase
    {
        public int AUTO_ENZAN_CD { get; set; }
        public string AUTO_ENZAN_NM { get; set; }
    }
}
