/*
 * Reads and writes the structure master through stored procedures named after ProcedureConstant
 * nested types, connecting with the instance, user and password carried on the request.
 * GetKozoList returns the rows the read procedure produces. WriteKozoList ships the submitted list
 * as one table-valued parameter and reports whether the procedure found data to update. Each path
 * sets an S140_KOZO status before returning through returnResponse. Exceptions are caught and
 * turned into not-found or not-written statuses.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_COMMON_LIB.Utility;
using System.Collections.Generic;
using System.Data;

namespace K_FN_SERVER
{
    public class S140_KozoMaserMaintenance : KFnServiceBase, IS140_KozoMaserMaintenance
    {
        /// <summary>
        /// 物件一覧の構造マスタ情報を取得します。
        /// </summary>
        /// <returns>構造マスタ情報リスト</returns>
        public IEnumerable<UdtMstKozoInf> GetKozoList(WsQueryBukenBase BukenBase)
        {
            // An empty list is the fallback result when anything in the try block throws before
            // ExecProcedure returns.
            IEnumerable<UdtMstKozoInf> returnData = new List<UdtMstKozoInf>();

            try
            {
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(
                                                            typeof(ProcedureConstant.ReadKozoMasterList).Name,
                                                            BukenBase.DBConnection.InstanceName,
                                                            BukenBase.DBConnection.UserName,
                                                            BukenBase.DBConnection.Password))
                {
                    // Whatever rows come back are returned; only ERROR_NOT_EXISTS switches the
                    // status to not found, and every other return value is reported as complete.
                    returnData = dbAccess.ExecProcedure<UdtMstKozoInf>();

                    // データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        this.setStatus(ServiceStatusConstant.S140_KOZO.READ_NOTFOUND_DATA);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.S140_KOZO.COMPLETE_READ_DATA);

                    }
                }

            }
            catch
            {
                // Exceptions are swallowed and reported with the same not-found status as an empty
                // result.
                this.setStatus(ServiceStatusConstant.S140_KOZO.READ_NOTFOUND_DATA);
            }

            return this.returnResponse(returnData);
        }

        /// <summary>
        /// 物件一覧の構造マスタを書き込みます。
        /// </summary>
        /// <param name="newKozoMasterInf">更新する構造マスタ情報</param>
        public bool WriteKozoList(WsKozoMasterInf newKozoMasterInf)
        {
            // プロシージャ戻り値
            bool ret = false;

            #region 参照用接続情報の場合は処理終了
            // This check runs before the try block, so a reference-mode request reports success
            // without opening any connection.
            if (newKozoMasterInf.DBConnection.IsReferenceModeServer)
            {
                // ret is set to true explicitly so the skipped write looks identical to a
                // completed one.
                ret = true;
                this.setStatus(ServiceStatusConstant.S140_KOZO.COMPLETE_WRITE_DATA);
                return this.returnResponse(ret);
            }
            #endregion

            try
            {
                // The procedure receives the full list from KozoMasterInf as a single Structured
                // parameter named UdtMstKozoInf, built by List2DataTable.
                using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteKozoMaster).Name,
                                                                        newKozoMasterInf.DBConnection.InstanceName,
                                                                        newKozoMasterInf.DBConnection.UserName,
                                                                        newKozoMasterInf.DBConnection.Password))
                {
                    #region プロシージャ用のパラメータを追加
                    // 構造マスタ情報
                    dbAccess.SetParam(
                        "UdtMstKozoInf",
                        SqlDbType.Structured,
                        DataObjectUtility.List2DataTable(newKozoMasterInf.KozoMasterInf));
                    #endregion

                    dbAccess.ExecProcedure();

                    // 更新データ有無判定
                    if (dbAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR_NOT_EXISTS)
                    {
                        // データが存在しない場合はfalseを返却
                        ret = false;
                        this.setStatus(ServiceStatusConstant.S140_KOZO.NOTTREE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                    else
                    {
                        ret = true;
                        this.setStatus(ServiceStatusConstant.S140_KOZO.COMPLETE_WRITE_DATA);
                        return this.returnResponse(ret);
                    }
                }

            }
            catch
            {
                ret = false;
                // A thrown exception is indistinguishable to the caller from the not-exists case:
                // false with NOTTREE_WRITE_DATA.
                this.setStatus(ServiceStatusConstant.S140_KOZO.NOTTREE_WRITE_DATA);
                return this.returnResponse(ret);
            }
        }
    }
}
