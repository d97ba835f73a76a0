/*
 * A project-database request for a shiage list. It bundles master name lists, calc and common
 * options, gakushu data and several parameter objects in one message. Each member is set
 * independently, and lists left unset stay null rather than empty.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsShiageListData : WsQueryBukenBase
    {
        public IEnumerable<UdtMstBashoNmInf> BashoNmList { get; set; }
        public IEnumerable<UdtMstBuiNmInf> BuiNmList { get; set; }
        public IEnumerable<UdtBuiShukeiYokoInf> BuiShukeiYokoInf { get; set; }
        public WsBuibestuShiageListParam BuibestuShiageListParam { get; set; }
        /// <summary>
        /// CALL_KBN is 0 when the client leaves it unset.
        /// </summary>
        public int CALL_KBN { get; set; }
        public IEnumerable<UdtMstCalcOptionInf> CalcOption { get; set; }
        public WsCalcOptionKeyInf CalcOptionKeyInf { get; set; }
        /// <summary>
        /// ComOption is a single UdtMstComOptionInf, while CalcOption is a list of rows.
        /// </summary>
        public UdtMstComOptionInf ComOption { get; set; }
        /// <summary>
        /// A second DObjDBConnectionInfo, separate from the inherited DBConnection, so one request
        /// can name two connections.
        /// </summary>
        public DObjDBConnectionInfo GakushuDBConnectionInfo { get; set; }
        public IEnumerable<UdtMstGakushuInf> GakushuList { get; set; }
        public IEnumerable<UdtMstHanyoNmInf> HanyoNmList { get; set; }
        public IEnumerable<UdtMstKikakuNmInf> KikakuNameList { get; set; }
        public WsMeishoMasterInf MeishoMasterInf { get; set; }
        /// <summary>
        /// A separate string from the inherited BukenName, so the request can name two projects.
        /// </summary>
        public string SanshoMotoBukenName { get; set; }
        public IEnumerable<UdtMstShiageKbnNmInf> ShiageKbnNmInf { get; set; }
        public IEnumerable<UdtShiageKbnSeteiInf> ShiageKubunList { get; set; }
        public IEnumerable<UdtShiageListBuiRet> ShiageListBuiRet { get; set; }
        public IEnumerable<UdtMstShiageNmInf> ShiageNameList { get; set; }
        public IEnumerable<UdtMstTaniInf> TaniList { get; set; }
    }
}
