/*
 * Reads three related lists for fitting references from the database named in the request: fitting
 * bodies, the parts around them, and the planned parts around them. Each of the three procedures
 * gets its own connection and the same inputs: the processing kind and a one-row table built from
 * the request's excluded body key. A single flag records whether every return value was SUCCESS.
 * All three procedures always run, even after a failure, and the result receives the lists only
 * when none failed. setStatus is called before returnResponse builds the reply.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;

#pragma warning disable 1591

namespace K_FN_SERVER
{
    public partial class F010_TateguMawariReference : KFnServiceBase, IF010_TateguMawariReference
    {
        /// <summary>目的：建具参照取得</summary>
        /// <param name="wsQueryTateguReference">建具参照データ取得用データ</param>
        /// <returns>建具参照</returns>
        /// <remarks>
        /// 改定：2014/01/14 更新対応
        /// </remarks>
        public WsQueryTateguReferenceResult GetTateguReferenceData(WsQueryTateguReference wsQueryTateguReference)
        {
            // The three lists are attached to this result only at the end, and only together.
            var result = new WsQueryTateguReferenceResult();

            // Starts true. Any non-SUCCESS return value clears it, and nothing sets it back, so
            // one failed read turns the whole call into an error.
            var ret = true;

            // These defaults are replaced by each procedure's rows below. They reach the caller
            // only through the assignments made when ret is still true.
            IEnumerable<UdtTateguHontaiInf> hontaiList = new List<UdtTateguHontaiInf>();
            IEnumerable<UdtTateguMawariInf> mawariList = new List<UdtTateguMawariInf>();
            IEnumerable<UdtTateguMawariKikakuInf> kikakuMawariList = new List<UdtTateguMawariKikakuInf>();
            // DataTableに詰め替えて引き渡す
            var keyData = new List<UdtTateguHontaiKeyInf> { wsQueryTateguReference.ExceptHontaiKey };
            // Each procedure opens its own access object, and that object is disposed when its
            // using block ends. keyData is converted again with List2DataTable for every call, so
            // all three calls receive the same single key row.
            using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSanshoTateguHontaiList).Name,
                wsQueryTateguReference.DBConnection.InstanceName, wsQueryTateguReference.DBConnection.UserName, wsQueryTateguReference.DBConnection.Password, wsQueryTateguReference.BukenName))
            {
                // ShoriKubun is passed unchanged as an int, and the same value goes to all three
                // procedures.
                dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsQueryTateguReference.ShoriKubun);
                // Table-valued parameter whose one row is the request's ExceptHontaiKey.
                dba.SetParam("UdtTateguHontaiKeyInf", System.Data.SqlDbType.Structured, keyData.List2DataTable());
                //------------------------------------------------
                // プロシージャ実行
                //------------------------------------------------
                hontaiList = dba.ExecProcedure<UdtTateguHontaiInf>();
                //------------------------------------------------
                // 情報取得状態判断
                //------------------------------------------------
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // The failure is recorded but the method does not return, so the surroundings
                    // and planned reads below still run.
                    ret = false;
                }
            }

            //-------------------------------------------------------------------
            // プロシージャ準備
            // 参照用_建具参照_建具周りリスト
            //-------------------------------------------------------------------
            using (var dba = getDataBaseAccess(typeof(ProcedureConstant.ReadSanshoTateguMawariList).Name,
                wsQueryTateguReference.DBConnection.InstanceName, wsQueryTateguReference.DBConnection.UserName, wsQueryTateguReference.DBConnection.Password, wsQueryTateguReference.BukenName))
            {
                // These are the same two parameters as the body read, so this list is filtered by
                // the same key.
                dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsQueryTateguReference.ShoriKubun);
                dba.SetParam("UdtTateguHontaiKeyInf", System.Data.SqlDbType.Structured, keyData.List2DataTable());
                //------------------------------------------------
                // プロシージャ実行
                //------------------------------------------------
                mawariList = dba.ExecProcedure<UdtTateguMawariInf>();
                //------------------------------------------------
                // 情報取得状態判断
                //------------------------------------------------
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // This can clear the flag even if the body read succeeded.
                    ret = false;
                }
            }

            //-------------------------------------------------------------------
            // プロシージャ準備
            // 参照用_建具参照_建具周り企画リスト
            //-------------------------------------------------------------------
            using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadSanshoTateguMawariKikakuList).Name,
                wsQueryTateguReference.DBConnection.InstanceName, wsQueryTateguReference.DBConnection.UserName, wsQueryTateguReference.DBConnection.Password, wsQueryTateguReference.BukenName))
            {
                dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, wsQueryTateguReference.ShoriKubun);
                dba.SetParam("UdtTateguHontaiKeyInf", System.Data.SqlDbType.Structured, keyData.List2DataTable());
                //------------------------------------------------
                // プロシージャ実行
                //------------------------------------------------
                kikakuMawariList = dba.ExecProcedure<UdtTateguMawariKikakuInf>();
                //------------------------------------------------
                // 情報取得状態判断
                //------------------------------------------------
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // After this check, ret reflects all three return values.
                    ret = false;
                }
            }
            //-------------------------------------------------------------
            // 取得状態判断
            //-------------------------------------------------------------
            if (ret)
            {
                // All three lists are assigned together, so the caller gets every list or none of
                // them.
                result.HontaiList = hontaiList;
                result.MawariList = mawariList;
                result.KikakuMawariList = kikakuMawariList;

                // The status is set before returnResponse so the reply carries it.
                this.setStatus(ServiceStatusConstant.GET_TATEGU_REFERENCE_DATA.NORMAL_END);
            }
            else
            {
                // On error, the lists that were read are discarded rather than returned in part.
                this.setStatus(ServiceStatusConstant.GET_TATEGU_REFERENCE_DATA.ERROR);
            }
            //-------------------------------------------------------------
            // 戻り値
            //-------------------------------------------------------------
            return this.returnResponse(result);
        }

	}
}
