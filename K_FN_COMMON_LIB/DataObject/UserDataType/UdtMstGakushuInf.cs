/*
 * Both properties are strings, so either one can be null independently of the other.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    /// <summary>学習 (覚えた仕上名称と規格名称の組)</summary>
    public class UdtMstGakushuInf : KUserDataTypeBase
    {
        public string SHIAGE_NM { get; set; }
        public string KIKAKU_NM { get; set; }
    }
}
