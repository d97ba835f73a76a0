/*
 * Holds two collections, ErrorList of UdtProofErrorInf and Gaiyo3TypeList of UdtGaiyo3TypeInf,
 * with no base class.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.DataObject.UserDataType;

namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsErrorDisplay
    {
        public IEnumerable<UdtProofErrorInf> ErrorList { get; set; }
        public IEnumerable<UdtGaiyo3TypeInf> Gaiyo3TypeList { get; set; }
    }
}
