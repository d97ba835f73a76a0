/*
 * Declares three request classes, each holding one collection of Udt master rows. WsTaniMasterInf
 * extends WsQueryBukenBase, while WsYotoMasterInf and WsKozoMasterInf extend WsQueryKihon.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    /// <summary>単位マスタ更新要求</summary>
    public class WsTaniMasterInf : WsQueryBukenBase
    {
        /// <summary>
        /// The same UdtMstTaniInf element type that WsCalcOption carries in MstTaniInf.
        /// </summary>
        public IEnumerable<UdtMstTaniInf> TaniMasterInf { get; set; }
    }

    /// <summary>用途マスタ更新要求</summary>
    public class WsYotoMasterInf : WsQueryKihon
    {
        /// <summary>
        /// This collection stays null until it is assigned, like the other two.
        /// </summary>
        public IEnumerable<UdtMstYotoInf> YotoMasterInf { get; set; }
    }

    /// <summary>構造マスタ更新要求</summary>
    public class WsKozoMasterInf : WsQueryKihon
    {
        public IEnumerable<UdtMstKozoInf> KozoMasterInf { get; set; }
    }
}
