/*
 * A project-database request that describes a copy between a Moto side and a Saki side. The Moto
 * side has integer shiage and naigai codes, while the Saki side has an integer shiage code and
 * four naigai flags. BuiCodeKbn, FuncType, KidoKubun, SaimokuCopyInf and the KaiBetsu and
 * TypeBetsu switches are also included.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsSaimokuCopyInf : WsQueryBukenBase
    {
        public int BuiCodeKbn { get; set; }
        public int CopyMotoNaigaiKbn { get; set; }
        public int CopyMotoShiageKbn { get; set; }
        /// <summary>
        /// The four Saki naigai values (Gaibu, Naibu, None, Zatsu) are independent booleans, so any
        /// combination can be set at once, including none at all.
        /// </summary>
        public bool CopySakiNaigaiKbn_Gaibu { get; set; }
        public bool CopySakiNaigaiKbn_Naibu { get; set; }
        public bool CopySakiNaigaiKbn_None { get; set; }
        public bool CopySakiNaigaiKbn_Zatsu { get; set; }
        public int CopySakiShiageKbn { get; set; }
        public int FuncType { get; set; }
        public bool KaiBetsu { get; set; }
        public int KidoKubun { get; set; }
        public int SaimokuCopyInf { get; set; }
        public bool TypeBetsu { get; set; }
    }
}
