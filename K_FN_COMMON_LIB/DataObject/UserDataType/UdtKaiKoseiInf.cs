using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>階構成</summary>
    public class UdtKaiKoseiInf : KUserDataTypeBase
    {
        public int KAI_CD { get; set; }
        public string KAI_NM { get; set; }
    }
}
