/*
 * Serves the two list reads for the finish-list screen. Each method runs one procedure on the
 * request's database and maps its rows into plain list items or planned list items. Both methods
 * send the processing kind and the part-code kind, and the plain list also sends a sort code. Each
 * status comes from the procedure's return value. An exception is caught and becomes the error
 * status, and the reply is then built from a result that was never assigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;

namespace K_FN_SERVER
{
	/// <summary>
    /// G100-仕上リスト画面
	/// </summary>
    public partial class G100_KakuninShiageList : KFnServiceBase, IG100_KakuninShiageList
    {
        #region GetShiageList 一覧に表示する内容を取得する
        /// <summary>
        /// 一覧に表示する内容を取得する
        /// </summary>
        /// <param name="wsShiage">物件に関する情報</param>
        /// <returns>仕上リスト</returns>
        /// <remarks>作成: 2014/01/16</remarks>
        public IEnumerable<UdtShiageListInf> GetShiageList(WsQueryShiageList wsShiage)
        {
            // This stays null if opening the connection, setting a parameter or running the
            // procedure throws, so returnResponse then receives null.
            IEnumerable<UdtShiageListInf> shiageListInf = null;

            // SQLプロシージャの実行
            #region 仕上一覧（通常表示・特別表示）の取得
            try
            {
                // The connection is disposed when the block ends, before the reply is built below.
                using (var dba = getDataBaseAccess(
                                  typeof(ProcedureConstant.ReadShiageList).Name,
                                  wsShiage.DBConnection.InstanceName,
                                  wsShiage.DBConnection.UserName,
                                  wsShiage.DBConnection.Password,
                                  wsShiage.BukenName
                                  )
                             )
                {
                    #region パラメータの設定
                    // 処理区分
                    dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsShiage.SHORI_KBN);
                    // 部位コード区分（40仕上か50仕上か）
                    dba.SetParam("BUI_CD_KBN", System.Data.SqlDbType.Int, wsShiage.BUI_CD_KBN);

                    // This is sent as a Char parameter, and GetShiageListKikaku does not send it.
                    dba.SetParam("SHIAGE_CD_SORT", System.Data.SqlDbType.Char, wsShiage.SHIAGE_CD_SORT);

                    #endregion

                    #region プロシージャの実行
                    // 仕上リスト作成
                    shiageListInf = dba.ExecProcedure<UdtShiageListInf>();
                    #endregion

                    #region 戻り値の判定
                    // Only the ERROR return value counts as failure here. Any other non-normal
                    // value is reported as normal end, unlike the other services, which require
                    // SUCCESS.
                    if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        // エラーフラグの代入
                        this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST.ERROR);
                    }
                    else
                    {
                        // This is reached for SUCCESS and for any other value that is not ERROR.
                        this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST.NORMAL_END);
                    }
                    #endregion
                }
            }
            catch
            {
                // エラーフラグの代入
                this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST.ERROR);
            }
            #endregion

            //戻り値で処理を返却
            return this.returnResponse(shiageListInf);
        }
        #endregion

        #region GetShiageListKikaku 一覧に表示する内容を取得する
        /// <summary>
        /// 一覧に表示する内容を取得する
        /// </summary>
        /// <param name="wsShiage">物件に関する情報</param>
        /// <returns>仕上リスト</returns>
        /// <remarks>作成: 2014/01/16</remarks>
        public IEnumerable<UdtShiageListKikakuInf> GetShiageListKikaku(WsQueryShiageList wsShiage)
        {
            // This stays null when an exception is caught, so the reply then carries null with the
            // error status.
            IEnumerable<UdtShiageListKikakuInf> shiageListKikakuInf = null;

            // SQLプロシージャの実行
            #region プロシージャの実行
            try
            {
                // This procedure receives only SHORI_KBN and BUI_CD_KBN, without the sort code the
                // plain list sends.
                using (var dba = getDataBaseAccess(
                                  typeof(ProcedureConstant.ReadShiageListKikakuList).Name,
                                  wsShiage.DBConnection.InstanceName,
                                  wsShiage.DBConnection.UserName,
                                  wsShiage.DBConnection.Password,
                                  wsShiage.BukenName
                                  )
                             )
                {
                    #region パラメータの設定
                    // 処理区分
                    dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsShiage.SHORI_KBN);
                    // 部位コード区分（40仕上か50仕上か）
                    dba.SetParam("BUI_CD_KBN", System.Data.SqlDbType.Int, wsShiage.BUI_CD_KBN);

                    #endregion

                    // 仕上リスト作成
                    shiageListKikakuInf = dba.ExecProcedure<UdtShiageListKikakuInf>();

                    #region 戻り値の判定
                    // This uses the same rule as GetShiageList: only the ERROR value leads to the
                    // error status.
                    if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        // エラーフラグの代入
                        this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST_KIKAKU.ERROR);
                    }
                    else
                    {
                        // Every return value other than ERROR ends here as normal end.
                        this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST_KIKAKU.NORMAL_END);
                    }
                    #endregion
                }
            }
            catch
            {
                // エラーフラグの代入
                this.setStatus(ServiceStatusConstant.G100_GET_SHIAGE_LIST_KIKAKU.ERROR);
            }
            #endregion

            //戻り値で処理を返却
            return this.returnResponse(shiageListKikakuInf);
        }
        #endregion
    }
}
