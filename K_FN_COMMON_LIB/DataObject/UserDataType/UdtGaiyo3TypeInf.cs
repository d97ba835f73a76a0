using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>概要③タイプ</summary>
    public class UdtGaiyo3TypeInf : KUserDataTypeBase
    {
        public int TYPE_CD { get; set; }
        public string TYPE_NM { get; set; }
    }
}
