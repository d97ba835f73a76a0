/*
 * Exposes four WCF service operations, each running one stored procedure and reporting a
 * per-operation status. Every operation takes the same path: it picks a target name (the request's
 * BukenName, or a fixed default when that is null) and opens a DataBaseAccess for the procedure
 * named by a ProcedureConstant nested type, using the request's connection credentials. It then
 * binds parameters, executes, maps the procedure's return value to SUCCESS or ERROR through
 * setStatus, and calls returnResponse. Three operations read rows into typed lists. The write
 * operation sends a whole list as one table parameter and skips the database when the connection
 * is in server reference mode.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;


namespace K_FN_SERVER
{
	/// <summary>
	///システム名     ：Ｆｆ２
	///サブシステム名 ：Ｆｆ２−Ｆｎ
	///クラス名       ：S180_TateguKanrenMasterMaintenance(S180_TateguKanrenMasterMaintenance.svc.cs)
	///バージョン     ：０．０．１
	///日付           ：20150515
	///概要           ：建具関連マスタメンテナンスＷＣＦサービスクラスです。
	///更新履歴       ：０．０．１　新規作成　　　　
	///</summary>
	public class S180_TateguKanrenMasterMaintenance : KFnServiceBase, IS180_TateguKanrenMasterMaintenance
	{
		#region 建具関連情報取得メソッド

		/// <summary>
		/// 建具関連情報取得メソッド
		/// </summary>
		/// <param name="mstTateguKanrenKeyInf">下期新規要望修正 WS建具関連情報マスタキー情報</param>
		/// <returns>下期新規要望修正 UDTマスタ建具関連情報リストを返します</returns>
		public IEnumerable<UdtMstTateguKanrenInf> GetTateguKanrenInf(WsMstTateguKanrenKeyInf mstTateguKanrenKeyInf)
		{
            // Only a null BukenName falls back to the default; any non-null value, including an
            // empty string, is passed through unchanged as the last argument of getDataBaseAccess.
            string bukenName = "";
            if (mstTateguKanrenKeyInf.BukenName == null)
            {
                bukenName = "ＦＮ基本情報";
            }
            else
            {
                bukenName = mstTateguKanrenKeyInf.BukenName;
            }
            // The first argument is the simple name of the nested ProcedureConstant type, taken
            // from typeof(...).Name rather than a literal, so it follows any rename of that type.
            // The using block disposes the access object when the method returns or throws.
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadTateguKanrenMasterList).Name, mstTateguKanrenKeyInf.DBConnection.InstanceName, mstTateguKanrenKeyInf.DBConnection.UserName, mstTateguKanrenKeyInf.DBConnection.Password, bukenName))
            {

                // Six filter values from the key object are bound by name, two as Bit and four as
                // Int, and none is checked for null here.
                dataBaseAccess.SetParam("GARASU_FLG", SqlDbType.Bit, mstTateguKanrenKeyInf.GlassFlag);
                dataBaseAccess.SetParam("NAIGAI_KBN", SqlDbType.Int, mstTateguKanrenKeyInf.NaigaiKbn);
                dataBaseAccess.SetParam("HONTAI_KAMOKU_CD_KBN", SqlDbType.Int, mstTateguKanrenKeyInf.KamokuCodeKbn);
                dataBaseAccess.SetParam("HONTAI_SHUKEI_CD_KBN", SqlDbType.Int, mstTateguKanrenKeyInf.ShukeiCode);
                dataBaseAccess.SetParam("TATEGU_KEIJO_TYPE_CD", SqlDbType.Int, mstTateguKanrenKeyInf.TateguKeijoType);
                dataBaseAccess.SetParam("HABAKI_KETSUJO_FLG", SqlDbType.Bit, mstTateguKanrenKeyInf.HabakiKetujoFlag);
                // ExecProcedure<T> maps the result rows to UdtMstTateguKanrenInf, and this list is
                // handed to returnResponse below whether the status ends up SUCCESS or ERROR.
                IEnumerable<UdtMstTateguKanrenInf> returnData = dataBaseAccess.ExecProcedure<UdtMstTateguKanrenInf>();

                // Only the SUCCESS return value counts as success; any other value sets ERROR, so
                // the client must check the status before trusting the returned list.
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // 正常終了
                    setStatus(ServiceStatusConstant.S180_GET_TATEGU_KANREN_INF.SUCCESS);
                }
                else
                {
                    // エラー
                    setStatus(ServiceStatusConstant.S180_GET_TATEGU_KANREN_INF.ERROR);
                }

                // 終了
                return returnResponse(returnData);
            }
		}
		#endregion

		#region 建具関連情報登録メソッド

		/// <summary>
		/// 建具関連情報登録メソッド
		/// </summary>
		/// <param name="mstTateguKanrenInf">下期新規要望修正 WS建具関連情報マスタ情報</param>
		public void WriteTateguKanrenInf(WsMstTateguKanrenInf mstTateguKanrenInf)
		{
            // 参照モード（サーバー）の場合
            if( mstTateguKanrenInf.DBConnection.IsReferenceModeServer ) {
                // Server reference mode reports SUCCESS without opening a connection or writing
                // anything, so the client sees the same status as after a real write.
                setStatus(ServiceStatusConstant.S180_WRITE_TATEGU_KANREN_INF.SUCCESS);	

                // 終了
                returnResponse();
                // Without this early return, execution would fall through and run the write
                // procedure even in reference mode.
                return;
            }
            // The target name is chosen only after the reference-mode check, so a null BukenName
            // has no effect in that mode.
            string bukenName = "";
            if (mstTateguKanrenInf.BukenName == null)
            {
                bukenName = "ＦＮ基本情報";
            }
            else
            {
                bukenName = mstTateguKanrenInf.BukenName;
            }
            // The entire TateguKanrenMasterInf list is converted to one DataTable and sent as a
            // single Structured (table-valued) parameter, so all rows reach the procedure in one
            // call. Here ExecProcedure yields no rows; only its return value is checked.
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.WriteTateguKanrenMaster).Name, mstTateguKanrenInf.DBConnection.InstanceName, mstTateguKanrenInf.DBConnection.UserName, mstTateguKanrenInf.DBConnection.Password, bukenName))
            {

				
				// SPに渡す引数をセットする
                dataBaseAccess.SetParam("UdtMstTateguKanrenInf", SqlDbType.Structured, DataObjectUtility.List2DataTable(mstTateguKanrenInf.TateguKanrenMasterInf));

                // プロシージャの実行
                dataBaseAccess.ExecProcedure();
				
				// プロシージャの戻り値が０の場合				
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // 正常終了
                    setStatus(ServiceStatusConstant.S180_WRITE_TATEGU_KANREN_INF.SUCCESS);
                }
                else
                {
                    // エラー
                    setStatus(ServiceStatusConstant.S180_WRITE_TATEGU_KANREN_INF.ERROR);
                }

                // 終了
                returnResponse();
            }
		}
		#endregion

		#region 仕上名称一覧取得メソッド

		/// <summary>
		/// 仕上名称一覧取得メソッド
		/// </summary>
		/// <param name="meishoMasterComInf">下期新規要望修正 WSマスタメンテナンス名称マスタ共通情報</param>
		/// <returns>下期新規要望修正 UDTマスタ仕上名称情報リストを返します</returns>
		public IEnumerable<UdtMstShiageNmInf> GetShiageNmList(WsMeishoMasterComInf meishoMasterComInf)
		{
            // The fallback is the same null-only rule as the other operations. This method and
            // GetKikakuNmList take the same request type and differ only in procedure, result type
            // and status constants.
            string bukenName = "";
            if (meishoMasterComInf.BukenName == null)
            {
                bukenName = "ＦＮ基本情報";
            }
            else
            {
                bukenName = meishoMasterComInf.BukenName;
            }
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadShiageMeishoAllList).Name, meishoMasterComInf.DBConnection.InstanceName, meishoMasterComInf.DBConnection.UserName, meishoMasterComInf.DBConnection.Password, bukenName))
            {

                // SHORI_KBN carries the request's processing kind and MEISHO_MST_DB its master
                // name; both are forwarded without checks.
                dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, meishoMasterComInf.ShoriKubun);
                dataBaseAccess.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, meishoMasterComInf.MeishoMasterName); //DB名→マスタテーブル名もつように修正
                IEnumerable<UdtMstShiageNmInf> returnData = dataBaseAccess.ExecProcedure<UdtMstShiageNmInf>();

                // The returned list goes to returnResponse on both the SUCCESS and the ERROR path,
                // so callers must read the status first.
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // 正常終了
                    setStatus(ServiceStatusConstant.S180_GET_SHIAGE_NM_LIST.SUCCESS);
                }
                else
                {
                    // エラー
                    setStatus(ServiceStatusConstant.S180_GET_SHIAGE_NM_LIST.ERROR);
                }

                // 終了
                return returnResponse(returnData);
            }
		}
		#endregion

		#region 規格名称一覧取得メソッド

		/// <summary>
		/// 規格名称一覧取得メソッド
		/// </summary>
		/// <param name="meishoMasterComInf">下期新規要望修正 WSマスタメンテナンス名称マスタ共通情報</param>
		/// <returns>下期新規要望修正 UDTマスタ規格名称情報リストを返します</returns>
		public IEnumerable<UdtMstKikakuNmInf> GetKikakuNmList(WsMeishoMasterComInf meishoMasterComInf)
		{
            // The target name is chosen exactly as in GetShiageNmList.
            string bukenName = "";
            if (meishoMasterComInf.BukenName == null)
            {
                bukenName = "ＦＮ基本情報";
            }
            else
            {
                bukenName = meishoMasterComInf.BukenName;
            }
            using (DataBaseAccess dataBaseAccess = getDataBaseAccess(typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name, meishoMasterComInf.DBConnection.InstanceName, meishoMasterComInf.DBConnection.UserName, meishoMasterComInf.DBConnection.Password, bukenName))
            {

                // The same two parameter names and types are bound as in GetShiageNmList; only the
                // procedure, ReadKikakuMeishoAllList, differs.
                dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, meishoMasterComInf.ShoriKubun);
                dataBaseAccess.SetParam("MEISHO_MST_DB", SqlDbType.VarChar, meishoMasterComInf.MeishoMasterName); //DB名→マスタテーブル名もつように修正
                IEnumerable<UdtMstKikakuNmInf> returnData = dataBaseAccess.ExecProcedure<UdtMstKikakuNmInf>();

                // Any return value other than SUCCESS yields the ERROR status for this operation.
                if (dataBaseAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // 正常終了
                    setStatus(ServiceStatusConstant.S180_GET_KIKAKU_NM_LIST.SUCCESS);
                }
                else
                {
                    // エラー
                    setStatus(ServiceStatusConstant.S180_GET_KIKAKU_NM_LIST.ERROR);
                }

                // 終了
                return returnResponse(returnData);
            }
		}

		#endregion
	}
}
