/*
 * Holds MEMORY_NO, BUI_CD_KBN and SHIAGE_HEYA_NO with the ZUMEN_FILE_NM, MEMORY_SHIKI and SHIKI
 * strings and a TYPE_BETSU_FLG.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtMemoryBukenInf : KUserDataTypeBase
    {
        public int MEMORY_NO { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public string ZUMEN_FILE_NM { get; set; }
        /// <summary>
        /// MEMORY_SHIKI and SHIKI are independent strings, and nothing in this class keeps them in
        /// step.
        /// </summary>
        public string MEMORY_SHIKI { get; set; }
        public int BUI_CD_KBN { get; set; }
        public string SHIKI { get; set; }
    }
}
