/*
 * Declares three separate classes in one file, each pairing an int code with a string name and
 * each deriving directly from KUserDataTypeBase.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>単位マスタ</summary>
    public class UdtMstTaniInf : KUserDataTypeBase
    {
        public int TANI_CD { get; set; }
        public string TANI_NM { get; set; }
    }

    /// <summary>用途マスタ</summary>
    public class UdtMstYotoInf : KUserDataTypeBase
    {
        public int YOTO_CD { get; set; }
        public string YOTO_NM { get; set; }
    }

    /// <summary>構造マスタ</summary>
    public class UdtMstKozoInf : KUserDataTypeBase
    {
        public int KOZO_CD { get; set; }
        public string KOZO_NM { get; set; }
    }
}
