/*
 * Holds output and ShiryoBui options and has no base class, so it carries no connection or
 * BukenName. Bool flags default to false, and int? options default to null, which stays distinct
 * from 0.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageKeisanOption
    {
        /// <summary>
        /// BashoMeishoOut and JyousanKigoOutFlg are nullable ints rather than bools, despite
        /// sitting among the output flags.
        /// </summary>
        public int? BashoMeishoOut { get; set; }
        public bool GyokeiOutFlg { get; set; }
        public bool HeyaKeijoOutFlg { get; set; }
        public bool HeyaSunpoOutFlg { get; set; }
        public int? JyousanKigoOutFlg { get; set; }
        public bool KikakuOutFlg { get; set; }
        public bool MinusShiageOutFlg { get; set; }
        public bool SankakuKonkyoOutFlg { get; set; }
        /// <summary>
        /// Twenty ShiryoBui values follow. Groups 1 and 2 each have HabakiYane, Kabe, MawariFuchi,
        /// Tenjo and YukaYane, and each of these is split into an S property and an E property.
        /// </summary>
        public int? ShiryoBui1_HabakiYaneE { get; set; }
        public int? ShiryoBui1_HabakiYaneS { get; set; }
        public int? ShiryoBui1_KabeE { get; set; }
        public int? ShiryoBui1_KabeS { get; set; }
        public int? ShiryoBui1_MawariFuchiE { get; set; }
        public int? ShiryoBui1_MawariFuchiS { get; set; }
        public int? ShiryoBui1_TenjoE { get; set; }
        public int? ShiryoBui1_TenjoS { get; set; }
        public int? ShiryoBui1_YukaYaneE { get; set; }
        public int? ShiryoBui1_YukaYaneS { get; set; }
        public int? ShiryoBui2_HabakiYaneE { get; set; }
        public int? ShiryoBui2_HabakiYaneS { get; set; }
        public int? ShiryoBui2_KabeE { get; set; }
        public int? ShiryoBui2_KabeS { get; set; }
        public int? ShiryoBui2_MawariFuchiE { get; set; }
        public int? ShiryoBui2_MawariFuchiS { get; set; }
        public int? ShiryoBui2_TenjoE { get; set; }
        public int? ShiryoBui2_TenjoS { get; set; }
        public int? ShiryoBui2_YukaYaneE { get; set; }
        public int? ShiryoBui2_YukaYaneS { get; set; }
        /// <summary>
        /// ShiryoSuryoOutFlg is a plain bool, unlike the nullable ShiryoBui values before it.
        /// </summary>
        public bool ShiryoSuryoOutFlg { get; set; }
        /// <summary>
        /// The last four options are nullable ints; a client that leaves them unset sends null
        /// rather than 0.
        /// </summary>
        public int? TateguKigoSuryoGen { get; set; }
        public int? YaneKobaiKeta { get; set; }
        public int? ZogenKigoOutput { get; set; }
        public int? ZogenTategu { get; set; }
    }
}
