using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>仕上リスト細目 (仕上リストの子)</summary>
    public class UdtShiageListSaimokuInf : KUserDataTypeBase
    {
        public int SHIAGE_LIST_NO { get; set; }
        public int SAIMOKU_NO { get; set; }
        public string SAIMOKU_NM { get; set; }
    }
}
