/*
 * Holds one row of int codes, a SHIAGE_CD string, an OUTPUT_JUN and a TYPE_BETSU_FLG, and it has
 * no quantity property.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBuiShukeiYokoInf : KUserDataTypeBase
    {
        public int YOKOJIKU_NO { get; set; }
        public int BUI_CD_KBN { get; set; }
        public int NAIGAI_KBN { get; set; }
        public int OUTPUT_JUN { get; set; }
        public string SHIAGE_CD { get; set; }
        public int SHIAGE_KBN { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
    }
}
