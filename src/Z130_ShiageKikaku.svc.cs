/*
 * Exposes four service operations that read and write finishing and planning name master data
 * through stored procedures. Each operation opens a DataBaseAccess for a procedure named by a
 * ProcedureConstant nested type, using the connection details carried in the request, then binds
 * parameters and runs the procedure. The procedure's ReturnValue is mapped to an
 * operation-specific status through setStatus, and the result always leaves through
 * returnResponse. Both writes skip the database entirely when the request says the server is in
 * reference mode. Any exception is caught and reported as the ERROR_DB status rather than being
 * rethrown to the caller.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.Constant;
using K_FN_SERVER.Base;
using K_FN_COMMON_LIB.DataObject.WebService;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;

namespace K_FN_SERVER
{
    /// <summary>
    /// Declared as a service implementing IZ130_ShiageKikaku; getDataBaseAccess, setStatus and
    /// returnResponse are not declared in this class, so they come from KFnServiceBase.
    /// </summary>
    public class Z130_ShiageKikaku : KFnServiceBase, IZ130_ShiageKikaku
    {
        #region 仕上グループ仕上関連付けマスタ参照モード時の前回値取得
        /// <summary>
        /// 仕上グループ仕上関連付けマスタ参照モード時の前回値取得。
        /// </summary>
        /// <returns>仕上グループ仕上関連付け情報</returns>
        public IEnumerable<UdtMstShiageGrpShiageKanrenzukeInf> GetShiageGrpShiageKanrenzukeList(WsMeishoMasterComInf meishoMasterCom)
        {
            // Starts as null so that an exception thrown before ExecProcedure returns leaves the
            // result null.
            IEnumerable<UdtMstShiageGrpShiageKanrenzukeInf> response = null;

            try
            {
                // The procedure name is the Name of the nested type, not a string literal, so
                // renaming that type changes which procedure is called. The using block disposes
                // the access object on both the success and exception paths.
                using (DataBaseAccess db = getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageGrpShiageKanrenzukeMasterList).Name,
                    meishoMasterCom.DBConnection.InstanceName,
                    meishoMasterCom.DBConnection.UserName,
                    meishoMasterCom.DBConnection.Password))
                {
                    // パラメータ設定
                    db.SetParam("SHIAGE_NM_GRP_CD_KBN", SqlDbType.Int, meishoMasterCom.ShiageMeishoGrpCodeKbn);

                    response = db.ExecProcedure<UdtMstShiageGrpShiageKanrenzukeInf>();
                    // Only the status depends on the return value; a non-success return still
                    // keeps whatever rows ExecProcedure produced in response.
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Z130_仕上企画
                        setStatus(ServiceStatusConstant.Z130_GET_SHIAGEGRP_SHIAGE_KANREN_INF.SUCCESS);
                    }
                    else
                    {
                        // Z130_仕上企画
                        setStatus(ServiceStatusConstant.Z130_GET_SHIAGEGRP_SHIAGE_KANREN_INF.ERROR_DB);
                    }
                }
            }
            catch
            {
                // Z130_仕上企画
                setStatus(ServiceStatusConstant.Z130_GET_SHIAGEGRP_SHIAGE_KANREN_INF.ERROR_DB);
            }

            // Reached on every path, including after the catch, so the caller always gets a status
            // set by this method.
            return returnResponse(response);
        }
        #endregion

        #region 仕上企画関連付けマスタ参照モード時の前回値取得
        /// <summary>
        /// 仕上企画関連付けマスタ参照モード時の前回値取得。
        /// </summary>
        /// <returns>仕上企画関連付け情報</returns>
        public IEnumerable<UdtMstShiageKikakuKanrenzukeInf> GetShiageKikakuKanrenzukeList(WsMeishoMasterComInf meishoMasterCom)
        {
            IEnumerable<UdtMstShiageKikakuKanrenzukeInf> response = null;

            try
            {
                using (DataBaseAccess db = getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageKikakuKanrenzukeMasterList).Name,
                    meishoMasterCom.DBConnection.InstanceName,
                    meishoMasterCom.DBConnection.UserName,
                    meishoMasterCom.DBConnection.Password))
                {
                    // パラメータ設定
                    db.SetParam("SHIAGE_NM_KAMOKU_CD_KBN", SqlDbType.Int, meishoMasterCom.KamokuCodeKbn);
                    // Both filter codes are sent as ints; the procedure parameter names must match
                    // exactly, since binding is by name.
                    db.SetParam("SHIAGE_NM_CD_KBN", SqlDbType.Int, meishoMasterCom.ShiageMeishoCodeKbn);

                    response = db.ExecProcedure<UdtMstShiageKikakuKanrenzukeInf>();
                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Z130_仕上企画
                        setStatus(ServiceStatusConstant.Z130_GET_SHIAGE_KIKAKU_KANREN_INF.SUCCESS);
                    }
                    else
                    {
                        // Z130_仕上企画
                        setStatus(ServiceStatusConstant.Z130_GET_SHIAGE_KIKAKU_KANREN_INF.ERROR_DB);
                    }
                }
            }
            catch
            {
                // Z130_仕上企画
                setStatus(ServiceStatusConstant.Z130_GET_SHIAGE_KIKAKU_KANREN_INF.ERROR_DB);
            }

            return returnResponse(response);
        }
        #endregion

        #region 仕上名称の書込み処理
        /// <summary>
        /// 仕上名称の書込み処理。
        /// </summary>
        /// <param name="shiageNm">仕上名称情報</param>
        /// <returns>true:成功  false:処理失敗</returns>
        public bool WriteShiageMeishoList(WsMstShiageNmInf shiageNm)
        {
            // In reference mode nothing is written, yet the method reports SUCCESS and true, so
            // callers cannot tell a skipped write from a real one.
            if (shiageNm.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z130_WRITE_SHIAGE_INF.SUCCESS);
                return returnResponse(true);
            }

            // Stays false unless the procedure returns SUCCESS; the catch and the non-success
            // branch both leave it false.
            bool isResult = false;

            try
            {
                using (DataBaseAccess db = getDataBaseAccess(
                    typeof(ProcedureConstant.WriteShiageMeisho).Name,
                    shiageNm.DBConnection.InstanceName,
                    shiageNm.DBConnection.UserName,
                    shiageNm.DBConnection.Password))
                {
                    // パラメータ設定
                    db.SetParam("SHORI_KBN", SqlDbType.Int, shiageNm.ShoriKbn);
                    db.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, shiageNm.MeishoMasterName);
                    db.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, shiageNm.KamokuCodeKbn);
                    // The list is converted to a DataTable and sent as a structured (table-valued)
                    // parameter whose type name matches UdtMstShiageNmInf. The DataTable's columns
                    // must line up with that table type, and a conversion failure here falls into
                    // the catch.
                    db.SetParam("UdtMstShiageNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(shiageNm.ShiageNmInf));

                    // No result set is read; the outcome is decided only by ReturnValue
                    // afterwards.
                    db.ExecProcedure();

                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        isResult = true;
                        setStatus(ServiceStatusConstant.Z130_WRITE_SHIAGE_INF.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z130_WRITE_SHIAGE_INF.ERROR_DB);
                    }
                }
            }
            catch
            {
                // Catches failures from opening the connection, converting the list or executing,
                // all reported the same way as a non-success return value.
                setStatus(ServiceStatusConstant.Z130_WRITE_SHIAGE_INF.ERROR_DB);
            }

            return returnResponse(isResult);
        }
        #endregion

        #region 企画名称の書込み処理
        /// <summary>
        /// 企画名称の書込み処理。
        /// </summary>
        /// <param name="kikakuNm">企画名称情報</param>
        /// <returns>true:成功  false:処理失敗</returns>
        public bool WriteKikakuMeishoList(WsMstKikakuNmInf kikakuNm)
        {
            // Same reference-mode shortcut as the finishing write: success status and true, with
            // no database access.
            if (kikakuNm.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z130_WRITE_KIKAKU_INF.SUCCESS);
                return returnResponse(true);
            }

            bool isResult = false;

            try
            {
                using (DataBaseAccess db = getDataBaseAccess(
                    typeof(ProcedureConstant.WriteKikakuMeisho).Name,
                    kikakuNm.DBConnection.InstanceName,
                    kikakuNm.DBConnection.UserName,
                    kikakuNm.DBConnection.Password))
                {
                    // パラメータ設定
                    db.SetParam("SHORI_KBN", SqlDbType.Int, kikakuNm.ShoriKbn);
                    db.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, kikakuNm.MeishoMasterName);
                    db.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, kikakuNm.KamokuCodeKbn);
                    // Planning names use their own table type, UdtMstKikakuNmInf, but the other
                    // three parameters are identical to the finishing write, so one procedure
                    // contract change usually affects both.
                    db.SetParam("UdtMstKikakuNmInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(kikakuNm.KikakuNmInf));
                    db.ExecProcedure();

                    if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        isResult = true;
                        setStatus(ServiceStatusConstant.Z130_WRITE_KIKAKU_INF.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z130_WRITE_KIKAKU_INF.ERROR_DB);
                    }
                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z130_WRITE_KIKAKU_INF.ERROR_DB);
            }

            // Returns false for both a database error and an exception; the two cases are
            // distinguished only by the status set above, which is ERROR_DB in each.
            return returnResponse(isResult);
        }
        #endregion
    }
}
