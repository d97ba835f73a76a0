/*
 * A project-database request that bundles one UdtPrintInf in PrinfInf, the calc-option rows, and
 * two separate UdtPrintJunSeteiInf lists, PrintJunSeteiInf and IshikiPrintJunSeteiInf.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsPrintInf : WsQueryBukenBase
    {
        public IEnumerable<UdtMstCalcOptionInf> CalcOptionInf { get; set; }
        public IEnumerable<UdtPrintJunSeteiInf> IshikiPrintJunSeteiInf { get; set; }
        public UdtPrintInf PrinfInf { get; set; }
        public IEnumerable<UdtPrintJunSeteiInf> PrintJunSeteiInf { get; set; }
    }
}
