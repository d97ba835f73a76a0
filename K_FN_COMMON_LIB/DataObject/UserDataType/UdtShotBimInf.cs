/*
 * Carries only a SHOT_NO, the same single field as UdtShotZahyoBimInf.
 */
using SYMETEC_COMMON_LIB.DataObject.Base;

namespace K_FN_COMMON_LIB.DataObject.UserDataType
{
    public class UdtShotBimInf : KUserDataTypeBase
    {
        public int SHOT_NO { get; set; }
    }
}
