/*
 * Reads name-master, option, user, finishing-list and related rows by running stored procedures
 * through DataBaseAccess and mapping each result row to a typed record. A call gets a
 * DataBaseAccess from getDataBaseAccess, passing a procedure name taken from a nested type of
 * ProcedureConstant and the caller's instance, user name and password. It adds ws.BukenName as a
 * fifth argument when the query targets that database, then sets named parameters, runs
 * ExecProcedure, and records SUCCEED or FAILED through setStatus before handing the result to
 * returnResponse. The name-master readers choose the procedure and its parameters by the request's
 * ShoriKbn. The combined finishing-list reader chains several reads and an optional Haita write,
 * folding their outcomes into one flag. The class declares no fields, so each call depends only on
 * its request object and on the inherited setStatus and returnResponse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SYMETEC_SERVER_LIB.DataBase;
using SYMETEC_SERVER_LIB.Constant;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;

namespace K_FN_SERVER
{

    /// <summary>
    /// Each query runs inside its own using block, so no DataBaseAccess outlives the statement that
    /// created it. GetComOptionInf collapses its rows to one record and GetShiageListKikakuSaimoku
    /// builds a composite response; every other method passes its typed rows through
    /// returnResponse.
    /// </summary>
    public class Z010_DataLoader : KFnServiceBase, IZ010_DataLoader
    {
        /// <summary>
		/// 工事目的名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstShumokuNmInf> GetShumokuNmInf(
			WsMeishoMasterInf ws)
		{
			// Starts as null, so a failure before any ExecProcedure call gives null rather than an
			// empty sequence, and callers must handle both.
			IEnumerable<UdtMstShumokuNmInf> lst_UdtInfo = null;
			try
			{
				// Declared outside the switch so the status check after it can read ReturnValue
				// from whichever branch ran. If ShoriKbn matches none of the three cases, dba
				// stays null, reading ReturnValue throws, and the catch records FAILED with a null
				// list.
				DataBaseAccess dba = null;


				// ws.ShoriKbn is an int compared with the request type's SHORI_KBN labels. The
				// number actually sent to the procedure comes from this class's own SHORI_KBN
				// enum, so the two enums are tied together only by the pairing written in each
				// case.
				switch (ws.ShoriKbn)
				{
					// KETSUGO_MEI calls the combined-name procedure in the BukenName database and
					// sends no parameters at all.
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoShumokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							// ExecProcedure maps the procedure's result rows onto
							// UdtMstShumokuNmInf. The assignment happens before ReturnValue is
							// examined, so rows from a non-SUCCESS run still reach the caller.
							lst_UdtInfo = dba.ExecProcedure<UdtMstShumokuNmInf>();
						}
						break;
					// MEISHO_MASTER uses the four-argument getDataBaseAccess without BukenName and
					// names the master database through the MEISHO_MST_DB parameter instead.
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShumokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							// For example, this branch sends SHORI_KBN = 1 with
							// ws.MeishoMasterName. The MEISHO_TSUIKA branch below sends 2 with a
							// null master name and opens against BukenName.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShumokuNmInf>();
						}
						break;
					// MEISHO_TSUIKA reuses the MEISHO_MASTER procedure. Only the SHORI_KBN value,
					// the BukenName connection argument and the master-name parameter differ
					// between the two calls.
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShumokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							// An explicit null is sent so the parameter is still declared even
							// though this mode takes no master-database name.
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShumokuNmInf>();
						}
						break;
				}

				// Runs after the using block has ended and reads ReturnValue from the last
				// DataBaseAccess assigned. Only an exact SUCCESS code yields SUCCEED.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHUMOKU_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHUMOKU_NM_INF.FAILED);
				}
			}
			catch
			{
				// Any exception lands here, including a null ws, a null DBConnection on the taken
				// branch, or an unmatched ShoriKbn. The list keeps whatever value it had when the
				// exception was thrown.
				this.setStatus(ServiceStatusConstant.Z010_GET_SHUMOKU_NM_INF.FAILED);
			}

			// The same list is returned on success and on failure, so a caller must consult the
			// status to tell a failed read from a genuinely empty one.
			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事科目名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstKamokuNmInf> GetKamokuNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstKamokuNmInf> lst_UdtInfo = null;
			try
			{
				DataBaseAccess dba = null;

				// Same three-way dispatch as GetShumokuNmInf, using the Kamoku procedures and
				// UdtMstKamokuNmInf rows. An unmatched ShoriKbn again ends in FAILED through the
				// null dba.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoKamokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstKamokuNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKamokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							// Sends SHORI_KBN = 1 and the master name on the four-argument
							// connection, exactly as the other MEISHO_MASTER branches do.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstKamokuNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKamokuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstKamokuNmInf>();
						}
						break;
				}

				// The status pair here is Z010_GET_KAMOKU_NM_INF. When this method is used as a
				// template, the procedure types, the row type and these codes must all be switched
				// together.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_KAMOKU_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_KAMOKU_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_KAMOKU_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事部位名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstBuiNmInf> GetBuiNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstBuiNmInf> lst_UdtInfo = null;
			try
			{
				DataBaseAccess dba = null;

				// Accepts a fourth value, SHIAGE_HIROI, that no other name reader in this class
				// handles.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						// The KETSUGO_MEI branch is parameterless, as in the other readers.
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoBuiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstBuiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadBuiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstBuiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadBuiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstBuiNmInf>();
						}
						break;
					// SHIAGE_HIROI sends SHORI_KBN = 3 and opens against BukenName like
					// MEISHO_TSUIKA, yet still passes ws.MeishoMasterName. In this method it is
					// the only branch that supplies both a BukenName connection and a
					// master-database name.
					case (int)WsMeishoMasterInf.SHORI_KBN.SHIAGE_HIROI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadBuiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.SHIAGE_HIROI);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstBuiNmInf>();
						}
						break;
				}

				// Whichever of the four branches ran, its DataBaseAccess is the one whose
				// ReturnValue decides the Z010_GET_BUI_NM_INF status.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_BUI_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_BUI_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_BUI_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事集計表名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstShukeiNmInf> GetShukeiNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstShukeiNmInf> lst_UdtInfo = null;
			try
			{
				DataBaseAccess dba = null;

				// Accepts only KETSUGO_MEI, MEISHO_MASTER and MEISHO_TSUIKA. A SHIAGE_HIROI
				// request, which GetBuiNmInf accepts, falls through every case here and ends in
				// FAILED with a null list.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoShukeiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstShukeiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShukeiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShukeiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShukeiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							// MEISHO_TSUIKA sends SHORI_KBN = 2 and a null master name while
							// opening against BukenName.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShukeiNmInf>();
						}
						break;
				}

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHUKEI_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHUKEI_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHUKEI_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事内外名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstNaigaiNmInf> GetNaigaiNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstNaigaiNmInf> lst_UdtInfo = null;
			try
			{
				DataBaseAccess dba = null;

				// Same shape as GetShukeiNmInf. Only the Naigai procedure types, the
				// UdtMstNaigaiNmInf row type and the status codes differ.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoNaigaiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstNaigaiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadNaigaiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							// The master database is chosen by this parameter, not by the
							// connection, since this branch passes no BukenName.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstNaigaiNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadNaigaiMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstNaigaiNmInf>();
						}
						break;
				}

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_NAIGAI_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_NAIGAI_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_NAIGAI_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事区分名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstShiageKbnNmInf> GetShiageKbnNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstShiageKbnNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				// Accepts a fourth value, SAIMOKU_COPY, alongside the usual three.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoShiageKbnMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstShiageKbnNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShiageKbnNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShiageKbnNmInf>();
						}
						break;
					// SAIMOKU_COPY sends SHORI_KBN = 4 with BukenName and a null master name.
					// Every argument matches MEISHO_TSUIKA except that code.
					case (int)WsMeishoMasterInf.SHORI_KBN.SAIMOKU_COPY:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageKbnMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.SAIMOKU_COPY);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShiageKbnNmInf>();
						}
						break;
				}

				// Outcomes are reported under the Z010_GET_SHIAGE_KUBUN_NM_INF constants.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KUBUN_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KUBUN_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KUBUN_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 室タイプ名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstHeyaTypeNmInf> GetHeyaTypeNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstHeyaTypeNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				// Same three-way dispatch as the other name readers, with the HeyaType procedures
				// and rows. Any other ShoriKbn value leads to FAILED.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoHeyaTypeMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaTypeNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadHeyaTypeMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaTypeNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadHeyaTypeMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							// Sends SHORI_KBN = 2 with a null MEISHO_MST_DB; the target database
							// comes from BukenName on the connection.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaTypeNmInf>();
						}
						break;
				}

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_TYPE_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_TYPE_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_TYPE_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 室名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstHeyaNmInf> GetHeyaNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstHeyaNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				// Same three-way dispatch with the Heya procedures and UdtMstHeyaNmInf rows.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoHeyaMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadHeyaMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							// MEISHO_MASTER here again sends 1 together with the master name, on a
							// connection opened without BukenName.
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadHeyaMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstHeyaNmInf>();
						}
						break;
				}

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_HEYA_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 場所名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstBashoNmInf> GetBashoNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstBashoNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				// Same three-way dispatch with the Basho procedures and UdtMstBashoNmInf rows.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoBashoMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							lst_UdtInfo = dba.ExecProcedure<UdtMstBashoNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadBashoMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
							lst_UdtInfo = dba.ExecProcedure<UdtMstBashoNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadBashoMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
							dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
							lst_UdtInfo = dba.ExecProcedure<UdtMstBashoNmInf>();
						}
						break;
				}

				// As in the other switch readers, the status comes from the ReturnValue of the
				// branch that ran, read after its using block.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_BASHO_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_BASHO_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_BASHO_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 仕上名情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstShiageNmInf> GetShiageNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstShiageNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				switch (ws.ShoriKbn)
				{
					// Unlike the readers above, KETSUGO_MEI here sends KAMOKU_CD_KBN, and it does
					// so even when ws.KamokuCodeKbn is null.
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoShiageMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
							lst_UdtInfo = dba.ExecProcedure<UdtMstShiageNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						// A non-null KamokuCodeKbn selects ReadShiageMeishoList and passes the
						// code. A null one selects ReadShiageMeishoAllList and omits KAMOKU_CD_KBN
						// entirely. For example, KamokuCodeKbn = 2 sends SHORI_KBN = 1, the master
						// name and KAMOKU_CD_KBN = 2, while null sends only the first two to the
						// All procedure.
						if (ws.KamokuCodeKbn != null)
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageMeishoList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
								dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
								lst_UdtInfo = dba.ExecProcedure<UdtMstShiageNmInf>();
							}
						}
						else
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
								lst_UdtInfo = dba.ExecProcedure<UdtMstShiageNmInf>();
							}
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						// Same null test as the MEISHO_MASTER branch, but both procedures open
						// against BukenName with a null master name and SHORI_KBN = 2.
						if (ws.KamokuCodeKbn != null)
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageMeishoList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
								dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
								lst_UdtInfo = dba.ExecProcedure<UdtMstShiageNmInf>();
							}
						}
						else
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageMeishoAllList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
								lst_UdtInfo = dba.ExecProcedure<UdtMstShiageNmInf>();
							}
						}
						break;
				}

				// The status check covers all four inner branches, since each of them assigns dba.
				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 企画名称情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstKikakuNmInf> GetKikakuNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstKikakuNmInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;

				// Mirrors GetShiageNmInf branch for branch with the Kikaku procedures. KETSUGO_MEI
				// always sends KAMOKU_CD_KBN, and the name-master cases switch to
				// ReadKikakuMeishoAllList when KamokuCodeKbn is null.
				switch (ws.ShoriKbn)
				{
					case (int)WsMeishoMasterInf.SHORI_KBN.KETSUGO_MEI:
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKetsugoKikakuMeishoList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
						{
							dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
							lst_UdtInfo = dba.ExecProcedure<UdtMstKikakuNmInf>();
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_MASTER:
						// The null test decides both the procedure and whether the KAMOKU_CD_KBN
						// parameter is declared at all.
						if (ws.KamokuCodeKbn != null)
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadKikakuMeishoList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
								dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
								lst_UdtInfo = dba.ExecProcedure<UdtMstKikakuNmInf>();
							}
						}
						else
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
								lst_UdtInfo = dba.ExecProcedure<UdtMstKikakuNmInf>();
							}
						}
						break;
					case (int)WsMeishoMasterInf.SHORI_KBN.MEISHO_TSUIKA:
						if (ws.KamokuCodeKbn != null)
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadKikakuMeishoList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
								dba.SetParam("KAMOKU_CD_KBN", SqlDbType.Int, ws.KamokuCodeKbn);
								lst_UdtInfo = dba.ExecProcedure<UdtMstKikakuNmInf>();
							}
						}
						else
						{
							using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadKikakuMeishoAllList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
							{
								dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_TSUIKA);
								dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, null);
								lst_UdtInfo = dba.ExecProcedure<UdtMstKikakuNmInf>();
							}
						}
						break;
				}

				if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_KIKAKU_NM_INF.SUCCEED);
				}
				else
				{
					this.setStatus(ServiceStatusConstant.Z010_GET_KIKAKU_NM_INF.FAILED);
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_KIKAKU_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 仕上名称グループ情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstShiageMeishoGrpInf> GetShiageGroupNmInf(
			WsMeishoMasterInf ws)
		{
			IEnumerable<UdtMstShiageMeishoGrpInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Ignores ws.ShoriKbn and ws.BukenName. The method always opens the four-argument
				// connection and sends SHORI_KBN = MEISHO_MASTER with ws.MeishoMasterName.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageMeishoGrpList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
				{
					dba.SetParam("SHORI_KBN", SqlDbType.Int, SHORI_KBN.MEISHO_MASTER);
					dba.SetParam("MEISHO_MST_DB", SqlDbType.Text, ws.MeishoMasterName);
					lst_UdtInfo = dba.ExecProcedure<UdtMstShiageMeishoGrpInf>();

					// Checked inside the using block, so there is no null-dba path here. FAILED
					// comes only from a non-SUCCESS ReturnValue or from an exception.
					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_GROUP_NM_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_GROUP_NM_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_GROUP_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 概要①情報のデータを取得する
		/// </summary>
		public IEnumerable<UdtGaiyo1Inf> GetGaiyo1Inf(
			WsQueryBukenBase wsBukenBase)
		{
			IEnumerable<UdtGaiyo1Inf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Reads from the BukenName database with no parameters, so the result depends only
				// on the connection fields of wsBukenBase.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadGaiyo1).Name,
							wsBukenBase.DBConnection.InstanceName,
							wsBukenBase.DBConnection.UserName,
							wsBukenBase.DBConnection.Password,
							wsBukenBase.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtGaiyo1Inf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO1_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO1_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO1_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 概要③情報のデータを取得する
		/// </summary>
		public IEnumerable<UdtGaiyo3TypeInf> GetGaiyo3TypeInf(
			WsQueryBukenBase wsBukenBase)
		{
			IEnumerable<UdtGaiyo3TypeInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Same single-procedure pattern as GetGaiyo1Inf, returning UdtGaiyo3TypeInf rows.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadGaiyo3Type).Name,
							wsBukenBase.DBConnection.InstanceName,
							wsBukenBase.DBConnection.UserName,
							wsBukenBase.DBConnection.Password,
							wsBukenBase.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtGaiyo3TypeInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO3_TYPE_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO3_TYPE_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_GAIYO3_TYPE_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 自動演算式名取得情報
		/// </summary>
		public IEnumerable<UdtMstAutoEnzanInf> GetAutoEnzanInf(
			WsQueryBukenBase ws)
		{
			IEnumerable<UdtMstAutoEnzanInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Single parameterless procedure in the BukenName database, mapped to
				// UdtMstAutoEnzanInf.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadAutoEnzanShikiList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtMstAutoEnzanInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_AUTO_ENZAN_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_AUTO_ENZAN_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_AUTO_ENZAN_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 単位マスタ情報
		/// </summary>
		public IEnumerable<UdtMstTaniInf> GetTaniNmInf(
			WsQueryBukenBase ws)
		{
			IEnumerable<UdtMstTaniInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Single parameterless procedure in the BukenName database, mapped to
				// UdtMstTaniInf.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadTaniMasterList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtMstTaniInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_TANI_NM_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_TANI_NM_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_TANI_NM_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 担当者情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstUserInf> GetTantoshaInf(
			DObjDBConnectionInfo con)
		{
			IEnumerable<UdtMstUserInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Takes a bare DObjDBConnectionInfo, so it never names a BukenName database and
				// always uses the four-argument getDataBaseAccess.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadUserList).Name,
							con.InstanceName,
							con.UserName,
							con.Password))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtMstUserInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_TANTOSHA_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_TANTOSHA_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_TANTOSHA_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 共通オプション情報DBのデータを取得する
		/// </summary>
		public UdtMstComOptionInf GetComOptionInf(
			WsQueryBukenBase ws)
		{
			// Initialised to an empty list rather than null. This keeps the Count() test below,
			// which runs outside the try, working when getDataBaseAccess or ExecProcedure throws
			// before assignment.
			IEnumerable<UdtMstComOptionInf> lst_UdtInfo = new List<UdtMstComOptionInf>();
			// Default answer: a freshly constructed record that goes back whenever no row arrives.
			UdtMstComOptionInf comOptionInf = new UdtMstComOptionInf();

			try
			{
				DataBaseAccess dba = null;
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadComOptionList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtMstComOptionInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_COM_OPTION_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_COM_OPTION_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_COM_OPTION_INF.FAILED);
			}

			// Collapses the rows to a single record. With three rows only the first is kept; with
			// none, or after a caught failure, the default constructed above is returned.
			if (lst_UdtInfo.Count() > 0)
			{
				comOptionInf = lst_UdtInfo.First();
			}

			return this.returnResponse(comOptionInf);
		}

		/// <summary>
		/// 共通オプション各種設定情報DBのデータを取得する
		/// </summary>
		public IEnumerable<UdtMstCalcOptionInf> GetCalcOptionInf(
			WsCalcOptionKeyInf ws)
		{
			IEnumerable<UdtMstCalcOptionInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadCalcOptionList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					// The three keys come straight from the request with no defaulting. SHORI_KBN
					// here is the request's own value, not this class's enum.
					dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
					dba.SetParam("OPT_KBN", SqlDbType.Int, ws.OPT_KBN);
					dba.SetParam("OPT_CD", SqlDbType.Int, ws.OPT_CD);

					lst_UdtInfo = dba.ExecProcedure<UdtMstCalcOptionInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_CALC_OPTION_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_CALC_OPTION_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_CALC_OPTION_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 学習情報
		/// </summary>
		public IEnumerable<UdtMstGakushuInf> GetGakushuInf(
			DObjDBConnectionInfo con)
		{
			IEnumerable<UdtMstGakushuInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Like GetTantoshaInf, this works from a bare connection object with no BukenName
				// and sends no parameters.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadGakushuMasterList).Name,
							con.InstanceName,
							con.UserName,
							con.Password))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtMstGakushuInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAKUSHU_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_GAKUSHU_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_GAKUSHU_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 工事区分設定情報のデータを取得する
		/// </summary>
		public IEnumerable<UdtShiageKbnSeteiInf> GetShiageKbnSeteiInf(
			WsQueryBukenBase ws)
		{
			IEnumerable<UdtShiageKbnSeteiInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Single parameterless procedure in the BukenName database, mapped to
				// UdtShiageKbnSeteiInf.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageKbnSetei).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtShiageKbnSeteiInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KBN_SETEI_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KBN_SETEI_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KBN_SETEI_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 仕上リスト情報のデータを取得する
		/// </summary>
		public IEnumerable<UdtShiageListInf> GetShiageListInf(
			WsQueryShiageList ws)
		{
			// Starts as an empty list, so unlike most readers here, a failure before ExecProcedure
			// gives an empty sequence rather than null.
			IEnumerable<UdtShiageListInf> lst_UdtInfo = new List<UdtShiageListInf>();

			try
			{
				DataBaseAccess dba = null;
				// A null or empty BukenName selects the DB-level procedure on the four-argument
				// connection; any other value selects ReadShiageList against that database. The
				// same three parameters are sent either way.
				if (string.IsNullOrEmpty(ws.BukenName))
				{
					//物件キーがない
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageListDB).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						// SHIAGE_CD_SORT travels as SqlDbType.Char, while the other two parameters
						// are Int.
						dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, ws.SHIAGE_CD_SORT);
						lst_UdtInfo = dba.ExecProcedure<UdtShiageListInf>();
						if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.SUCCEED);
						}
						else
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.FAILED);
						}
					}
				}
				else
				{
					//物件キーあり
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, ws.SHIAGE_CD_SORT);
						lst_UdtInfo = dba.ExecProcedure<UdtShiageListInf>();
						if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.SUCCEED);
						}
						else
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.FAILED);
						}
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 仕上リスト企画情報のデータを取得する
		/// </summary>
		public IEnumerable<UdtShiageListKikakuInf> GetShiageKikakuListInf(
			WsQueryShiageList ws)
		{
			IEnumerable<UdtShiageListKikakuInf> lst_UdtInfo = new List<UdtShiageListKikakuInf>();

			try
			{
				DataBaseAccess dba = null;
				// Same BukenName split as GetShiageListInf, but with the Kikaku procedures and
				// without SHIAGE_CD_SORT.
				if (string.IsNullOrEmpty(ws.BukenName))
				{
					//物件キーがない
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageListKikakuListDB).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						lst_UdtInfo = dba.ExecProcedure<UdtShiageListKikakuInf>();
						if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KIKAKU_LIST_INF.SUCCEED);
						}
						else
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KIKAKU_LIST_INF.FAILED);
						}
					}
				}
				else
				{
					//物件キーあり
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageListKikakuList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						lst_UdtInfo = dba.ExecProcedure<UdtShiageListKikakuInf>();
						if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KIKAKU_LIST_INF.SUCCEED);
						}
						else
						{
							this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KIKAKU_LIST_INF.FAILED);
						}
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_KIKAKU_LIST_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 改工事の構成物件情報
		/// </summary>
		public IEnumerable<UdtKaiKoseiInf> GetKaiKoseiInf(
			WsQueryBukenBase wsBukenBase)
		{
			IEnumerable<UdtKaiKoseiInf> lst_UdtInfo = null;

			try
			{
				DataBaseAccess dba = null;
				// Single parameterless procedure in the BukenName database, mapped to
				// UdtKaiKoseiInf.
				using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadKaiKoseiList).Name,
							wsBukenBase.DBConnection.InstanceName,
							wsBukenBase.DBConnection.UserName,
							wsBukenBase.DBConnection.Password,
							wsBukenBase.BukenName))
				{
					lst_UdtInfo = dba.ExecProcedure<UdtKaiKoseiInf>();

					if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_KAI_KOSEI_INF.SUCCEED);
					}
					else
					{
						this.setStatus(ServiceStatusConstant.Z010_GET_KAI_KOSEI_INF.FAILED);
					}
				}
			}
			catch
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_KAI_KOSEI_INF.FAILED);
			}

			return this.returnResponse(lst_UdtInfo);
		}

		/// <summary>
		/// 仕上リスト企画情報・仕上げリスト情報のデータを取得する
		/// </summary>
		public WsShiageListKikaku GetShiageListKikakuSaimoku(
			WsShiageListKikaku ws)
		{
			// One flag collects the outcome of every step. Any non-SUCCESS return or caught
			// exception clears it and nothing sets it back, so the final status is SUCCEED only if
			// every executed step succeeded.
			Boolean blnQueryResult = true;
			// Fresh response object filled section by section. A list whose query threw before
			// assignment keeps the value the constructor gave it.
			WsShiageListKikaku res = new WsShiageListKikaku();

			#region 仕上げリスト情報
			try
			{
				DataBaseAccess dba = null;
				// Without BukenName, the procedure opens either at the DB level or against
				// SanshoMotoBukenName. The second is chosen only when SanshoMotoBukenName is
				// non-empty and CALL_KBN equals IMPORT; a non-empty name with any other CALL_KBN,
				// or an empty name with IMPORT, both take the four-argument branch.
				if (string.IsNullOrEmpty(ws.BukenName))
				{
					// 物件キーなし
					if (string.IsNullOrEmpty(ws.SanshoMotoBukenName) || ws.CALL_KBN != FnCommonConstant.CALL_KBN.IMPORT)
					{
						//参照モードでない（登録あり）　or　初期取込ではない
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageListDB).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
							dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
							dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, ws.SHIAGE_CD_SORT);
							// ShiageList is assigned before the ReturnValue check, so even a
							// failed read leaves its rows in the response.
							res.ShiageList = dba.ExecProcedure<UdtShiageListInf>();
							if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
							{
								blnQueryResult = false;
							}
						}
					}
					else
					{
						//参照モード（登録なし）＆初期取込
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageListDB).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.SanshoMotoBukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
							dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
							dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, ws.SHIAGE_CD_SORT);
							res.ShiageList = dba.ExecProcedure<UdtShiageListInf>();
							if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
							{
								blnQueryResult = false;
							}
						}
					}
				}
				else
				{
					//物件キーあり
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						dba.SetParam("SHIAGE_CD_SORT", SqlDbType.Char, ws.SHIAGE_CD_SORT);
						res.ShiageList = dba.ExecProcedure<UdtShiageListInf>();
						if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							blnQueryResult = false;
						}
					}
				}
			}
			catch
			{
				// A failure here does not stop the method. The Kikaku section still runs and may
				// find ShiageList unset.
				blnQueryResult = false;
			}
			#endregion 仕上げリスト情報

			#region 仕上リスト企画情報
			try
			{
				DataBaseAccess dba = null;
				// The same three-way connection choice as the section above, so both lists always
				// come from the same database.
				if (string.IsNullOrEmpty(ws.BukenName))
				{
					// 物件キーなし
					if (string.IsNullOrEmpty(ws.SanshoMotoBukenName) || ws.CALL_KBN != FnCommonConstant.CALL_KBN.IMPORT)
					{
						//参照モードでない（登録あり）　or　初期取込ではない
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageListKikakuListDB).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
							dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
							res.KikakuList = dba.ExecProcedure<UdtShiageListKikakuInf>();
							if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
							{
								// Guards the Join below, which throws on a null inner sequence.
								// With an empty ShiageList, the filtered KikakuList simply comes
								// out empty.
								res.ShiageList = res.ShiageList ?? Enumerable.Empty<UdtShiageListInf>(); // H26_Install-0009対応
								// The inner join on SHIAGE_LIST_NO keeps only Kikaku rows whose
								// list number also appears in ShiageList, yielding one row per
								// match. For example, Kikaku numbers 1, 2, 3 against Shiage
								// numbers 1, 3, 3 give 1, 3, 3: 2 is dropped and 3 is repeated.
								// ToArray fixes the result.
								res.KikakuList =
									(from A in res.KikakuList.Join(res.ShiageList,
											A => A.SHIAGE_LIST_NO,
											B => B.SHIAGE_LIST_NO,
											(A, B) => A)
									 select A).ToArray();
							}
							else
							{
								blnQueryResult = false;
							}
						}
					}
					else
					{
						//参照モード（登録なし）＆初期取込
						using (dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageListKikakuListDB).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.SanshoMotoBukenName))
						{
							dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
							dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
							res.KikakuList = dba.ExecProcedure<UdtShiageListKikakuInf>();
							if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
							{
								// The reference-source branch applies the same null guard and
								// SHIAGE_LIST_NO filter, so both paths without BukenName return
								// only matched Kikaku rows.
								res.ShiageList = res.ShiageList ?? Enumerable.Empty<UdtShiageListInf>(); // H26_Install-0009対応
								res.KikakuList =
									(from A in res.KikakuList.Join(res.ShiageList,
											A => A.SHIAGE_LIST_NO,
											B => B.SHIAGE_LIST_NO,
											(A, B) => A)
									 select A).ToArray();
							}
							else
							{
								blnQueryResult = false;
							}
						}
					}
				}
				else
				{
					//物件キーあり
					using (dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.ReadShiageListKikakuList).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
					{
						dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
						dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
						// With a BukenName, the Kikaku rows are returned unfiltered; the
						// SHIAGE_LIST_NO join is applied only on the two paths without one.
						res.KikakuList = dba.ExecProcedure<UdtShiageListKikakuInf>();
						if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
						{
							blnQueryResult = false;
						}
					}
				}
			}
			catch
			{
				// As in the first section, the failure is recorded and execution continues to the
				// Saimoku and Haita steps.
				blnQueryResult = false;
			}
			#endregion

			#region 仕上げリスト細目情報
			// Runs only with a BukenName and sits outside any try, so an exception here leaves the
			// method before setStatus is reached. Without a BukenName, SaimokuInf is left as
			// constructed.
			if (!string.IsNullOrEmpty(ws.BukenName))
			{
				//物件キーありはWS生成段階で、仕上げリスト細目情報は生成しないようにする
				using (DataBaseAccess dba = this.getDataBaseAccess(
							typeof(ProcedureConstant.ReadShiageListSaimokuList).Name,
							ws.DBConnection.InstanceName,
							ws.DBConnection.UserName,
							ws.DBConnection.Password,
							ws.BukenName))
				{
					dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.SHORI_KBN);
					dba.SetParam("BUI_CD_KBN", SqlDbType.Int, ws.BUI_CD_KBN);
					res.SaimokuInf = dba.ExecProcedure<UdtShiageListSaimokuInf>();
					if (dba.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						blnQueryResult = false;
					}
				}
			}
			#endregion

			#region HaitaStatus

			// On the paths without BukenName, a successful Kikaku read has already replaced a null
			// ShiageList with an empty sequence. There, only a null KikakuList, or a ShiageList
			// left null by a failed Kikaku step, trips this test.
			if (res.KikakuList == null || res.ShiageList == null)
			{
				//仕上情報、仕上リスト企画情報、どちらか一方しか取得できなかったら
				//後続処理に移らない。
				blnQueryResult = false;
			}
			// Default lock status, kept when NeedHaita is false, when an earlier step failed, or
			// when the Haita procedure returns non-SUCCESS.
			res.HaitaStatus = new UdtHaitaStatus();
			if (ws.NeedHaita)
			{
				if (blnQueryResult)
				{
					IEnumerable<UdtHaitaStatus> lst_UdtHaitaInf = null;
					// On a reference-mode server no write is issued. A single status with an empty
					// UserName is built locally and becomes the response's HaitaStatus.
					if (ws.DBConnection.IsReferenceModeServer)
					{
						lst_UdtHaitaInf = new UdtHaitaStatus[] {
							new UdtHaitaStatus() {
								UserName = string.Empty,
							}
						};
						res.HaitaStatus = lst_UdtHaitaInf.First();
					}
					else
					{
						// The Haita write is issued only after every earlier step succeeded. Like
						// the Saimoku read, it is outside any try, so a thrown exception escapes
						// the method.
						using (DataBaseAccess dba = this.getDataBaseAccess(
								typeof(ProcedureConstant.WriteShiageListBuiRecHaita).Name,
								ws.DBConnection.InstanceName,
								ws.DBConnection.UserName,
								ws.DBConnection.Password,
								ws.BukenName))
						{
							//仕上げリストに使用してある場合には、仕上げリスト部位レコードを配タする。
							dba.SetParam("SHORI_KBN", SqlDbType.Int, ws.HaitaShoriKbn);
							// The MOTO and SAKI BUI_CD_KBN values come from separate request
							// fields. The SHORI_KBN sent here is HaitaShoriKbn, not the SHORI_KBN
							// used by the reads above.
							dba.SetParam("MOTO_BUI_CD_KBN", SqlDbType.Int, ws.MOTO_BUI_CD_KBN);
							dba.SetParam("SAKI_BUI_CD_KBN", SqlDbType.Int, ws.SAKI_BUI_CD_KBN);
							dba.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
							dba.SetParam("HAITA_KBN", SqlDbType.Int, ws.HaitaKbn);
							lst_UdtHaitaInf = dba.ExecProcedure<UdtHaitaStatus>();
							if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
							{
								// FirstOrDefault yields null when the procedure succeeds with no
								// rows, so HaitaStatus can be null in the response despite the
								// default set above.
								res.HaitaStatus = lst_UdtHaitaInf.FirstOrDefault();
							}
							else
							{
								blnQueryResult = false;
							}
						}
					}
				}
			}

			#endregion
			// 情報セット
			if (blnQueryResult == true)
			{
				// Reports under the same Z010_GET_SHIAGE_LIST_INF codes as GetShiageListInf, so
				// the status code alone does not distinguish the two operations.
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.SUCCEED);
			}
			else
			{
				this.setStatus(ServiceStatusConstant.Z010_GET_SHIAGE_LIST_INF.FAILED);
			}
			return this.returnResponse(res);
		}

		/// <summary>
		/// Values sent as the SHORI_KBN procedure parameter by the name-master readers: 1 and 2 by
		/// every switch-based reader, 3 only by GetBuiNmInf, and 4 only by GetShiageKbnNmInf. The
		/// numbers are fixed explicitly, so reordering the members leaves the sent values
		/// unchanged.
		/// </summary>
		public enum SHORI_KBN : int
		{
			MEISHO_MASTER = 1,
			MEISHO_TSUIKA = 2,
			SHIAGE_HIROI = 3,
			SAIMOKU_COPY = 4,
		}

	}
}
