/*
 * Holds a VERSION_NO string, a nullable UPDATE_DT, and CREATE_MAJOR_NO, CREATE_MINOR_NO and
 * CREATE_REVISION_NO as three separate ints that read 0 when unset.
 */
using System;
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtVersionInf : KUserDataTypeBase
    {
        public DateTime? UPDATE_DT { get; set; }
        public string VERSION_NO { get; set; }
        public int CREATE_MAJOR_NO { get; set; }
        public int CREATE_MINOR_NO { get; set; }
        public int CREATE_REVISION_NO { get; set; }
    }
}
