/*
 * Holds an int EDIT_FLG, a bool TATEGU_X_NOT_USE and three USE_MOTO_HEYA_ ints.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtInportV8BukenCheck : KUserDataTypeBase
    {
        /// <summary>
        /// EDIT_FLG is an int despite its FLG suffix, so it can carry more than two values.
        /// </summary>
        public int EDIT_FLG { get; set; }
        public bool TATEGU_X_NOT_USE { get; set; }
        public int USE_MOTO_HEYA_MOKUZAI { get; set; }
        public int USE_MOTO_HEYA_SHIAGE { get; set; }
        public int USE_MOTO_HEYA_SHIAGE_TYPE { get; set; }
    }
}
