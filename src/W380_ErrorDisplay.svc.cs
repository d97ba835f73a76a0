/*
 * Builds the error-display payload for one project by running two stored procedures on the project
 * database, one for the proof-error list and one for the Gaiyo3 type list. The status is set to
 * SUCCESS first, and each read that returns a non-SUCCESS value or throws overwrites it with a
 * failure code. When both reads fail, the Gaiyo3 failure code is the one left. Each list is
 * attached only when its own procedure returns SUCCESS, and the object is returned even if one or
 * both reads failed.
 */
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.Constant;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel.Activation;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_SERVER_LIB.Constant.Procedure;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;

namespace K_FN_SERVER
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class W380_ErrorDisplay : KFnServiceBase, IW380_ErrorDisplay
    {
        #region パブリック メソッド

        /// <summary>
        /// エラーとチェックリストを取得する
        /// </summary>
        /// <param name="bukenBase"></param>
        /// <returns></returns>
        public WsErrorDisplay ReadProofErrorInf(WsQueryBukenBase bukenBase)
        {
            // The result object is created first so partial data can be returned; a list that is
            // not assigned stays at its default.
            WsErrorDisplay errorDisplay = new WsErrorDisplay();
            // 処理の進行状態を判断するために 処理開始時に
            // SUCCESSで初期化しておき、
            // エラーがあった場合は、エラー処理内で FAILUREを設定する。

            setStatus(W380_ERROR_DISPLAY.SUCCESS);

            // Assigned to the response only when the procedure returns SUCCESS.
            IEnumerable<UdtProofErrorInf> errorList = null;

            // The first read's exception is caught here so the second read still runs.
            try
            {
                using (SYMETEC_SERVER_LIB.DataBase.DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadProofErrorList).Name
                                             , bukenBase.DBConnection.InstanceName
                                             , bukenBase.DBConnection.UserName
                                             , bukenBase.DBConnection.Password
                                             , bukenBase.BukenName))
                {
                    // 戻り値取得
                    errorList = db.ExecProcedure<UdtProofErrorInf>();

                    // 戻り値がある場合
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // The list is attached only for a SUCCESS return value; on any other value
                        // the rows are discarded.
                        errorDisplay.ErrorList = errorList;
                    }
                    // 戻り値がない場合
                    else
                    {
                        // After a failure the method goes on to the second read; a later success
                        // does not reset this status.
                        this.setStatus(W380_ERROR_DISPLAY.FAILURE);
                    }
                }
            }
            catch
            {
                // Exceptions are swallowed and recorded as FAILURE rather than propagated.
                this.setStatus(W380_ERROR_DISPLAY.FAILURE);
            }

            var dataLoader = new Z010_DataLoader();
            // Stays null and is not attached unless the second procedure returns SUCCESS.
            IEnumerable<UdtGaiyo3TypeInf> gaiyo3List = null;
            try
            {
                using (SYMETEC_SERVER_LIB.DataBase.DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.ReadGaiyo3Type).Name
                                             , bukenBase.DBConnection.InstanceName
                                             , bukenBase.DBConnection.UserName
                                             , bukenBase.DBConnection.Password
                                             , bukenBase.BukenName))
                {
                    // 戻り値取得
                    gaiyo3List = db.ExecProcedure<UdtGaiyo3TypeInf>();

                    // 戻り値がある場合
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // A successful Gaiyo3 read attaches its list without touching the status,
                        // so an earlier W380 FAILURE stays in place.
                        errorDisplay.Gaiyo3TypeList = gaiyo3List;
                    }
                    // 戻り値がない場合
                    else
                    {
                        // This status comes from the Z010 type-info set, not W380, and it
                        // replaces whatever status the error-list read left.
                        this.setStatus(Z010_GET_GAIYO3_TYPE_INF.FAILURE);
                    }
                }
            }
            catch
            {
                // Exceptions from the second read are swallowed as well and overwrite the status
                // in the same way.
                this.setStatus(Z010_GET_GAIYO3_TYPE_INF.FAILURE);
            }

            // The payload is returned on every path, carrying whichever lists were attached.
            return returnResponse<WsErrorDisplay>(errorDisplay);
        }

        #endregion パブリック メソッド
        public W380_ErrorDisplay()
        {
        }
    }
}
