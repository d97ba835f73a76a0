using System;
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtVersionInf : KUserDataTypeBase
    {
        public DateTime? UPDATE_DT { get; set; }
        public string VERSION_NO { get; set; }
    }
}
