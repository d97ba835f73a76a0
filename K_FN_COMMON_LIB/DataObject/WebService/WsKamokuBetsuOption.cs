/*
 * Holds options with no base class: six nullable ints and nine bools. A null int option is kept
 * apart from any real value, while each bool reads false when unset.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsKamokuBetsuOption
    {
        public int? BuiNmOutKbn { get; set; }
        public int? BuiOutputKamoku { get; set; }
        public int? KaiBetsuOutJun { get; set; }
        public bool KaiBetsuShukei { get; set; }
        public bool MokKikaku { get; set; }
        public bool MokTosoKikaku { get; set; }
        public int? ShiageSortJun { get; set; }
        public bool TatHontaiKikaku { get; set; }
        public int? TatJozanKigo { get; set; }
        public bool TatKigoHenkan { get; set; }
        public bool TatMawariKikaku { get; set; }
        public bool TatSpaceTsumeFlg { get; set; }
        /// <summary>
        /// Nullable like the other int? options, so a null here is kept apart from 0.
        /// </summary>
        public int? TatSunpoShosu { get; set; }
        public bool TatWHFlg { get; set; }
        public bool TatWHSunpo { get; set; }
    }
}
