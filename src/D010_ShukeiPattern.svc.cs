/*
 * Reads and writes Gaiyo3Kamoku rows for a screen through stored procedures, using the same
 * status-then-returnResponse pattern as the other service classes. GetGaiyo3Kamoku reads the rows
 * directly. GetGaiyo3KamokuSakusei outside reference mode first runs DeleteNoParentShiageMeisai
 * and stops only if that procedure returns ERROR or throws. It then reads rows for the requested
 * pattern. UpdateGaiyo3Kamoku writes the rows, then writes the option row with SHORI_KBN 7, and
 * stops at the first failure.
 */
using System.Collections.Generic;

using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{
	/// <summary>
	/// ファイル管理_集計パターン画面サービスクラス。<br/>
	/// </summary>
	public class D010_ShukeiPattern : KFnServiceBase, ID010_ShukeiPattern
	{
		#region メソッド

		/// <summary>
		/// 3科目データの取得。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		/// <returns>レスポンス。</returns>
		public IEnumerable<UdtGaiyo3KamokuInf> GetGaiyo3Kamoku(WsQueryBukenBase request)
		{
		    IEnumerable<UdtGaiyo3KamokuInf> udtGaiyo3KamokuInfs = null;
			// Unlike the master reads in D010_Gaiyo, this passes request.BukenName to
			// getDataBaseAccess.
			using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadGaiyo3Kamoku).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(GetGaiyo3Kamoku)))
			{
				udtGaiyo3KamokuInfs = dba.ExecProcedure<UdtGaiyo3KamokuInf>();

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU.ERROR_SERVER);
				}
			}

			return this.returnResponse(udtGaiyo3KamokuInfs);
		}

		/// <summary>
		/// 3科目データの取得（科目集計作成）。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		/// <returns>レスポンス。</returns>
		public IEnumerable<UdtGaiyo3KamokuInf> GetGaiyo3KamokuSakusei(WsGaiyo3KamokuSakusei request)
		{
			// The cleanup procedure is skipped in reference mode, and the read below runs either
			// way.
			if (!request.DBConnection.IsReferenceModeServer)
			{
				// 通常モードの場合。
				try
				{
					using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.DeleteNoParentShiageMeisai).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.GetGaiyo3KamokuSakusei)))
					{
						// Only ERROR aborts the method; any other non-SUCCESS return value lets
						// the read go ahead.
						dba.ExecProcedure();
						// 孤立した集計明細インスタンス削除
						if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
						{
							// 孤立した集計明細明細存在
							this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI.ERROR_SERVER);
							// The cast gives the null a type, so the generic returnResponse can
							// infer the element type.
							return this.returnResponse((IEnumerable<UdtGaiyo3KamokuInf>)null);
						}
					}
				}
				catch
				{
					// その他のエラー時
					this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI.ERROR_SERVER);
					// This catch covers only the cleanup step; exceptions from the read below are
					// not caught here.
					return this.returnResponse((IEnumerable<UdtGaiyo3KamokuInf>)null);
				}
			}

			// Declared outside the using block so the rows can be returned after the connection is
			// disposed.
			IEnumerable<UdtGaiyo3KamokuInf> udtGaiyo3KamokuInfs = null;

			using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadGaiyo3KamokuSakusei).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(GetGaiyo3KamokuSakusei)))
			{
				// The client's ShukeiPatternKbn is passed as COM_KMK_SHU_TYPE_KBN.
				dba.SetParam("COM_KMK_SHU_TYPE_KBN", System.Data.SqlDbType.Int, request.ShukeiPatternKbn);
				// CALC_INIT_FLG is always sent as 0 from this method.
				dba.SetParam("CALC_INIT_FLG", System.Data.SqlDbType.Bit, 0);
				// An empty list still produces a structured parameter, so the procedure receives a
				// table with no rows rather than a missing argument.
				dba.SetParam($"{nameof(ProcedureConstant.ReadGaiyo3KamokuSakusei.UdtShumokuKamoku)}", System.Data.SqlDbType.Structured, new List<UdtShumokuKamoku>().List2DataTable());
				udtGaiyo3KamokuInfs = dba.ExecProcedure<UdtGaiyo3KamokuInf>();

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI>(ServiceStatusConstant.D010_GET_GAIYO3_KAMOKU_SAKUSEI.ERROR_SERVER);
				}
			}

			return this.returnResponse(udtGaiyo3KamokuInfs);
		}

		/// <summary>
		/// 科目データを更新。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		public void UpdateGaiyo3Kamoku(WsGaiyo3KamokuInf request)
		{
			// リファレンス専用モードの場合は、更新しない。
			if (request.DBConnection.IsReferenceModeServer)
			{
				// 3科目データ_更新_：正常終了。
				this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU>(ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU.SUCCESS);
				this.returnResponse();
				return;
			}

			// Starts true, and is cleared on any failed step or exception, so finally reports
			// SUCCESS only when both procedures succeed.
			var success = true;

			try
			{
				using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteGaiyo3Kamoku).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateGaiyo3Kamoku)))
				{
					// Sends the whole Gaiyo3KamokuInf collection as one table parameter.
					dba.SetParam($"{nameof(ProcedureConstant.WriteGaiyo3Kamoku.UdtGaiyo3KamokuInf)}", System.Data.SqlDbType.Structured, request.Gaiyo3KamokuInf.List2DataTable());
					dba.ExecProcedure();

					if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						success = false;
						// The option write is skipped, and finally reports ERROR_SERVER.
						return;
					}
				}

				using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteComOption).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateGaiyo3Kamoku)))
				{
					// Uses the same SHORI_KBN 7 as UpdateGaiyo1Inf.
					dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 7);
					dba.SetParam($"{nameof(ProcedureConstant.WriteComOption.UdtMstComOptionInf)}", System.Data.SqlDbType.Structured, new List<UdtMstComOptionInf>() { request.UdtMstComOptionInf }.List2DataTable());
					dba.ExecProcedure();

					if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						success = false;
						return;
					}
				}
			}
			catch
			{
				// The exception is swallowed; the caller receives ERROR_SERVER through finally.
				success = false;
			}
			finally
			{
				if (success)
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU>(ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU>(ServiceStatusConstant.D010_UPDATE_GAIYO3_KAMOKU.ERROR_SERVER);
				}
				// Runs once on every path after the reference-mode check, whether the method
				// succeeded, returned early or caught an exception.
				this.returnResponse();
			}
		}
		#endregion
	}
}
