/*
 * Holds one record of BUKEN values: strings, an int BUKEN_NO, a BUKEN_COLOR that may be null and
 * an UPDATE_DT.
 */
using System;
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtBukenInf : KUserDataTypeBase
    {
        public string BIKO { get; set; }
        public int? BUKEN_COLOR { get; set; }
        public string BUKEN_FOLDER { get; set; }
        public string BUKEN_KANRI_NO { get; set; }
        public string BUKEN_NM { get; set; }
        public int BUKEN_NO { get; set; }
        /// <summary>
        /// UPDATE_DT is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime UPDATE_DT { get; set; }
    }
}
