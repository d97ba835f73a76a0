/*
 * Holds BUKEN_NM and USER_NM with LOGIN_DT; the System import is there for DateTime, and being
 * nullable lets a missing time stay null.
 */
using System;
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtSystemLoginInf : KUserDataTypeBase
    {
        public string BUKEN_NM { get; set; }
        public DateTime? LOGIN_DT { get; set; }
        public string USER_NM { get; set; }
    }
}
