/*
 * Reads the version record of one project database through a stored procedure and returns its
 * first row along with a W400 status. No state is shared; the status is always set before
 * returnResponse is called.
 */
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Activation;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_SERVER_LIB.Constant.Procedure;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

namespace K_FN_SERVER
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class W400_FileInfo : KFnServiceBase, IW400_FileInfo
    {
        #region パブリック メソッド

        /// <summary>
        /// Returns the first version row, or null if there are no rows or the procedure does not
        /// return SUCCESS.
        /// </summary>
        public UdtVersionInf ReadVersionInf(WsQueryBukenBase ws)
        {

            UdtVersionInf udtVersionInf = null;

            // There is no try/catch, so a connection or procedure exception propagates to the
            // caller instead of setting FAILURE.
            using (DataBaseAccess db = getDataBaseAccess(typeof(ProcedureConstant.ReadVersionInf).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.BukenName))
            {
                // 戻り値取得
                IEnumerable<UdtVersionInf> udtVersionList = db.ExecProcedure<UdtVersionInf>();

                // 戻り値がある場合
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // Rows after the first are ignored, and an empty SUCCESS result still gives
                    // SUCCESS with a null record.
                    udtVersionInf = udtVersionList.FirstOrDefault();
                    setStatus(W400_FILE_INFO_READ_VERSION_INF.SUCCESS);
                }
                else
                {
                    // Rows returned alongside a non-SUCCESS value are discarded, so the caller
                    // receives null.
                    setStatus(W400_FILE_INFO_READ_VERSION_INF.FAILURE);
                }
            }

            return returnResponse<UdtVersionInf>(udtVersionInf);
        }

        #endregion パブリック メソッド
        public W400_FileInfo()
        {
        }
    }
}
