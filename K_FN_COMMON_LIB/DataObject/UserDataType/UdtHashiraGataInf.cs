/*
 * Holds HASHIRA_GATA_NO, HASHIRA_NO, SHIAGE_HEYA_NO and TYPE_BETSU_FLG with two optional decimals.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtHashiraGataInf : KUserDataTypeBase
    {
        public int HASHIRA_GATA_NO { get; set; }
        /// <summary>
        /// HABA and OKUYUKI are both nullable, so either one can be absent without the other.
        /// </summary>
        public decimal? HABA { get; set; }
        public decimal? OKUYUKI { get; set; }
        public int SHIAGE_HEYA_NO { get; set; }
        public bool TYPE_BETSU_FLG { get; set; }
        public int HASHIRA_NO { get; set; }
    }
}
