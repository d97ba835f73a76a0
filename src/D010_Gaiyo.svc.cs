/*
 * Reads master lists and writes settings for a screen, all through stored procedures. Each method
 * opens a DataBaseAccess bound to one procedure and to the request's connection details. It runs
 * the procedure, then sets a SUCCESS or ERROR_SERVER status from the procedure's return value and
 * calls returnResponse. When the connection is in reference mode, the update methods write nothing
 * and report SUCCESS. UpdateGaiyo1Inf and UpdateShiageKbnSetei run two procedures in turn and stop
 * at the first failure; the second is WriteComOption, called with SHORI_KBN 7 and 6 respectively.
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
	/// ファイル管理_概要画面サービスクラス。<br/>
	/// </summary>
	public class D010_Gaiyo : KFnServiceBase, ID010_Gaiyo
	{
		#region メソッド

		/// <summary>
		/// 用途マスタのデータ取得。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		/// <returns>レスポンス。</returns>
		public IEnumerable<UdtMstYotoInf> GetYotoMaster(WsQueryBukenBase request)
		{
		    // Declared outside the using block so the rows can still be returned after the
		    // DataBaseAccess has been disposed.
		    IEnumerable<UdtMstYotoInf> udtMstYotoInfs = null;

			// The procedure name comes from the nested constant type's Name, so renaming that type
			// changes which procedure runs. The fifth argument is null here, whereas the update
			// methods pass request.BukenName.
			using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadYotoMasterList).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, null, null, nameof(GetYotoMaster)))
			{
				// Rows are taken before the return value is checked, so on failure whatever the
				// procedure produced is still returned, with ERROR_SERVER.
				udtMstYotoInfs = dba.ExecProcedure<UdtMstYotoInf>();

				// ReturnValue is only meaningful after ExecProcedure has run, which is why the
				// check follows the call.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus<ServiceStatusConstant.D010_GET_YOTO_MASTER>(ServiceStatusConstant.D010_GET_YOTO_MASTER.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_GET_YOTO_MASTER>(ServiceStatusConstant.D010_GET_YOTO_MASTER.ERROR_SERVER);
				}
			}

			// Called after the using block, so the database access is already disposed when the
			// response is built.
			return this.returnResponse(udtMstYotoInfs);
		}

		/// <summary>
		/// 構造マスタのデータ取得。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		/// <returns>レスポンス。</returns>
		public IEnumerable<UdtMstKozoInf> GetKozoMaster(WsQueryBukenBase request)
		{
		    IEnumerable<UdtMstKozoInf> udtMstKozoInfs = null;

			// Same pattern as GetYotoMaster, but it runs the structure master procedure.
			using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadKozoMasterList).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, null, null, nameof(GetKozoMaster)))
			{
				udtMstKozoInfs = dba.ExecProcedure<UdtMstKozoInf>();

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus<ServiceStatusConstant.D010_GET_KOZO_MASTER>(ServiceStatusConstant.D010_GET_KOZO_MASTER.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_GET_KOZO_MASTER>(ServiceStatusConstant.D010_GET_KOZO_MASTER.ERROR_SERVER);
				}
			}

			// On a non-SUCCESS return value the rows are still passed back, with ERROR_SERVER set.
			return this.returnResponse(udtMstKozoInfs);
		}

		/// <summary>
		/// 概要1データ_更新。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		public void UpdateGaiyo1Inf(WsGaiyo1Inf request)
		{
			// リファレンス専用モードの場合は、更新しない。
			if (request.DBConnection.IsReferenceModeServer)
			{
				// 概要1データ_更新_：正常終了。
				this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO1_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO1_INF.SUCCESS);
				// The response is still produced, so the client sees SUCCESS even though nothing
				// was written.
				this.returnResponse();
				return;
			}

			// Starts true so the finally block reports SUCCESS only when every procedure returns
			// 0; each failing step clears it before returning, and the catch clears it.
			var success = true;

			// The try/catch/finally guarantees exactly one status and one returnResponse on every
			// path, including the early returns and exceptions (reported as ERROR_SERVER).
			try
			{
				// 概要1データを更新。
				using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteGaiyo1).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateGaiyo1Inf)))
				{
					// The single Gaiyo1Inf object is wrapped in a one-element list so
					// List2DataTable can send it as a structured table parameter. The parameter
					// name is the nameof the constant's member, so that member must match the
					// procedure's parameter name.
					dba.SetParam($"{nameof(ProcedureConstant.WriteGaiyo1.UdtGaiyo1Inf)}", System.Data.SqlDbType.Structured, new List<UdtGaiyo1Inf> { request.Gaiyo1Inf }.List2DataTable());
					dba.ExecProcedure();

					// Any value other than SUCCESS stops the method here, so WriteComOption runs
					// only after this write has succeeded.
					if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						success = false;
						// This return still passes through finally, which reports ERROR_SERVER
						// because success was just cleared.
						return;
					}
				}

				// その他オプションの集計区分設定を更新する。
				using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteComOption).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateGaiyo1Inf)))
				{
					// SHORI_KBN is 7 here and in UpdateGaiyo3Kamoku; UpdateShiageKbnSetei sends 6
					// to the same procedure.
					dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 7);
					// Sends the client-supplied option row as it stands, as a one-row table.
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
				// The exception is swallowed rather than rethrown, so the caller receives
				// ERROR_SERVER through finally instead of a fault.
				success = false;
			}
			finally
			{
				if (success)
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO1_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO1_INF.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO1_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO1_INF.ERROR_SERVER);
				}
				this.returnResponse();
			}
		}

		/// <summary>
		/// 種別集計区分設定データ_更新。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		public void UpdateShiageKbnSetei(WsShiageKbnSetei request)
		{
			// リファレンス専用モードの場合は、更新しない。
			if (request.DBConnection.IsReferenceModeServer)
			{
				// 種別集計区分設定データ_更新_：正常終了。
				this.setStatus<ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI>(ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI.SUCCESS);
				this.returnResponse();
				return;
			}

			// Same flag pattern as UpdateGaiyo1Inf: it starts true, and any failed step or
			// exception clears it before finally reports.
			var success = true;
			try
			{
				// 種別集計区分設定データを更新。
				using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShiageKbnSetei).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateShiageKbnSetei)))
				{
					// ShiageKbnSetei is already a collection, so it converts to a multi-row table
					// directly, with no wrapping list.
					dba.SetParam($"{nameof(ProcedureConstant.WriteShiageKbnSetei.UdtShiageKbnSeteiInf)}", System.Data.SqlDbType.Structured, request.ShiageKbnSetei.List2DataTable());
					dba.ExecProcedure();

					if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						success = false;
						return;
					}
				}

				// オプションデータの集計区分（内部・外部・雑損益）のパターンも設定する。
				{
					// Only the six COM_ aggregation fields are copied from the request. Every
					// other property of the option row keeps its default value, and SHORI_KBN 6
					// below tells the procedure which kind of update is being done.
					var udtMstComOptionInf = new UdtMstComOptionInf()
					{
						COM_NAIBU_SHIAGE_SHUKEI_KBN = request.COM_NAIBU_SHIAGE_SHUKEI_KBN,
						COM_SHIAGE_DEF_NAIBU = request.COM_SHIAGE_DEF_NAIBU,
						COM_GAIBU_SHIAGE_SHUKEI_KBN = request.COM_GAIBU_SHIAGE_SHUKEI_KBN,
						COM_SHIAGE_DEF_GAIBU = request.COM_SHIAGE_DEF_GAIBU,
						COM_ZATSU_SHIAGE_SHUKEI_KBN = request.COM_ZATSU_SHIAGE_SHUKEI_KBN,
						COM_SHIAGE_DEF_ZATSU = request.COM_SHIAGE_DEF_ZATSU
					};

					using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteComOption).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateShiageKbnSetei)))
					{
						// The value 6 differs from the 7 used by the other callers of
						// WriteComOption.
						dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, 6);
						dba.SetParam($"{nameof(ProcedureConstant.WriteComOption.UdtMstComOptionInf)}", System.Data.SqlDbType.Structured, new List<UdtMstComOptionInf>() { udtMstComOptionInf }.List2DataTable());
						dba.ExecProcedure();

						if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							success = false;
							// Returning here still runs finally with success false.
							return;
						}
					}
				}
			}
			catch
			{
				// Exceptions from either procedure end up here and are reported as ERROR_SERVER.
				success = false;
			}
			finally
			{
				if (success)
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI>(ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI>(ServiceStatusConstant.D010_UPDATE_SHIAGE_KBN_SETEI.ERROR_SERVER);
				}
				// This is the only call to returnResponse after the reference-mode check, so it
				// covers the success, early-return and exception paths alike.
				this.returnResponse();
			}
		}

		/// <summary>
		/// ３科目集計パターン_更新。
		/// </summary>
		/// <param name="request">リクエスト。</param>
		public void UpdateGaiyo3TypeInf(WsGaiyo3TypeInf request)
		{
			// リファレンス専用モードの場合は、更新しない。
			if (request.DBConnection.IsReferenceModeServer)
			{
				// 3科目集計パターン_更新_：正常終了。
				this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF.SUCCESS);
				this.returnResponse();
				return;
			}

			// Only one procedure runs and there is no try/catch, so an exception leaves this
			// method without setting a status or calling returnResponse.
			using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteGaiyo3Type).Name, request.DBConnection.InstanceName, request.DBConnection.UserName, request.DBConnection.Password, request.BukenName, null, nameof(this.UpdateGaiyo3TypeInf)))
			{
				// Gaiyo3TypeInf is sent as a multi-row table parameter.
				dba.SetParam($"{nameof(ProcedureConstant.WriteGaiyo3Type.UdtGaiyo3TypeInf)}", System.Data.SqlDbType.Structured, request.Gaiyo3TypeInf.List2DataTable());
				dba.ExecProcedure();

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF.SUCCESS);
				}
				else
				{
					this.setStatus<ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF>(ServiceStatusConstant.D010_UPDATE_GAIYO3_TYPE_INF.ERROR_SERVER);
				}
			}
			// Reached on both the SUCCESS and the ERROR_SERVER outcomes once the using block has
			// disposed the connection.
			this.returnResponse();
		}

		#endregion
	}
}
