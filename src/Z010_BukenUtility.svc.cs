/*
 * Manages the SQL Server database files behind each project: it creates them from a template
 * database, copies, moves, deletes, renames and repairs them, packs them into zip archives for
 * download, restores them from uploaded archives, and exports or imports table data through the
 * bcp tool. Most public operations follow one sequence: detach the database through
 * DBOperationUtility, move or copy its .mdf/.ldf pair on disk, attach it again, record the change
 * with writeBukenHenshu, and finally call setStatus and then returnResponse. File base names are
 * usually DB_PREFIX followed by the project name. Payloads larger than ASHUKU_DATA_MAX_BYTE go
 * through a temporary file in the FOLDER_TYPE.D folder, which is then transferred piece by piece
 * through CompressionBukenDBSplit, downloadBinaryData or SendBukenBinaryData. Exceptions are
 * written to a timestamped log in that same folder.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.ViewModel;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Utility;
using K_FN_SERVER.Base;
using KY = SYMETEC_COMMON_LIB.Utility.DataObjectUtility;
using SYMETEC_SERVER_LIB.DataBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Diagnostics.Eventing.Reader;
using K_FN_SERVER.Properties;
using System.ComponentModel;
using System.Reflection;
using K_FN_COMMON_LIB.DataObject.DObject;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;

namespace K_FN_SERVER
{
	/// <summary>
	/// 物件ユーティリティ処理を実装
	/// </summary>
	public class Z010_BukenUtility : K_FN_SERVER.Base.KFnServiceBase, K_FN_COMMON_LIB.WcfService.IZ010_BukenUtility
	{

		/// <summary>
		/// テストコード
		/// </summary>
		private static System.Diagnostics.TextWriterTraceListener TestTracer = new System.Diagnostics.TextWriterTraceListener("C:\\FKS9SVFN\\KYOEISQL2014\\TEMP\\WebService.log");
		/// <summary>
		/// BCP出力処理クエリ出力
		/// </summary>
		private const string QUERYOUT = "QUERYOUT";
		/// <summary>
		/// BCP出力処理IN
		/// </summary>
		private const string IN = "IN";
		/// <summary>
		/// 物件ユーティリティCOMSPEC
		/// </summary>
		private const string COM_SPEC = "ComSpec";
		/// <summary>
		/// 物件ユーティリティアンダーバー
		/// </summary>
		private const string UNDERSCORE = "_";
		/// <summary>
		/// 物件ユーティリティマスター
		/// </summary>
		private const string MASTER = "master";
		/// <summary>
		/// sp_removedbreplication
		/// </summary>
		private const string SP_REMOVE_DB_REPLICATION = "sys.sp_removedbreplication";
		/// <summary>
		/// dbname
		/// </summary>
		private const string DB_NAME = "dbname";
		/// <summary>
		/// Type
		/// </summary>
		private const string TYPE = "type";
		/// <summary>
		/// both
		/// </summary>
		private const string BOTH = "both";
		/// <summary>
		/// SPDETACHDB
		/// </summary>
		private const string SP_DETACH_DB = "sys.sp_detach_db";
		/// <summary>
		/// SKIPCHECKS
		/// </summary>
		private const string SKIP_CHECKS = "skipchecks";
		/// <summary>
		/// KEEPFULLTEXTINDEXFILE
		/// </summary>
		private const string KEEP_FULLTEXT_INDEX_FILE = "keepfulltextindexfile";
		/// <summary>
		/// EveryOne
		/// </summary>
		private const string EVERY_ONE = "everyone";
		/// <summary>
		/// Warning
		/// </summary>
		private const string WARNING = "警告";
		/// <summary>
		/// SQLSTATE
		/// </summary>
		private const string SQL_STATE = "SQLState";
		/// <summary>
		/// 物件作成処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void CreateBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			// All the work is done by createBukenDB, which returns true without touching anything
			// when the connection is in reference mode. Its boolean result only decides which
			// status code is set before the single returnResponse call.
			bool flg = createBukenDB(ws);
			if (!flg)
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_CREATE_BUKEN_DB.ERR);
			}
			else
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_CREATE_BUKEN_DB.OK);
			}
			this.returnResponse();
		}
		/// <summary>
		/// 物件コピー処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void CopyBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// The source database is detached first so that its files can be opened as a
				// source for the copy. If detaching fails, nothing has changed yet, so the method
				// reports ERR and stops.
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER);
				 if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.ERR);
					this.returnResponse();
					 return;
				}
				// Both paths are base paths without an extension, and both sit in the source
				// folder. In this method BukenFolderpath carries the new project name rather than
				// a folder. For example, with BUKEN_FOLDER F, DB_PREFIX P_ and a copy from A to B,
				// dbfile is F\P_A and afterDBFile is F\P_B.
				string dbfile = System.IO.Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX +  ws.TaishoBukenInf.BUKEN_NM);
				string afterDBFile = System.IO.Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX +  ws.BukenFolderpath);
				// This is the same two-path form of ProcAttach that createBukenDB uses to
				// duplicate the template. Here it is given the detached source files and the new
				// base path.
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, dbfile, afterDBFile);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
				// The source database is attached again from its original files, so after the copy
				// both the original project and the new one are online.
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, dbfile);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
				// BUKEN_NM is overwritten with the new name before the management row is written,
				// so the type B row describes the copy and not the source. The caller's ws object
				// is changed in place.
				ws.TaishoBukenInf.BUKEN_NM = ws.BukenFolderpath;
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.B);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				// logOutputException writes the message and stack trace into the FOLDER_TYPE.D
				// folder of this instance. The caller then receives the ERR status for copy.
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COPY_BUKEN_DB.OK);
			this.returnResponse();
		}
		/// <summary>
		/// 物件移動処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void MoveBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// The database must be detached before its files can be moved. If detaching fails,
				// no file has moved yet, so the method returns ERR immediately.
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_MOVE_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
				// Only the folder changes; the file name stays the same. BukenFolderpath is the
				// destination folder here, so F\P_A moves to G\P_A when BukenFolderpath is G.
				string oldFilePath = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				string newFilePath = Path.Combine(ws.BukenFolderpath, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				// FileInfo.MoveTo throws when the destination file already exists or the source
				// file is missing. Either case ends in the catch block, which reports ERR.
				FileInfo fileInfo = new FileInfo(oldFilePath + ".mdf");
				fileInfo.MoveTo(newFilePath + ".mdf");
				fileInfo = new FileInfo(oldFilePath + ".ldf");
				fileInfo.MoveTo(newFilePath + ".ldf");
				// The database is attached from its new location, using the base path without an
				// extension in the same way as the other attach calls.
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, newFilePath);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_MOVE_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
				// Type D is the only edit type for which writeBukenHenshu stores
				// ws.BukenFolderpath as BUKEN_FOLDER. That is how the management row learns the
				// destination folder.
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.D);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_MOVE_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_MOVE_BUKEN_DB.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_MOVE_BUKEN_DB.OK);
			this.returnResponse();
		}

		/// <summary>
		/// 物件削除処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void DeleteBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// The database is detached before its files are deleted or moved. A failed detach
				// leaves the files untouched and returns ERR.
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_DELETE_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
				string oldFilePath = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				// When FunctionFlg is true, the files are not deleted but moved into the
				// FOLDER_TYPE.N folder. SaveDataRestore moves them back from there. When
				// FunctionFlg is false or null, they are deleted outright.
				if (ws.FunctionFlg is true && ws.FunctionFlg != null)
				{
					string newFilePath = Path.Combine(Utility.SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.N, ws.DBConnection.InstanceName), K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
					// Any earlier copy with the same name in the FOLDER_TYPE.N folder is removed
					// first, because MoveTo will not overwrite an existing file. FileInfo.Delete
					// does nothing when the file does not exist.
					FileInfo fileInfo = new FileInfo(newFilePath + ".mdf");
					fileInfo.Delete();
					fileInfo = new FileInfo(newFilePath + ".ldf");
					fileInfo.Delete();
					fileInfo = new FileInfo(oldFilePath + ".mdf");
					fileInfo.MoveTo(newFilePath + ".mdf");
					fileInfo = new FileInfo(oldFilePath + ".ldf");
					fileInfo.MoveTo(newFilePath + ".ldf");
				}
				else
				{
					// This branch removes the project permanently. No copy is kept anywhere.
					FileInfo fileInfo = new FileInfo(oldFilePath + ".mdf");
					fileInfo.Delete();
					fileInfo = new FileInfo(oldFilePath + ".ldf");
					fileInfo.Delete();
				}
				// Type C records the deletion in the management data. It runs in both branches,
				// including when the files were kept in the FOLDER_TYPE.N folder.
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.C);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_DELETE_BUKEN_DB.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_DELETE_BUKEN_DB.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_DELETE_BUKEN_DB.OK);
			this.returnResponse();
		}
		/// <summary>
		/// 物件圧縮処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		/// <returns>[ファイル保存]レストパラメータ</returns>
		public byte[] CompressionBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws)
		{
			string sdb = null;		// 圧縮ファイル保存領域
			string compressionTempFilePath = null; // 圧縮ファイルパス(分割時)
			string cpFile = K_FN_SERVER.Properties.Settings.Default.DB_PREFIX;	// 圧縮対象ファイルのプレフィックス
			try
			{
				// ========================================================
				// 1.圧縮する圧縮ファイルを決定する
				// ========================================================
				sdb = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);	// 圧縮ファイル保存領域
				// In the normal case the live database is detached so that its files can be
				// copied. It is attached again after zipping (step 1-4) or in the catch block.
				// When Ver9CompressionFile is set, the live project is never detached, and the
				// archive is built from a converted template instead.
				if (!ws.Ver9CompressionFile)	// Ver9圧縮ファイルの場合はデタッチをとばす
				{
					// ========================================================
					// 1-1.物件DBをデタッチする
					// ========================================================
					bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER);
					if (!flg)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						return this.returnResponse<byte[]>(null);
					}
				}
				// ========================================================
				// 1-2. 圧縮用ファイル設定
				// ========================================================
				string sFileName = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, cpFile + ws.TaishoBukenInf.BUKEN_NM);	// 圧縮元ファイル
				string dFileName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM);	// 圧縮用一時ファイル
				FileInfo mdfSource = null;
				FileInfo ldfSource = null;
				// ========================================================
				// 1-2. Ver9の場合、ひな型DBを変換したファイルを圧縮用ファイル名でコピーする
				// ========================================================
				if (ws.Ver9CompressionFile)
				{
					try
					{
						// In the Ver9 case the source is the template DB_NEW_BUKEN in the
						// FOLDER_TYPE.H folder, carrying the "F90_" prefix. Setting cpFile to
						// "F90_" changes every later name built from it: the zip path, the entry
						// names and the cleanup patterns in steps 3 and 5.
						string ver9TempFolderPath = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.H, ws.DBConnection.InstanceName);
						cpFile = "F90_";
						sFileName = Path.Combine(ver9TempFolderPath, cpFile + K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN);
						dFileName = Path.Combine(sdb, cpFile + K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN);
						// ひな型ファイルを一時領域にコピーする
						mdfSource = new FileInfo(Path.ChangeExtension(sFileName, ".mdf"));
						mdfSource.CopyTo(Path.ChangeExtension(dFileName, ".mdf"), true);
						ldfSource = new FileInfo(Path.ChangeExtension(sFileName, ".ldf"));
						ldfSource.CopyTo(Path.ChangeExtension(dFileName, ".ldf"), true);
						// DBをアタッチする
						bool hFlg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, dFileName);
						if (!hFlg)
						{
							this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
							return this.returnResponse<byte[]>(null);
						}
						else
						{
							// 作成DBの変換処理を実行する
							try
							{
								using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteConvertFNSS).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
								{
									dbAccess.ExecProcedure();
								}
							}
							catch (Exception)
							{
								// A failure in the conversion procedure returns ERR. The finally
								// block below still detaches the temporary DB_NEW_BUKEN
								// attachment.
								this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
								return this.returnResponse<byte[]>(null);
							}
							// アタッチDBをデタッチする
							hFlg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(
								ws.DBConnection,
								K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN,
								dFileName,
								FnCommonConstant.DETACH_VER.V9_N);
							if (!hFlg)
							{
								this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
								return this.returnResponse<byte[]>(null);
							}
							#region 圧縮するファイルを更新する
							// After the converted template is detached, its files are copied under
							// the name cpFile + BUKEN_NM. The zip step reads that name, so the
							// archive contains the converted data under the project's name, for
							// example F90_A.mdf. The copies named after the template are then
							// deleted.
							mdfSource = new FileInfo(Path.ChangeExtension(dFileName, ".mdf"));
							ldfSource = new FileInfo(Path.ChangeExtension(dFileName, ".ldf"));
							dFileName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM);
							mdfSource.CopyTo(Path.ChangeExtension(dFileName, ".mdf"), true);
							ldfSource.CopyTo(Path.ChangeExtension(dFileName, ".ldf"), true);
							#endregion
							// 一時領域のファイルを削除する
							File.Delete(mdfSource.FullName);
							File.Delete(ldfSource.FullName);
						}
					}
					finally
					{
						// This runs on every exit from the Ver9 branch, including early returns
						// and exceptions, and it tries once more to detach DB_NEW_BUKEN so that
						// the temporary attachment is not left behind. Its result is ignored, and
						// it may run after a detach that already succeeded.
						dFileName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM);
						K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN, dFileName, FnCommonConstant.DETACH_VER.V9_N);
					}

				}
				else
				{
					// The live project's files are copied into the staging folder, overwriting any
					// leftovers from an earlier run. Only these copies are zipped, so the
					// originals can be attached again as soon as the archive is built.
					mdfSource = new FileInfo(Path.ChangeExtension(sFileName, ".mdf"));
					mdfSource.CopyTo(Path.ChangeExtension(dFileName, ".mdf"), true);
					ldfSource = new FileInfo(Path.ChangeExtension(sFileName, ".ldf"));
					ldfSource.CopyTo(Path.ChangeExtension(dFileName, ".ldf"), true);
				}
				// ========================================================
				// 1-3.ファイル圧縮記述
				// ========================================================
				string zipSourceFileName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM);
				string zipDestFileName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM + ".TMP");
				// 存在しているなら削除
				FileInfo zipDestFileNameInf = new FileInfo(zipDestFileName);
				// ZipFile.Open in Create mode fails if the file already exists, so any stale
				// archive is removed first. Delete does nothing when no such file exists.
				zipDestFileNameInf.Delete();
				using (ZipArchive archive = ZipFile.Open(zipDestFileName, ZipArchiveMode.Create))
				{
					// Entries are stored flat, without a folder part, under the name cpFile +
					// BUKEN_NM. ReadCompression later uses getMdfName to read the project name
					// back from the .mdf entry.
					archive.CreateEntryFromFile(zipSourceFileName + ".mdf", cpFile + ws.TaishoBukenInf.BUKEN_NM + ".mdf", CompressionLevel.Optimal);
					archive.CreateEntryFromFile(zipSourceFileName + ".ldf", cpFile + ws.TaishoBukenInf.BUKEN_NM + ".ldf", CompressionLevel.Optimal);
					// 物件情報をXMLで保存し圧縮ファイルに含める
					if (ws.FunctionFlg is true && ws.FunctionFlg != null)
					{
						string xmlZipName = Path.Combine(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM + ".XML");
						using (StreamWriter writer = new StreamWriter(xmlZipName))
						{
							XmlSerializer serializer = new XmlSerializer(typeof(UdtBukenInf));
							serializer.Serialize(writer, ws.TaishoBukenInf);
						}
						archive.CreateEntryFromFile(xmlZipName, cpFile + ws.TaishoBukenInf.BUKEN_NM + ".XML", CompressionLevel.Optimal);
					}

				}
				// ========================================================
				// 1-4.デタッチした物件を再アタッチする
				// ========================================================
				if (!ws.Ver9CompressionFile)
				{
					// The project is attached again from its original folder. This step runs only
					// in the normal case, because nothing was detached in the Ver9 case.
					bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, sFileName);
					if (!flg)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						return this.returnResponse<byte[]>(null);
					}
				}

				// ========================================================
				// 2. 圧縮ファイルを読み込む
				// ========================================================
				long maxFileSize = K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;
				// 圧縮データ
				byte[] cpData;
				// 圧縮ファイルのパス
				using (var fileStream = new FileStream(zipDestFileName, FileMode.Open, FileAccess.Read))
				{


					// 圧縮データがMAXを超える場合
					// かつ、分割数の指定がない場合は分割処理を行う
					if (ws.SplitCount == null && fileStream.Length > maxFileSize)
					{
						int SplitNum = 0;
						// 端数を判定する
						bool flg = false;
						long remainder = fileStream.Length;
						while (flg == false)
						{
							remainder = remainder - maxFileSize;
							SplitNum++;
							if (remainder <= 0)
							{
								flg = true;
							}
						}
						// 分割用の一時ファイルを作成しそのパスを返却する
						var wsCmpress = new byte[fileStream.Length];
						// This branch runs when the archive is larger than ASHUKU_DATA_MAX_BYTE
						// and the client has not sent a SplitCount. The whole archive is copied
						// into a second file so that it can be handed out in pieces.
						fileStream.Read(wsCmpress, 0, wsCmpress.Length);
						// Adding the number 2 to the string appends the character "2", which turns
						// P_A.TMP into P_A.TMP2. That name still matches the ".*" cleanup pattern,
						// which is why the finally block compares each file with
						// compressionTempFilePath and leaves this one in place.
						compressionTempFilePath = zipDestFileName + 2;
						File.WriteAllBytes(compressionTempFilePath, wsCmpress);
						// ファイルパスをバイト列に変換
						var result = global::System.Text.Encoding.UTF8.GetBytes(compressionTempFilePath);
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.STRIKE_ERR_1);
						var pathBytes = new byte[result.Length];
						for (int i = 0; i < result.Length; i++)
						{
							pathBytes[i] = result[i];
						}
						return this.returnResponse(pathBytes);
					}
					else
					{
						// 圧縮データを読み込む
						cpData = new byte[fileStream.Length];
						// The archive fits within the limit (or SplitCount was given), so it is
						// returned in a single response.
						fileStream.Read(cpData, 0, cpData.Length);
					}
				}

				// ========================================================
				// 3. 一時ファイル削除
				// ========================================================
				foreach (string tempFile in System.IO.Directory.GetFiles(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM + ".*"))
				{
					// This removes every staging file for this project, including the .mdf, .ldf,
					// .XML and .TMP files. It only runs on the single-response path.
					FileInfo file = new FileInfo(tempFile);
					file.Delete();
				}
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.OK);
				// ========================================================
				// 4. 圧縮データ返却
				// ========================================================
				return this.returnResponse(cpData);
			}
			catch (Exception e)
			{
				// デタッチした物件を再アタッチする
				if (!ws.Ver9CompressionFile)
				{
					// After any exception the original project is attached again, except in the
					// Ver9 case. The result of this attach is not checked.
					K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM));
				}
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
				return this.returnResponse<byte[]>(null);
			}
			finally
			{
				// ========================================================
				// 5. 一時ファイル削除
				// ========================================================
				foreach (string tempFile in System.IO.Directory.GetFiles(sdb, cpFile + ws.TaishoBukenInf.BUKEN_NM + ".*"))
				{
					// The cleanup runs on every exit, including early returns and errors. It keeps
					// only the split file that a client may still be downloading.
					if (tempFile != compressionTempFilePath)
					{
						if (File.Exists(tempFile))
						{
							FileInfo file = new FileInfo(tempFile);
							file.Delete();
						}
					}
				}
			}
		}

		/// <summary>
		/// 圧縮ファイルを分割する
		/// </summary>
		/// <param name="tempFilePath"></param>
		/// <returns></returns>
		public WsCompressionBukenDBSplitInf CompressionBukenDBSplit(string tempFilePath)
		{
			// 返却データ
			var resData = new WsCompressionBukenDBSplitInf();
			// 一時領域(分割用の一時ファイルの作成先)外のファイルは対象外
			if (!SystemFolder.IsInSystemFolder(FnCommonConstant.FOLDER_TYPE.D, null, tempFilePath))
			{
				// A path outside the temporary folder is rejected without being opened. endFlg is
				// set to true so that the response marks the sequence as finished.
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
				resData.endFlg = true;
				return this.returnResponse(resData);
			}
			try
			{
				// メモリ開放
				GC.Collect();
				// A full garbage collection is forced before a buffer the size of the whole
				// remaining file is allocated.
				GC.WaitForPendingFinalizers();
				GC.Collect();

				// 分割終了の判定
				bool endFlg = false;
				// postFile holds the bytes that remain after this chunk. The one-byte default is
				// only a placeholder, because the file is rewritten only when more data is left.
				var postFile = new byte[1];
				// 分割したファイル
				byte[] preFile;
				// 圧縮ファイルのパス
				using (var fileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read))
				{
					// 指定バイト数取得
					long maxFileSize = fileStream.Length;
					// Each call returns the first min(length, ASHUKU_DATA_MAX_BYTE) bytes and
					// rewrites the file with the rest. For example, with a limit of 100 and 250
					// bytes in the file: the first call returns 100 and leaves 150, the second
					// returns 100 and leaves 50, and the third returns 50, sets endFlg and deletes
					// the file.
					if (maxFileSize > K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE)
					{
						maxFileSize = K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;
					}
					else
					{
						endFlg = true;
					}
					var allFile = new byte[fileStream.Length];
					fileStream.Read(allFile, 0, allFile.Length);
					preFile = new byte[maxFileSize];
					// Take keeps the first maxFileSize bytes. When the file fits, maxFileSize
					// equals its length, so the whole file is returned.
					preFile = allFile.Take(preFile.Length).ToArray();
					if (!endFlg)
					{
						// 指定バイト数を超えている場合は、ファイルを更新する
						long backSize = fileStream.Length - K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;
						postFile = new byte[backSize];
						// Skip starts right after the returned chunk, so concatenating the chunks
						// from successive calls rebuilds the original file in order.
						postFile = allFile.Skip(preFile.Length).ToArray();

					}
				}
				if (!endFlg)
				{
					// FileMode.Create truncates the file before the remainder is written, so the
					// next call starts at the next unread byte.
					using (var fileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
					{
						fileStream.Write(postFile, 0, postFile.Length);
					}
				}
				else
				{
					// 分割終了なら一時ファイルを削除
					FileInfo file = new FileInfo(tempFilePath);
					file.Delete();
				}

				// 分割したファイルを返却
				resData.splitFile = preFile;
				resData.endFlg = endFlg;
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.OK);
				return this.returnResponse(resData);
			}
			catch
			{
				// After a failure the temporary file is deleted and endFlg is set to true, so the
				// remaining pieces cannot be fetched and the whole transfer must be started again.
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
				FileInfo file = new FileInfo(tempFilePath);
				file.Delete();
				resData.endFlg = true;
				return this.returnResponse(resData);
			}
		}

		/// <summary>
		/// 物件復元処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void ReadCompression(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			// A server in reference mode does nothing here and still reports OK.
			if (ws.DBConnection.IsReferenceModeServer) // 参照モードの場合は処理不要のため終了
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.OK);
				this.returnResponse();
				return;
			}
			string cpPath = null;			// 圧縮ファイル名
			string dbPath = null;			// 解凍したDBファイル名
			string restoreXMLPath = null;	// 復元ファイルのXMLパス
			string sdb = null;				// 圧縮ファイル保存領域

			try
			{
				// Path.GetFileName strips any folder part of BUKEN_NM, so the uploaded archive is
				// looked up directly in the FOLDER_TYPE.D folder, where SendBukenBinaryData writes
				// it. ExtractToDirectory unpacks the entries into that same folder and throws if
				// an extracted file already exists.
				bool flg = false;
				// 1-1-5.解凍に必要なパラメータを取得
				sdb = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);
				// 圧縮ファイルパス
				cpPath = System.IO.Path.Combine(sdb, System.IO.Path.GetFileName(ws.TaishoBukenInf.BUKEN_NM));
				//　圧縮ファイルを解凍する
				ZipFile.ExtractToDirectory(cpPath, sdb);
				// 圧縮ファイル内のmdfファイル名を取得する
				string mdfName = this.getMdfName(cpPath);
				// プレフィックス付きの圧縮ファイルでmdf名がF90_から始まる場合はプレフィックスに置き換える
				if (Path.GetFileName(cpPath).StartsWith(Settings.Default.DB_PREFIX) && mdfName.StartsWith("F90_"))
				{
					// getMdfName returns the .mdf entry name without its extension, or null if
					// there is none. When the archive file name starts with DB_PREFIX but the
					// entry starts with "F90_", the entry prefix is replaced: with prefix P_,
					// F90_A becomes P_A.
					mdfName = mdfName.Replace("F90_", Settings.Default.DB_PREFIX);
				}
				// orgBukenName is the project name without any prefix, for example A from P_A. If
				// the archive name starts with neither DB_PREFIX nor "F90_", it stays empty.
				string orgBukenName = string.Empty;
				if(Path.GetFileName(cpPath).StartsWith(Settings.Default.DB_PREFIX))
				{
					orgBukenName = mdfName.Substring(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX.Length);
				}
				else if (Path.GetFileName(cpPath).StartsWith("F90_"))
				{
					orgBukenName = mdfName.Substring("F90_".Length);
				}
				// 解凍したファイルパス(圧縮ファイル内のmdf名)
				string tempFilePath = System.IO.Path.Combine(sdb, this.getMdfName(cpPath));
				//　圧縮ファイル名が"F90_"から始まる場合、mdf名のプレフィックスを置き換える
				if (Path.GetFileName(cpPath).StartsWith("F90_"))
				{
					// For an archive whose name starts with "F90_", the restore target uses
					// DB_PREFIX instead: F90_A becomes P_A. tempFilePath still uses the original
					// entry name, because the extracted files on disk keep it.
					mdfName = K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + string.Concat(mdfName.Skip("F90_".Count()));
				}
				// 復元先のファイルパス
				string restoreFile = System.IO.Path.Combine(ws.BukenFolderpath, mdfName);
				// 復元する物件がアタッチされているならデタッチする
				FileInfo fileInfo = new FileInfo(restoreFile + ".mdf");
				// If files with the target name already exist in the destination folder, that
				// database is detached and its files are deleted, so the restored copy replaces
				// it. A failed detach stops the method before anything is overwritten.
				if (fileInfo.Exists)
				{
					flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, orgBukenName, ws.BukenFolderpath);
					if (!flg)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						this.returnResponse();
						return;
					}
					// 存在しているなら削除
					fileInfo = new FileInfo(restoreFile + ".mdf");
					fileInfo.Delete();
					fileInfo = new FileInfo(restoreFile + ".ldf");
					fileInfo.Delete();
				}

				// 1-1-6.解凍したファイルを復元先へ移動する
				dbPath = tempFilePath + ".mdf";
				FileInfo mdfSource = new FileInfo(dbPath);
				mdfSource.MoveTo(restoreFile + ".mdf");
				dbPath = tempFilePath + ".ldf";
				FileInfo ldfSource = new FileInfo(dbPath);
				ldfSource.MoveTo(restoreFile + ".ldf");

				// 1-1-7.復元したファイルをアタッチする
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, restoreFile);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}

				// 1-1-8. 物件管理情報に反映
				// 復元する物件の物件名を元の物件名に変更する
				K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE henshuType = K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.A;
				// The management row is written as type A for the original name in the destination
				// folder. The caller's ws object is changed in place.
				ws.TaishoBukenInf.BUKEN_NM = orgBukenName;
				ws.TaishoBukenInf.BUKEN_FOLDER = ws.BukenFolderpath;
				// 物件管理番号や備考などは圧縮データのXMLファイルから取得
				restoreXMLPath = tempFilePath + ".XML";
				// The XML exists only if the archive was made with FunctionFlg true in
				// CompressionBukenDB. Without it, BUKEN_KANRI_NO, BIKO and BUKEN_COLOR keep
				// whatever values the caller sent. The XML file is deleted after it has been read.
				if (System.IO.File.Exists(restoreXMLPath))
				{
					UdtBukenInf bukenInf = null;
					using (StreamReader reader = new StreamReader(restoreXMLPath))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(UdtBukenInf));
						bukenInf = serializer.Deserialize(reader) as UdtBukenInf;
					}
					ws.TaishoBukenInf.BUKEN_KANRI_NO = bukenInf.BUKEN_KANRI_NO;
					ws.TaishoBukenInf.BIKO = bukenInf.BIKO;
					ws.TaishoBukenInf.BUKEN_COLOR = bukenInf.BUKEN_COLOR;

					FileInfo file = new FileInfo(restoreXMLPath);
					file.Delete();
				}
				flg = this.writeBukenHenshu(ws, henshuType);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}

				// 1-1-9. 復元した物件の排他情報をクリアする
				try
				{
					// WriteHaitaClear is called with HAITA_CLEAR_TYPE.C, an empty user name and
					// the restored project name. Any exception is swallowed, because the restore
					// itself has already succeeded.
					using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteHaitaClear).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
					{
						dbAccess.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, (int)FnCommonConstant.HAITA_CLEAR_TYPE.C);
						dbAccess.SetParam("USER_NM", System.Data.SqlDbType.NVarChar, string.Empty);
						dbAccess.SetParam("BUKEN_NM", System.Data.SqlDbType.NVarChar, ws.TaishoBukenInf.BUKEN_NM);
						dbAccess.ExecProcedure();
					}
				}
				catch
				{
				}

				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.OK);
				this.returnResponse();
				return;
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
				this.returnResponse();
				return;
			}
			finally
			{
				// 解凍した一時ファイルを削除する
				deleteArchive(sdb, cpPath);
			}
		}

		/// <summary>
		/// ファイルへのバックデータ保存を行います
		/// </summary>
		/// <param name="ws"></param>
		public void SaveDataRestore(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// 退避フォルダのmdf,ldfのファイル名を取得する
				string tempFilePath = Path.Combine(K_FN_SERVER.Utility.SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.N, ws.DBConnection.InstanceName), K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				string backFilePath = Path.Combine(ws.BukenFolderpath, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				// When FunctionFlg is true, whatever database currently sits at the destination is
				// detached (the result is ignored) and its files are deleted, so that the moves
				// below do not hit existing files.
				if (ws.FunctionFlg is true && ws.FunctionFlg != null)
				{
					// undo時のフォルダの物件をデタッチする
					K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.BukenFolderpath);
					// 存在しているなら削除
					FileInfo fileInfo = new FileInfo(backFilePath + ".mdf");
					fileInfo.Delete();
					fileInfo = new FileInfo(backFilePath + ".ldf");
					fileInfo.Delete();
				}

				// MoveTo throws if the saved files are missing or the destination still exists.
				// Either case ends in the catch block with ERR.
				FileInfo mdfSource = new FileInfo(tempFilePath + ".mdf");
				mdfSource.MoveTo(backFilePath + ".mdf");
				FileInfo ldfSource = new FileInfo(tempFilePath + ".ldf");
				ldfSource.MoveTo(backFilePath + ".ldf");

				// アタッチする
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, backFilePath);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SAVE_DATA_RESTORE.ERR);
					this.returnResponse();
					return;
				}
				// 物件管理情報に書き込みを行う
				ws.TaishoBukenInf.BUKEN_FOLDER = ws.BukenFolderpath;
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.A);
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SAVE_DATA_RESTORE.ERR);
					this.returnResponse();
					return;
				}

			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SAVE_DATA_RESTORE.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SAVE_DATA_RESTORE.OK);
			this.returnResponse();
			return;
		}

		/// <summary>
		/// 物件の不正終了データを修復します
		/// </summary>
		/// <param name="ws">対象のパラメータ</param>
		public void RepairBuken(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// repair first asks CheckDB whether the prefixed database is usable. Only if that
				// check does not report success is it attached from BUKEN_FOLDER.
				if (!this.repair(ws.DBConnection, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.OK);
			this.returnResponse();
			return;
		}

		/// <summary>
		/// マスタまたは集計表の不正終了データを修復します
		/// </summary>
		/// <param name="ws">対象のパラメータ</param>
		public void RepairMaster(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				UdtMstComOptionInf comOptionInf;
				// 共通オプションマスタからマスタの物理名を取得
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadComOptionList).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
				{
					// The common option master supplies the physical names of the two databases to
					// check. An empty result or a failed procedure gives the GET_COM_OPTION_INF
					// error status instead of a repair status, and only the first row is used.
					IEnumerable<UdtMstComOptionInf> comOptionInfList = dbAccess.ExecProcedure<UdtMstComOptionInf>();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS || comOptionInfList.Count() == 0)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_GET_COM_OPTION_INF.ERR);
						this.returnResponse();
						return;
					}
					comOptionInf = comOptionInfList.First();
				}
				// The two databases are checked in order, first COM_MEISHO_MST_DB in the
				// FOLDER_TYPE.MA folder and then COM_SHIAGE_LIST_DB in the FOLDER_TYPE.SA folder.
				// The first failure stops the method, and the names are passed to repair exactly
				// as read.
				if (!this.repair(ws.DBConnection, comOptionInf.COM_MEISHO_MST_DB, SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.MA, ws.DBConnection.InstanceName)))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.ERR);
					this.returnResponse();
					return;
				}
				if (!this.repair(ws.DBConnection, comOptionInf.COM_SHIAGE_LIST_DB, SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.SA, ws.DBConnection.InstanceName)))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_REPAIR_BUKEN.OK);
			this.returnResponse();
			return;
		}

		/// <summary>
		/// 品管物件作成画面で使う物件作成処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void CreateBukenDBV8(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// A same-named archive and any files it previously extracted are removed first, so
				// that ExtractToDirectory does not collide with them. The uploaded bytes in
				// CompressionFile are then written as the archive.
				string systemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);
				string cpPath = Path.Combine(systemFolder, Path.GetFileName(ws.TaishoBukenInf.BUKEN_NM));
				// もし同名ファイルが存在する場合は削除してから圧縮ファイルを登録する
				deleteArchive(systemFolder, cpPath);
				File.WriteAllBytes(cpPath, ws.CompressionFile);
				//　圧縮ファイルを解凍する
				ZipFile.ExtractToDirectory(cpPath, systemFolder);
				// The archive must contain database files named after its own base name, for
				// example X.mdf and X.ldf inside X.zip. The attach uses the FOLDER_TYPE.D folder
				// plus that base name.
				string mdfName = Path.GetFileNameWithoutExtension(ws.TaishoBukenInf.BUKEN_NM);
				// アタッチ
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, Path.Combine(systemFolder, mdfName));
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
				// ひな型DBのファイルパス
				string tempFilePath = System.IO.Path.Combine(SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.H, ws.DBConnection.InstanceName), K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN);
				// 作成する物件DBのファイルパス
				string restoreFile = System.IO.Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				// ひな型DBから物件DBを作成する
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, tempFilePath, restoreFile);
				// The template DB_NEW_BUKEN from the FOLDER_TYPE.H folder is duplicated to
				// BUKEN_FOLDER with the prefixed project name, using the same call shape as
				// createBukenDB. Unlike createBukenDB, no management row or version record is
				// written here, and the uploaded database stays attached.
				if (!flg)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.OK);
			this.returnResponse();
			return;
		}
		/// <summary>
		///  物件管理情報を取得
		/// </summary>
		/// <param name="con"></param>
		/// <returns></returns>
		public IEnumerable<UdtMstBukenKanriInf> GetBukenKanriInf(DObjDBConnectionInfo con)
		{
			IEnumerable<UdtMstBukenKanriInf> getInf = null;
			try
			{
				// ReadBukenAllList returns every management row. If the procedure does not report
				// success, the rows are still returned, but with the ERR status. If an exception
				// occurs, getInf may be null.
				using (DataBaseAccess dataAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadBukenAllList).Name, con.InstanceName, con.UserName, con.Password))
				{
					getInf = dataAccess.ExecProcedure<UdtMstBukenKanriInf>();
					if (dataAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_GET_HANYO_NM_INF.ERR);
						return this.returnResponse(getInf);
					}
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_GET_HANYO_NM_INF.OK);
					return this.returnResponse(getInf);
				}
			}
			catch (Exception e)
			{
				logOutputException(e, con.InstanceName);
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_GET_HANYO_NM_INF.ERR);
			return this.returnResponse(getInf);
		}

		/// <summary>
		/// DBファイルの更新日時を取得する
		/// </summary>
		/// <param name="bukenMdfPath">物件DBファイルのファイル名</param>
		/// <returns>パスの更新日時</returns>
		public string GetMDFUpdDateTime(string bukenMdfPath)
		{
			string retDateTime = null;
			// Returns null when the file does not exist. Otherwise it returns LastWriteTime as
			// local server time, formatted with the server's current culture.
			FileInfo fileInfo = new FileInfo(bukenMdfPath);
			if (fileInfo.Exists)
			{
				retDateTime = fileInfo.LastWriteTime.ToString();
			}
			return retDateTime;
		}

		/// <summary>
		/// 物件名称変更のためのアタッチ
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void RenameBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			// All the work is done by renameBukenDB. Its boolean result only selects the status
			// before the single returnResponse call.
			bool flg = this.renameBukenDB(ws);
			if (!flg)
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_BUKEN_UTILITY_RENAME_BUKEN_DB.ERR);
			}
			else
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_BUKEN_UTILITY_RENAME_BUKEN_DB.OK);
			}
			this.returnResponse();
		}
		/// <summary>
		/// Meishodbファイル名を取得する
		/// </summary>
		/// <param name="instanceName"></param>
		/// <returns></returns>
		public IEnumerable<VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string>> ReadDBName(string instanceName)
		{
			IList<VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string>> dbNameInf = new List<VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string>>();
			try
			{
				// Names from the FOLDER_TYPE.MA folder are tagged B and names from the
				// FOLDER_TYPE.SA folder are tagged C. If a folder cannot be resolved, the list
				// built so far is returned with ERR.
				if (!getFolderDBName(FnCommonConstant.FOLDER_TYPE.MA, instanceName, FnCommonConstant.CHECK_DB_SHUBETSU.B, ref dbNameInf))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.ERR);
					return this.returnResponse(dbNameInf);
				}
				if (!getFolderDBName(FnCommonConstant.FOLDER_TYPE.SA, instanceName, FnCommonConstant.CHECK_DB_SHUBETSU.C, ref dbNameInf))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.ERR);
					return this.returnResponse(dbNameInf);
				}
				// Four fixed database names from the settings are added with code A after the
				// scanned names, even when the scans found nothing.
				dbNameInf.Add(new VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string> { Code = FnCommonConstant.CHECK_DB_SHUBETSU.A, Name = Settings.Default.DB_KIHON });
				dbNameInf.Add(new VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string> { Code = FnCommonConstant.CHECK_DB_SHUBETSU.A, Name = Settings.Default.DB_NEW_BUKEN });
				dbNameInf.Add(new VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string> { Code = FnCommonConstant.CHECK_DB_SHUBETSU.A, Name = Settings.Default.DB_SHIAGE_LIST_KIHON });
				dbNameInf.Add(new VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string> { Code = FnCommonConstant.CHECK_DB_SHUBETSU.A, Name = Settings.Default.DB_MEISHO_MASTER_KIHON });
			}
			catch (Exception e)
			{
				logOutputException(e, instanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.ERR);
				return this.returnResponse(dbNameInf);
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.OK);
			return this.returnResponse(dbNameInf);
		}

		/// <summary>
		/// 物件DBファイル名を取得し、物件DBファイルのフォルダ名、物件名を返却する
		/// </summary>
		/// <param name="instanceName"></param>
		/// <returns></returns>
		public IEnumerable<VmTreeData> ReadBukenDBName(string instanceName)
		{
			IList<VmTreeData> dbNameInf = new List<VmTreeData>();
			try
			{
				// A null folder means the project folder for this instance cannot be resolved, so
				// an empty list is returned with ERR.
				string systemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.B, instanceName);
				if (systemFolder == null)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.ERR);
					return this.returnResponse(dbNameInf);
				}
				// 物理ファイルの取得
				DirectoryInfo di = new DirectoryInfo(systemFolder);
				// The search includes subfolders, so each entry records the folder that actually
				// holds its file rather than the root folder.
				FileInfo[] fileList = di.GetFiles(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + "*.mdf", System.IO.SearchOption.AllDirectories);
				// 拡張子をとり物件名をTreeDataに追加する
				foreach (FileInfo file in fileList)
				{
					string dbName = file.Name;
					// The prefix and the ".mdf" extension are removed to get the project name.
					// With DB_PREFIX P_, P_A.mdf gives A.
					dbName = dbName.Substring(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX.Length);
					dbName = dbName.Substring(0, dbName.Length - ".mdf".Length);
					dbNameInf.Add(new VmTreeData { FolderPath = file.DirectoryName, Name = dbName });
				}
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_DB_NAME.OK);
			}
			catch (Exception e)
			{
				logOutputException(e, instanceName);
			}
			return this.returnResponse(dbNameInf);

		}
		/// <summary>
		/// 指定したフォルダのDBファイルの名前を取得する
		/// </summary>
		/// <param name="type">フォルダのEnum</param>
		/// <param name="instanceName"></param>
		/// <param name="shubetsu">区分の列挙型</param>
		/// <param name="dbNameInf">DBファイル名</param>
		/// <returns></returns>
		private bool getFolderDBName(FnCommonConstant.FOLDER_TYPE type, string instanceName, FnCommonConstant.CHECK_DB_SHUBETSU shubetsu, ref IList<VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string>> dbNameInf)
		{
			// A null folder makes the method return false before anything is added, so the caller
			// can tell a missing folder apart from an empty one.
			string systemFolder = SystemFolder.GetSystemFolder(type, instanceName);
			if (systemFolder == null)
			{
				return false;
			}
			// 物理ファイルの取得
			DirectoryInfo di = new DirectoryInfo(systemFolder);
			FileInfo[] fileList = di.GetFiles(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + "*.mdf", System.IO.SearchOption.AllDirectories);
			// 拡張子を取りDBファイル名を追加する
			foreach (FileInfo file in fileList)
			{
				string dbName = file.Name;
				dbName = dbName.Substring(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX.Length);
				dbName = dbName.Substring(0, dbName.Length - ".mdf".Length);
				dbNameInf.Add(new VmCodeNamePair<FnCommonConstant.CHECK_DB_SHUBETSU, string> { Code = shubetsu, Name = dbName });
			}
			return true;
		}
		/// <summary>
		/// DBファイル作成処理
		/// </summary>
		/// <param name="ws">対象の物件情報</param>
		private bool createBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			// In reference mode nothing is created, and the method reports success so that callers
			// carry on as normal.
			if (ws.DBConnection.IsReferenceModeServer) //参照モードの場合
			{
				return true;
			}
			try
			{
				// When FunctionFlg is true, any database already attached under this name in
				// BUKEN_FOLDER is detached first. The result of that detach is ignored.
				if (ws.FunctionFlg is true && ws.FunctionFlg != null)
				{
					// undo時のフォルダの物件をデタッチする
					K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.TaishoBukenInf.BUKEN_NM, ws.TaishoBukenInf.BUKEN_FOLDER);
				}
				// 予め作成しておいたひな型DBを複製して物件DBを作成する
				string tempFilePath = Path.Combine(K_FN_SERVER.Utility.SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.H, ws.DBConnection.InstanceName), K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + K_FN_SERVER.Properties.Settings.Default.DB_NEW_BUKEN);
				// The template is the prefixed DB_NEW_BUKEN in the FOLDER_TYPE.H folder. The new
				// database goes to BUKEN_FOLDER\DB_PREFIX+BUKEN_NM, and ProcAttach receives both
				// base paths.
				string bukenFilePath = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);

				// ファイルアタッチ
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(
					ws.DBConnection,
					tempFilePath,
					bukenFilePath);
				if (!flg)
				{
					return false;
				}
				// 物件管理情報に追加する
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.A);
				if (!flg)
				{
					return false;
				}

				// 作成したDBに作成時のバージョンを記録する
				System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
				int verMajNum = versionInfo.FileMajorPart;
				int verMinNum = versionInfo.FileMinorPart;
				int verRevision = versionInfo.FilePrivatePart;
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteBukenDBInit).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
				{
					// The procedure receives the prefixed database name, the same name that
					// ProcAttach created.
					dbAccess.SetParam("BUKEN_DB", System.Data.SqlDbType.NVarChar, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
					dbAccess.SetParam("CREATE_MAJOR_NO", System.Data.SqlDbType.Int, verMajNum);
					dbAccess.SetParam("CREATE_MINOR_NO", System.Data.SqlDbType.Int, verMinNum);
					dbAccess.SetParam("CREATE_REVISION_NO", System.Data.SqlDbType.Int, verRevision);
					dbAccess.ExecProcedure();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						return false;
					}
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// 物件管理情報書き込み処理
		/// </summary>
		/// <param name="ws">[物件管理] パラメータ</param>
		/// <param name="henshuType">物件編集種別</param>
		private bool writeBukenHenshu(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE henshuType)
		{
			// In reference mode the management data is not written, and success is reported.
			if (ws.DBConnection.IsReferenceModeServer) //参照モードの場合
			{
				return true;
			}
			try
			{
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteBukenHenshu).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
				{
					// A one-row table is built from TaishoBukenInf. Only for type D does
					// BUKEN_FOLDER come from ws.BukenFolderpath; every other type uses the folder
					// already stored in TaishoBukenInf.
					var bukenInf = new UdtMstBukenKanriInf
					{
						BUKEN_NO = ws.TaishoBukenInf.BUKEN_NO,
						BUKEN_NM = ws.TaishoBukenInf.BUKEN_NM,
						UPDATE_DT = ws.TaishoBukenInf.UPDATE_DT,
						BUKEN_FOLDER = henshuType is K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.D ? ws.BukenFolderpath : ws.TaishoBukenInf.BUKEN_FOLDER,
						BUKEN_KANRI_NO = ws.TaishoBukenInf.BUKEN_KANRI_NO,
						BIKO = ws.TaishoBukenInf.BIKO,
						BUKEN_COLOR = ws.TaishoBukenInf.BUKEN_COLOR
					};
					var paramEntitys = new List<UdtMstBukenKanriInf>
					{
						bukenInf
					};
					// The edit types used in this class are A for create and restore, B for copy,
					// C for delete, D for move and E for rename. They are passed as SHORI_KBN.
					dbAccess.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, henshuType);
					// List2DataTable turns the list into the table-valued parameter
					// UdtMstBukenKanriInf.
					dbAccess.SetParam("UdtMstBukenKanriInf", System.Data.SqlDbType.Structured, paramEntitys.List2DataTable());
					dbAccess.ExecProcedure();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						return false;
					}
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// DB修復(チェック-アタッチ)
		/// </summary>
		/// <param name="con">DBのコネクト</param>
		/// <param name="dbName">物件名</param>
		/// <param name="dbFolder">対象フォルダ</param>
		/// <returns></returns>
		private bool repair(K_FN_COMMON_LIB.DataObject.DObject.DObjDBConnectionInfo con, string dbName, string dbFolder)
		{
			// CheckDB receives the database name, and a success return value means nothing needs
			// to be attached. Any other value leads to an attach attempt.
			using (DataBaseAccess db = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CheckDB).Name, con.InstanceName, con.UserName, con.Password))
			{
				db.SetParam("DB_MEISHO", System.Data.SqlDbType.NVarChar, dbName);
				db.ExecProcedure();
				if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					return true;
				}
			}
			// dbName already includes any prefix, so the attach path is just dbFolder joined with
			// dbName, without an extension.
			string filePath = System.IO.Path.Combine(dbFolder, dbName);
			bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(con, filePath);
			if (!flg)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 圧縮ファイルからmdf名をもとめる
		/// </summary>
		/// <param name="cpPath">圧縮ファイル名</param>
		/// <returns></returns>
		private string getMdfName(string cpPath)
		{
			// 圧縮ファイルを利用し、mdf名を取得する
			using (ZipArchive archive = ZipFile.OpenRead(cpPath))
			{
				// The first entry with a .mdf extension, matched case-insensitively, supplies the
				// name without its extension. If no such entry exists, the method returns null,
				// and ReadCompression's StartsWith call on that null then throws and ends in its
				// catch block.
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					if (System.IO.Path.GetExtension(entry.Name).Equals(".mdf", StringComparison.OrdinalIgnoreCase))
					{
						return System.IO.Path.GetFileNameWithoutExtension(entry.Name);
					}
				}
			}
			return null;
		}
		/// <summary>
		/// DBファイルの名称を変更する
		/// </summary>
		/// <param name="ws"></param>
		private bool renameBukenDB(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			try
			{
				// Here BukenFolderpath holds the old project name and BUKEN_NM the new one. The
				// old database is detached, its files are renamed in the same folder (P_A.mdf to
				// P_B.mdf for A to B), attached under the new name, and recorded as type E.
				bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, ws.BukenFolderpath, ws.TaishoBukenInf.BUKEN_FOLDER);
				if (!flg)
				{
					return false;
				}
				string preFilePath = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.BukenFolderpath);
				string editFilePath = Path.Combine(ws.TaishoBukenInf.BUKEN_FOLDER, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ws.TaishoBukenInf.BUKEN_NM);
				// File.Move throws if a file with the new name already exists. The exception ends
				// in the catch block and false is returned.
				File.Move(preFilePath + ".mdf", editFilePath + ".mdf");
				File.Move(preFilePath + ".ldf", editFilePath + ".ldf");
				flg = K_FN_SERVER.Utility.DBOperationUtility.ProcAttach(ws.DBConnection, editFilePath);
				if (!flg)
				{
					return false;
				}
				flg = this.writeBukenHenshu(ws, K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.E);
				if (!flg)
				{
					return false;
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// 圧縮ファイルの削除
		/// </summary>
		/// <param name="tempPath">一時フォルダパス</param>
		/// <param name="cpPath">圧縮ファイルパス</param>
		private void deleteArchive(string tempPath, string cpPath)
		{
			// A missing archive means there is nothing to clean up, so the method returns without
			// touching any other file.
			var cpFile = new FileInfo(cpPath);
			// ファイル存在有無の判定
			if (!cpFile.Exists)
			{
				return;
			}
			// 圧縮ファイルを利用し、解凍したファイルを削除する
			using (ZipArchive archive = ZipFile.OpenRead(cpPath))
			{
				// 圧縮ファイルのファイル数分繰り返し
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					// Each entry is deleted by its bare name from tempPath, matching how
					// ExtractToDirectory placed the flat entries. Entries that were already moved
					// away are skipped, because Delete ignores missing files.
					FileInfo file = new FileInfo(Path.Combine(tempPath, entry.Name));
					file.Delete();
				}
			}
			// 圧縮ファイルの削除
			if (cpPath != null)
			{
				FileInfo file = new FileInfo(cpPath);
				file.Delete();
			}
		}

		#region 例外処理

		/// <summary>
		/// ログファイルへ出力
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="instanceName"></param>
		private void logOutputException(Exception ex, string instanceName)
		{
			// Each exception gets its own log file, named with a millisecond timestamp, that
			// contains the message and the stack trace.
			string logFile = System.IO.Path.Combine(SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, instanceName), DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".log");
			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(logFile))
			{
				writer.WriteLine(ex.Message);
				writer.WriteLine(ex.StackTrace);
			}
		}
		#endregion

		/// <summary>
		/// 物件作成処理
		/// </summary>
		/// <param name="ws">[ファイル保存]パラメータの保存</param>
		public void CreateBukenDBIfc(WsIFCRegist ws)
		{
			// All the work is done by createBukenDBIfc. Its result only selects the IFC-specific
			// status before returnResponse.
			bool flg = this.createBukenDBIfc(ws);
			if (!flg)
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_CREATE_BUKEN_DB_IFC.ERR);
			}
			else
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_CREATE_BUKEN_DB_IFC.OK);
			}
			this.returnResponse();
		}

        /// <summary>
        /// DBファイル作成処理（IFC取込用）
        /// </summary>
        /// <param name="ifcRegist">取込対象の物件情報</param>
        private bool createBukenDBIfc(K_FN_COMMON_LIB.DataObject.WebService.WsIFCRegist ifcRegist)
		{
			// In reference mode nothing is written, and success is reported.
			if (ifcRegist.DBConnection.IsReferenceModeServer) //参照モードの場合
			{
				return true;
			}
			try
			{
				// The version parts are taken from this assembly's file version in the same way as
				// in createBukenDB.
				System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
				int verMajNum = versionInfo.FileMajorPart;
				int verMinNum = versionInfo.FileMinorPart;
				int verRevision = versionInfo.FilePrivatePart;
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteBukenDBInitIfc).Name, ifcRegist.DBConnection.InstanceName, ifcRegist.DBConnection.UserName, ifcRegist.DBConnection.Password))
				{
					// A single procedure call fills the prefixed project database from fifteen
					// table-valued parameters, each built by List2DataTable. Unlike createBukenDB,
					// no template attach or management row happens here.
					dbAccess.SetParam("BUKEN_DB", System.Data.SqlDbType.NVarChar, K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + ifcRegist.TaishoBukenInf.BUKEN_NM);
					dbAccess.SetParam("GAIYO1", System.Data.SqlDbType.Structured, ifcRegist.Gaiyo1Inf.List2DataTable());
					dbAccess.SetParam("TATEGU_HONTAI", System.Data.SqlDbType.Structured, ifcRegist.TateguHontaiInf.List2DataTable());
					dbAccess.SetParam("TATEGU_HONTAI_KIKAKU", System.Data.SqlDbType.Structured, ifcRegist.TateguHontaiKikakuInf.List2DataTable());
					dbAccess.SetParam("TATEGU_MAWARI", System.Data.SqlDbType.Structured, ifcRegist.TateguMawariInf.List2DataTable());
					dbAccess.SetParam("TATEGU_MAWARI_KIKAKU", System.Data.SqlDbType.Structured, ifcRegist.TateguMawariKikakuInf.List2DataTable());
					dbAccess.SetParam("SHIAGE_LIST", System.Data.SqlDbType.Structured, ifcRegist.ShiageListInf.List2DataTable());
					dbAccess.SetParam("SHIAGE_LIST_KIKAKU", System.Data.SqlDbType.Structured, ifcRegist.ShiageListKikakuInf.List2DataTable());
					dbAccess.SetParam("SHIAGE_HEYA_TEIKEI", System.Data.SqlDbType.Structured, ifcRegist.ShiageHeyaTeikeiInf.List2DataTable());
					dbAccess.SetParam("SHIAGE_HEYA", System.Data.SqlDbType.Structured, ifcRegist.ShiageHeyaInf.List2DataTable());
					dbAccess.SetParam("SHIAGE_HIROI", System.Data.SqlDbType.Structured, ifcRegist.ShiageHiroiInf.List2DataTable());
					dbAccess.SetParam("SHOT", System.Data.SqlDbType.Structured, ifcRegist.ShotInf.List2DataTable());
					dbAccess.SetParam("SHOT_ZAHYO", System.Data.SqlDbType.Structured, ifcRegist.ShotZahyoInf.List2DataTable());
					dbAccess.SetParam("SHOT_BIM", System.Data.SqlDbType.Structured, ifcRegist.ShotBimInf.List2DataTable());
					dbAccess.SetParam("SHOT_ZAHYO_BIM", System.Data.SqlDbType.Structured, ifcRegist.ShotZahyoBimInf.List2DataTable());
					dbAccess.SetParam("TATETGU_KAIKO_BIM", System.Data.SqlDbType.Structured, ifcRegist.TateguKaikoBimInf.List2DataTable());
					dbAccess.ExecProcedure();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						return false;
					}
				}
			}
			catch (Exception e)
			{
				logOutputException(e, ifcRegist.DBConnection.InstanceName);
				return false;
			}
			return true;
		}

        /// <summary>
        /// BCP出力処理
        /// </summary>
        /// <param name="ws">[ファイル保存]パラメータの保存</param>
        /// <returns>[ファイル保存]レストパラメータ</returns>
        public byte[] RunBcpOutPutCommand(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws)
		{
			// 保存先フォルダ名
			string strSystemFolder = string.Empty;
			// isExportCompleted decides whether the finally block also removes the .f20exp file
			// and the bcp log folder. On failure they are left in place.
			bool isExportCompleted = false;
			// The timestamp is taken once, so that runBcpOutPut and the finally block build the
			// same log folder name.
			DateTime folderDateTime = DateTime.Now;
			// 出力フォルダ(一時領域\物件名)が一時領域外になる物件名は対象外
			if (!SystemFolder.IsInSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName, ws.TaishoBukenInf.BUKEN_NM))
			{
				// BUKEN_NM is used as a subfolder name under the temporary folder, so a name that
				// would resolve outside it is rejected before anything is written.
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
				return this.returnResponse<byte[]>(null);
			}
			try
			{
				strSystemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);
				string compressionTempFilePath = null;
				// BCP出力リスト取得
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CreateBcpExportQuery).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
				{
					// CreateBcpExportQuery returns one query per table. The marker "{newLine}" is
					// passed as the replacement for line breaks, and RunBcpInPutCommand later
					// turns it back through WriteTableDataForBcpImport.
					dbAccess.SetParam("REPLACE_MOJI", System.Data.SqlDbType.VarChar, "{newLine}");
					IEnumerable<UdtBcpExportQuery> udtBcpExportQuery = dbAccess.ExecProcedure<UdtBcpExportQuery>();
					if (dbAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						// bcpコマンドで出力する
						if (runBcpOutPut(ws, udtBcpExportQuery, strSystemFolder, folderDateTime) == 11)
						{
							// runBcpOutPut returns 11 when the folder is blank or any bcp run
							// exits with a non-zero code. It rethrows exceptions into the catch
							// block below.
							this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
							return this.returnResponse<byte[]>(null);
						}
					}
					else
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						return this.returnResponse<byte[]>(null);
					}
				}
				// 圧縮ファイルに格納する物件管理情報ファイルを作成する
				string importXmlPath = System.IO.Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM, "物件管理.XML");
				// The project information is saved as 物件管理.XML inside the export folder, next to
				// the CSV files. RunBcpInPutCommand reads it back by that name.
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(importXmlPath))
				{
					// When FunctionFlg is explicitly false, the management number, note and colour
					// are cleared before serialization, so they are not exported. This also
					// changes the caller's ws object.
					if (ws.FunctionFlg is false && ws.FunctionFlg != null)
					{
						ws.TaishoBukenInf.BUKEN_KANRI_NO = null;
						ws.TaishoBukenInf.BIKO = null;
						ws.TaishoBukenInf.BUKEN_COLOR = null;
					}
					XmlSerializer serializer = new XmlSerializer(typeof(UdtBukenInf));
					serializer.Serialize(writer, ws.TaishoBukenInf);
				}
				//シーケンス情報のファイル出力を行う
				if (!this.exportSequenceInf(ws, strSystemFolder))
				{
					// exportSequenceInf writes SEQUENCE_INF.csv into the same export folder. The
					// import excludes that file from the table list and reads it separately.
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
					return this.returnResponse<byte[]>(null);
				}
				// 暗号ファイルを作成するための、zipファイルを作成する
				FileInfo file = new FileInfo(System.IO.Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM + ".zip"));
				// The whole export folder, including the CSV files, the XML and the sequence file,
				// is zipped into BUKEN_NM.zip beside it. FileUtility.EncryptFile then receives
				// that zip and the size limit, and its result is saved as BUKEN_NM.f20exp.
				System.IO.Compression.ZipFile.CreateFromDirectory(System.IO.Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM), file.FullName);
				byte[] cpData = SYMETEC_COMMON_LIB.Utility.FileUtility.EncryptFile(file, (int)K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE);
				// 暗号ファイルをローカルに保存する
				string cpPath = System.IO.Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM + ".f20exp");
				File.WriteAllBytes(cpPath, cpData);

				// ========================================================
				// 1-4. 暗号ファイルを読み込む
				// ========================================================
				long maxFileSize = K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;	// 最大サイズ取得
				// 返却データ
				byte[] result;
				// 暗号ファイルのパス
				using (var fileStream = new FileStream(cpPath, FileMode.Open, FileAccess.Read))
				{
					// 暗号化したデータがMAXを超える場合
					// かつ、分割数の指定がない場合は分割処理を行う
					if (ws.SplitCount == null && fileStream.Length > maxFileSize)
					{
						int SplitNum = 0;
						// 端数を判定する
						bool flg = false;
						long remainder = fileStream.Length;
						while (flg == false)
						{
							remainder = remainder - maxFileSize;
							SplitNum++;
							if (remainder <= 0)
							{
								flg = true;
							}
						}
						// 分割用の一時ファイルを作成しそのパスを返却する
						var wsCmpress = new byte[fileStream.Length];
						fileStream.Read(wsCmpress, 0, wsCmpress.Length);
						// This uses the same splitting approach as CompressionBukenDB, producing
						// BUKEN_NM.f20exp2. isExportCompleted is set to true here as well, so the
						// finally block removes the .f20exp file but leaves the "2" copy for
						// CompressionBukenDBSplit.
						compressionTempFilePath = cpPath + 2;
						File.WriteAllBytes(compressionTempFilePath, wsCmpress);
						// ファイルパスをバイト列に変換
						var compressionTempFilePathBytes = global::System.Text.Encoding.UTF8.GetBytes(compressionTempFilePath);
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.STRIKE_ERR_1);
						var pathBytes = new byte[compressionTempFilePathBytes.Length];
						for (int i = 0; i < compressionTempFilePathBytes.Length; i++)
						{
							pathBytes[i] = compressionTempFilePathBytes[i];
						}
						isExportCompleted = true;
						return this.returnResponse(pathBytes);
					}
					else
					{
						// 暗号データを読み込む
						result = new byte[fileStream.Length];
						fileStream.Read(result, 0, result.Length);
					}
				}
				isExportCompleted = true;
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.OK);
				return this.returnResponse(result);
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
				return this.returnResponse<byte[]>(null);
			}
			finally
			{
                // The zip file and the export folder are always removed. The .f20exp file and the
                // bcp log folder are removed only after a completed export.
                var fileInfo = new FileInfo(Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM + ".zip"));
                fileInfo.Delete();

                string sourceDir = System.IO.Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM);
                if (Directory.Exists(sourceDir))
                {
                    Directory.Delete(sourceDir, true);
                }

				string cpPath = Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM + ".f20exp");
				if (isExportCompleted)
				{
                    if (File.Exists(cpPath))
                    {
                        File.Delete(cpPath);
                    }
                    // bcpのログ出力用に作成したフォルダを削除する
                    string logPath = Path.Combine(strSystemFolder, folderDateTime.ToString("yyyyMMddHHmmss") + ws.TaishoBukenInf.BUKEN_NM + "_LOG");	// ログフォルダパス
                    if (Directory.Exists(logPath))
                    {
                        Directory.Delete(logPath, true);
                    }
                }
			}
		}
		/// <summary>
		/// bcpOutPut実行処理
		/// </summary>
		/// <param name="ws">パラメータ</param>
		/// <param name="udtBcpExportQuery">BCPのエクスポートのためのクエリ</param>
		/// <param name="strTempFolder">出力先の一時フォルダ</param>
		/// <param name="now">ログフォルダ作成時間</param>
		/// <returns>0:正常、11:異常</returns>
		private static int runBcpOutPut(WsBukenOperationInfSplit ws, IEnumerable<UdtBcpExportQuery> udtBcpExportQuery, string strTempFolder, DateTime now)
		{
			try
			{
				// 一時フォルダ判定
				if (String.IsNullOrWhiteSpace(strTempFolder))
				{
					// 11 is the failure code that RunBcpOutPutCommand checks for. A blank folder
					// fails before any directory is created.
					return 11;
				}
				string bukenName = ws.TaishoBukenInf.BUKEN_NM;
				// A single Process object is reused for every table. FileName is set to the
				// ComSpec shell here, but bcpExec replaces it with the bcp.exe path before each
				// start.
				Process proc = new Process();
				// dosコマンド起動
				proc.StartInfo.FileName = Environment.GetEnvironmentVariable(COM_SPEC);
				// シェルを使うか
				proc.StartInfo.UseShellExecute = false;
				// コンソール・ウィンドウを開くか
				proc.StartInfo.CreateNoWindow = true;
				string bcpOutPutTargetTableDirPath = Path.Combine(strTempFolder, bukenName);
				if (Directory.Exists(bcpOutPutTargetTableDirPath))
				{
					// The export folder is deleted and recreated, so CSV files left from an
					// earlier export never end up in the archive.
					Directory.Delete(bcpOutPutTargetTableDirPath, true);
				}
				var result = Directory.CreateDirectory(bcpOutPutTargetTableDirPath);


				// 一時フォルダにログ出力用の実行日時のフォルダを作る
				string logFolderPath = strTempFolder + "\\" + now.ToString("yyyyMMddHHmmss") + bukenName + "_LOG";
				// The log folder name is the "yyyyMMddHHmmss" timestamp, then the project name,
				// then "_LOG". An existing folder with that name is replaced.
				if (Directory.Exists(logFolderPath))
				{
					Directory.Delete(logFolderPath, true);
				}
				var logResult = Directory.CreateDirectory(logFolderPath);

				// The parameters must be added in the order that bcpExec's format placeholders {0}
				// to {7} expect: query, direction, data file, server, database, log file, user and
				// password.
				foreach (var bcpTable in udtBcpExportQuery)
				{
					//bcp出力用のパラメータ準備
					IList<string> bcpParam = new List<string>();
					// 出力クエリ
					bcpParam.Add('\"' + bcpTable.QUERY + '\"');
					// INもしくはQUERYOUT
					bcpParam.Add(QUERYOUT);
					// 出力ファイルパス
					bcpParam.Add(result.FullName + "\\" + bcpTable.TABLE_NAME + ".csv");
					// SQLServer接続先情報
					bcpParam.Add(ws.DBConnection.InstanceName);
					// プレフィックス付きの物件DB名
					bcpParam.Add(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + bukenName);
					// ログファイル名
					bcpParam.Add(logResult.FullName + "\\" + bcpTable.TABLE_NAME + ".log");
					// DBのユーザー名
					bcpParam.Add(ws.DBConnection.UserName);
					// DBのパスワード
					bcpParam.Add(ws.DBConnection.Password);

					if (!bcpExec(proc, bcpParam, strTempFolder))
					{
						return 11;
					}
				}
				return 0;
			}
			catch (Exception)
			{
				// Exceptions are rethrown unchanged, so RunBcpOutPutCommand's catch block logs
				// them and reports ERR.
				throw;
			}
		}

		/// <summary>
		/// bcp実行処理
		/// </summary>
		/// <param name="proc">dosコマンド起動インスタンス</param>
		/// <param name="bcpParam">bcpの指定オプション</param>
		/// <param name="strSystemFolder">システムフォルダ</param>
		/// <returns></returns>
		private static bool bcpExec(Process proc, IList<string> bcpParam, string strSystemFolder)
		{
			try
			{
				// SQL Server 2014のインストールパスをレジストリから取得する
                string strSQLServer2014InstallPath = GetRegistryValue(Settings.Default.REG_SQLSERVER2014_INSTALL_KEY, Settings.Default.REG_SQLSERVER2014_INSTALL_VALUE);
				// レジストリがなければSQL Server 2022のレジストリを取得する
                if (String.IsNullOrWhiteSpace(strSQLServer2014InstallPath)){
                    // The install path comes from the first registry setting. If that is empty,
                    // the second setting is tried.
                    strSQLServer2014InstallPath = GetRegistryValue(Settings.Default.REG_SQLSERVER2022_INSTALL_KEY, Settings.Default.REG_SQLSERVER2022_INSTALL_VALUE);
                }

                // インストールパスが取得できなければシステムフォルダ配下のパスを使用する
                if (String.IsNullOrWhiteSpace(strSQLServer2014InstallPath))
				{
					// If neither registry value is found, a path under the given system folder is
					// used. The bcp.exe file name is appended to it.
					strSQLServer2014InstallPath = strSystemFolder + "\\110\\Tools\\Binn\\";
				}

				//bcpパラメータ展開
				string strBcpParm = string.Format("{0} {1} \"{2}\" -S {3} -d {4} -o \"{5}\" -U {6} -P {7} -c -t, -r\\r\\n -k", bcpParam.ToArray());
				//bcpコマンドパスに引数渡し
				proc.StartInfo.FileName = strSQLServer2014InstallPath + "bcp.exe";
				// The format produces a command like: query-or-table IN|QUERYOUT "file" -S server
				// -d database -o "log" -U user -P password -c -t, -r\r\n -k. That means character
				// mode, comma-separated fields, CRLF row endings and NULLs kept as NULL.
				proc.StartInfo.Arguments = strBcpParm;
				// Each run blocks until bcp exits, and any non-zero exit code is treated as
				// failure. Close releases the process before the same object is started again for
				// the next table.
				proc.Start();
				//コマンド実行待機
				proc.WaitForExit();
				//終了値0はbcp正常終了
				int code = proc.ExitCode;
				//プロセス終了
				proc.Close();
				if (code != 0)
				{
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// レジストリ値の取得処理
		/// </summary>
		/// <param name="strKey">[in]参照キー名</param>
		/// <param name="strValue">[in]参照値名</param>
		/// <returns>取得値</returns>
		public static string GetRegistryValue(string strKey, string strValue)
		{
			string strRegValue;
			try
			{
				//レジストリ値取得
				//指定キーの値を取得する
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
				Microsoft.Win32.RegistryKey regSubKey = regKey.OpenSubKey(strKey);
				strRegValue = (string)regSubKey.GetValue(strValue);
				//レジストリをクローズ
				regSubKey.Close();
			}
			catch (NullReferenceException)
			{
				//レジストリ値の取得がNULLの時は空文字をSET
				Console.WriteLine("レジストリ［" + strKey + "］の［" + strValue + "］がありません！");
				strRegValue = "";
			}
			//取得値返却
			return strRegValue;
		}




		/// <summary>
		/// BCP取込処理
		/// </summary>
		/// <param name="ws">対象のパラメータ</param>
		public void RunBcpInPutCommand(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws)
		{
			string cpPath = null;				// 圧縮ファイル名
			string importXMLPath = null;		// 物件管理情報のXMLパス
			string sdb = null;					// 圧縮ファイル保存領域
			string relativeImportPath = null;	// インポートのための解凍先パス
			// isImportCompleted keeps the bcp log folder when the import does not finish, because
			// the finally block only deletes it on success.
			bool isImportCompleted = false;
			DateTime dateFolderTime = DateTime.Now;
			// 解凍先(一時領域\物件名)が一時領域外になる名前は対象外
			if (!SystemFolder.IsInSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName, System.IO.Path.GetFileNameWithoutExtension(ws.TaishoBukenInf.BUKEN_NM).Substring(Settings.Default.DB_PREFIX.Length)))
			{
				// Here BUKEN_NM is the uploaded archive's file name. Removing the extension and
				// the first DB_PREFIX.Length characters gives the extraction folder, so P_A.f20exp
				// becomes A.
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
				this.returnResponse();
				return;
			}
			try
			{
				// 1-1-5.解凍に必要なパラメータを取得
				sdb = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);
				cpPath = System.IO.Path.Combine(sdb, System.IO.Path.GetFileName(ws.TaishoBukenInf.BUKEN_NM));
				// The extraction folder is deleted and recreated so that files from an earlier
				// import cannot mix with this archive.
				relativeImportPath = System.IO.Path.Combine(sdb, System.IO.Path.GetFileNameWithoutExtension(ws.TaishoBukenInf.BUKEN_NM).Substring(Settings.Default.DB_PREFIX.Length));
				if (Directory.Exists(relativeImportPath))
				{
					Directory.Delete(relativeImportPath, true);
				}
				Directory.CreateDirectory(relativeImportPath);
				System.IO.Compression.ZipFile.ExtractToDirectory(cpPath, relativeImportPath);
				UdtBukenInf bukenInf = null;
				//　解凍後のパスが存在すれば、エクスポート時に入れた物件情報などを取得する
				if (Directory.Exists(relativeImportPath))
				{
					// The XML stored by RunBcpOutPutCommand is read and then deleted. A missing or
					// empty result leaves bukenInf null.
					importXMLPath = System.IO.Path.Combine(relativeImportPath, "物件管理.XML");
					using (StreamReader reader = new StreamReader(importXMLPath))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(UdtBukenInf));
						bukenInf = serializer.Deserialize(reader) as UdtBukenInf;
					}
					// 取得したファイルを削除しておく
					File.Delete(importXMLPath);
				}
				if (bukenInf == null)
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
				// The name stored in the XML, not the name of the uploaded file, decides the new
				// database. bukenNM A becomes P_A in BukenFolderpath.
				string bukenNM = bukenInf.BUKEN_NM;
				string newBukenName = Settings.Default.DB_PREFIX + bukenNM;
				string newFileName = Path.Combine(ws.BukenFolderpath, newBukenName);
				// 復元する物件がアタッチされているならデタッチする
				FileInfo fileInfo = new FileInfo(newFileName + ".mdf");
				// A database with the same name in the destination folder is detached and its
				// files are deleted before a new one is built.
				if (fileInfo.Exists)
				{
					bool flg = K_FN_SERVER.Utility.DBOperationUtility.ProcDetach(ws.DBConnection, bukenNM, ws.BukenFolderpath);
					if (!flg)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						this.returnResponse();
						return;
					}
					// 存在しているなら削除
					fileInfo = new FileInfo(newFileName + ".mdf");
					fileInfo.Delete();
					fileInfo = new FileInfo(newFileName + ".ldf");
					fileInfo.Delete();
				}
				// 1-1-9.フォルダ内のCSVファイル名を取得する
				IList<string> fileNames = Directory.GetFiles(relativeImportPath, "*.csv").Select(Path.GetFileNameWithoutExtension).Where(fileName => !fileName.Equals("SEQUENCE_INF", StringComparison.OrdinalIgnoreCase)).ToList();
				// createBukenDB builds the new database from the template at the BUKEN_FOLDER sent
				// by the caller, writes a type A row and records the version.
				ws.TaishoBukenInf.BUKEN_NM = bukenInf.BUKEN_NM;
				// 取込先の物件DBを作成する
				if (!this.createBukenDB(ws))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
				// インポート先の物件DBのテーブル一覧を取得する。
				IEnumerable<UdtStringInf> tables = null;
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadTableNames).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
				{
					IEnumerable<UdtStringInf> tableNames = dbAccess.ExecProcedure<UdtStringInf>();
					if (dbAccess.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						// テーブル一覧とCSVファイルを照合し、該当するものがない場合は失敗とみなす
						tables = tableNames.Where(x => fileNames.Contains(x.MOJI));
						if (tables == null || !tables.Any())
						{
							this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
							this.returnResponse();
							return;
						}
					}
					else
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						this.returnResponse();
						return;
					}
				}
				// 作成した物件DBからデータを削除する
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.DeleteTableDataForBcpImport).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
				{
					// DeleteTableDataForBcpImport empties the matched tables so that bcp IN loads
					// the exported rows into empty tables.
					dbAccess.SetParam("UdtStringInf", SqlDbType.Structured, tables.List2DataTable());
					dbAccess.ExecProcedure();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						this.returnResponse();
						return;
					}
				}
				// 解凍したデータを作成した物件DBに入れる
				if (!runBcpInPut(ws, tables, relativeImportPath, dateFolderTime))
				{
					// runBcpInPut returns false on any bcp failure or exception, and this method
					// then reports ERR. The database created above stays in place.
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
				// 取り込んだ物件の物件管理情報を登録する
				K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE henshuType = K_FN_COMMON_LIB.Constant.FnCommonConstant.BUKEN_HENSHU_TYPE.A;
				// The management row is rewritten as type A with the values from the XML and the
				// destination folder.
				ws.TaishoBukenInf.BUKEN_NM = bukenNM;
				ws.TaishoBukenInf.BUKEN_FOLDER = ws.BukenFolderpath;
				ws.TaishoBukenInf.BUKEN_KANRI_NO = bukenInf.BUKEN_KANRI_NO;
				ws.TaishoBukenInf.BIKO = bukenInf.BIKO;
				ws.TaishoBukenInf.BUKEN_COLOR = bukenInf.BUKEN_COLOR;
				if (!this.writeBukenHenshu(ws, henshuType))
				{
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}
				// 作成した物件DBにシーケンスの情報を入れる
				if (!this.importSequenceInf(ws, relativeImportPath))
				{
					// The sequence values are applied after the data has been loaded.
					this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
					this.returnResponse();
					return;
				}

				// 1-1-9. 取り込んだ物件の排他情報をクリアする
				try
				{
					// The clear is done in the same way as in ReadCompression. Failures are
					// ignored.
					using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteHaitaClear).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
					{
						dbAccess.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, (int)FnCommonConstant.HAITA_CLEAR_TYPE.C);
						dbAccess.SetParam("USER_NM", System.Data.SqlDbType.NVarChar, string.Empty);
						dbAccess.SetParam("BUKEN_NM", System.Data.SqlDbType.NVarChar, ws.TaishoBukenInf.BUKEN_NM);
						dbAccess.ExecProcedure();
					}
				}
				catch
				{
				}

				// 出力時に置き換えた改行文字列を元に戻す
				using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteTableDataForBcpImport).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
				{
					// Every "{newLine}" marker inserted at export is turned back into a line
					// break. A failure here reports ERR even though the data is already loaded.
					dbAccess.SetParam("SEARCH_STRING", System.Data.SqlDbType.NVarChar, "{newLine}");
					dbAccess.ExecProcedure();
					if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
					{
						this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_COMPRESSION_BUKEN_DB.ERR);
						this.returnResponse();
						return;
					}
				}
				isImportCompleted = true;
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.OK);
				this.returnResponse();
				return;
			}
			catch (Exception e)
			{
				logOutputException(e, ws.DBConnection.InstanceName);
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_READ_COMPRESSION.ERR);
				this.returnResponse();
				return;
			}
			finally
			{
				// 解凍した一時ファイルを削除する
				deleteArchive(sdb, cpPath);
				// The extraction folder is removed on every exit. deleteArchive runs first and
				// removes the uploaded archive from the temporary folder.
				Directory.Delete(Path.Combine(relativeImportPath), true);
				if (isImportCompleted)
				{
					// bcpのログ出力用に作成したフォルダを削除する
					string createFolder = dateFolderTime.ToString("yyyyMMddHHmmss");
					string logPath = sdb + "\\" + createFolder + ws.TaishoBukenInf.BUKEN_NM + "_LOG";	// ログフォルダパス
					if (Directory.Exists(logPath))
					{
						Directory.Delete(logPath, true);
					}
				}
			}
		}
		/// <summary>
		/// bcpinput実行処理
		/// </summary>
		/// <param name="ws">Webservice保存物</param>
		/// <param name="tables">テーブル一覧</param>
		/// <param name="folderPath">フォルダパス</param>
		/// <param name="now">確認用フォルダ作成時間</param>
		/// <returns></returns>
		private static bool runBcpInPut(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws, IEnumerable<UdtStringInf> tables, string folderPath, DateTime now)
		{
			try
			{
				// 一時フォルダ判定
				if (String.IsNullOrWhiteSpace(folderPath))
				{
					// A blank folder fails before any bcp run or log folder creation.
					return false;
				}
				// The log folder is created in the FOLDER_TYPE.D folder, not in folderPath, so the
				// finally block of RunBcpInPutCommand finds it under sdb.
				string strSystemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);
				string bukenName = ws.TaishoBukenInf.BUKEN_NM;
				Process proc = new Process();
				// dosコマンド起動
				proc.StartInfo.FileName = Environment.GetEnvironmentVariable(COM_SPEC);
				// シェルを使うか
				proc.StartInfo.UseShellExecute = false;
				// コンソール・ウィンドウを開くか
				proc.StartInfo.CreateNoWindow = true;
				// 一時フォルダにログ出力用の実行日時のフォルダを作る
				DirectoryInfo logFolderPath = Directory.CreateDirectory(strSystemFolder + "\\" + now.ToString("yyyyMMddHHmmss") + bukenName + "_LOG");
				// The parameters are the same eight as in export, except that the table name
				// replaces the query and the direction is IN. Each table reads
				// folderPath\TABLE.csv.
				foreach (var table in tables.Select(x => x.MOJI))
				{
					//bcp入力用のパラメータ準備
					IList<string> bcpParam = new List<string>();
					// 取込対象テーブル名
					bcpParam.Add(table);
					// INもしくはQUERYOUT
					bcpParam.Add(IN);
					// 取込ファイルパス
					bcpParam.Add(folderPath + "\\" + table + ".csv");
					// SQLServer接続先情報
					bcpParam.Add(ws.DBConnection.InstanceName);
					// プレフィックス付きの物件DB名
					bcpParam.Add(K_FN_SERVER.Properties.Settings.Default.DB_PREFIX + bukenName);
					// ログファイル名
					bcpParam.Add(logFolderPath.FullName + "\\" + table + ".log");
					// DBのユーザー名
					bcpParam.Add(ws.DBConnection.UserName);
					// DBのパスワード
					bcpParam.Add(ws.DBConnection.Password);

					if (!bcpExec(proc, bcpParam, strSystemFolder))
					{
						return false;
					}
				}
			}
			catch (Exception)
			{
				// Unlike runBcpOutPut, every exception here is turned into false instead of being
				// rethrown.
				return false;
			}
			return true;
		}
		/// <summary>
		/// シーケンステーブルファイル出力処理
		/// </summary>
		/// <returns></returns>
		private bool exportSequenceInf(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws, string tempPath)
		{
			IEnumerable<UdtSequenceInf> sequenceInfs = null;
			// シーケンス情報取得
			using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadSequenceInf).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
			{
				// ReadSequenceInf lists each sequence and its current value in the project
				// database. A failed return stops the method before any file is written.
				sequenceInfs = dbAccess.ExecProcedure<UdtSequenceInf>();
				if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					return false;
				}
			}
			// csvフォルダに出力
			string filePath = System.IO.Path.Combine(tempPath, ws.TaishoBukenInf.BUKEN_NM, "SEQUENCE_INF.csv");
			// Each line is "name,value", for example SEQ_X,42. The target folder must already
			// exist, which runBcpOutPut ensures by creating it.
			using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath))
			{
				foreach (UdtSequenceInf sequenceInf in sequenceInfs)
				{
					sw.WriteLine(sequenceInf.SEQUENCE_NAME + "," + sequenceInf.CURRENT_VALUE);
				}
			}
			return true;
		}
		/// <summary>
		/// シーケンス情報インポート処理
		/// </summary>
		/// <param name="ws">Webservice変数保管クラス</param>
		/// <param name="extraPath">解凍した一時フォルダのパス</param>
		/// <returns></returns>
		private bool importSequenceInf(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf ws, string extraPath)
		{
			// A missing SEQUENCE_INF.csv makes StreamReader throw. The exception reaches the catch
			// block of RunBcpInPutCommand.
			string filePath = System.IO.Path.Combine(extraPath, "SEQUENCE_INF.csv");
			IList<UdtSequenceInf> list = new List<UdtSequenceInf>();
			using (StreamReader str = new StreamReader(filePath))
			{
				string strBuffer;
				while ((strBuffer = str.ReadLine()) != null)
				{
					// Lines that do not split into exactly two fields are skipped. Int64.Parse
					// throws if the second field is not a whole number.
					string[] tokens = strBuffer.Split(',');
					if (tokens.Length == 2)
					{
						UdtSequenceInf sequence = new UdtSequenceInf
						{
							SEQUENCE_NAME = tokens[0],
							CURRENT_VALUE = Int64.Parse(tokens[1])

						};
						list.Add(sequence);
					}
				}
			}
			// シーケンス情報を更新する
			using (DataBaseAccess dbAccess = this.getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteSequenceInf).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password, ws.TaishoBukenInf.BUKEN_NM))
			{
				// All parsed rows are sent in one table-valued parameter to WriteSequenceInf in
				// the project database.
				dbAccess.SetParam("UdtSequenceInf", System.Data.SqlDbType.Structured, list.List2DataTable());
				dbAccess.ExecProcedure();
				if (dbAccess.ReturnValue != SqlServerConstant.RETURN_VALUE.SUCCESS)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 送信された物件バイナリデータをファイルに保存します
		/// </summary>
		/// <param name="ws"></param>
		public void SendBukenBinaryData(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInfSplit ws)
		{
			string strSystemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);	// 一時領域
			// Chunks are written only inside the temporary folder, so a name that resolves outside
			// it, or a missing folder, is rejected.
			if (strSystemFolder == null || !SystemFolder.IsInSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName, ws.TaishoBukenInf.BUKEN_NM))
			{
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SEND_BUKEN_BINARY_DATA.ERR);
				this.returnResponse();
				return;
			}
			string filePath = Path.Combine(strSystemFolder, ws.TaishoBukenInf.BUKEN_NM);
			try
			{
				// SplitCount null or 0 starts a new file, and any positive value appends to it.
				// Chunks 0, 1 and 2 sent in that order therefore rebuild the file in order. A
				// negative value throws into the catch block.
				if (ws.SplitCount == null || ws.SplitCount == 0)
				{
					using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
					{
						fileStream.Write(ws.CompressionFile, 0, ws.CompressionFile.Length);
						fileStream.Close();
					}
				}
				else if (ws.SplitCount > 0)
				{
					using (var fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write))
					{
						fileStream.Write(ws.CompressionFile, 0, ws.CompressionFile.Length);
						fileStream.Close();
					}
				}
				else
				{
					throw new ArgumentOutOfRangeException();
				}
			}
			catch
			{
				// Any failure deletes the partial file, so an upload that was cut off must start
				// again from chunk 0.
				FileInfo file = new FileInfo(filePath);
				file.Delete();
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SEND_BUKEN_BINARY_DATA.ERR);
				this.returnResponse();
				return;
			}
			this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SEND_BUKEN_BINARY_DATA.OK);
			this.returnResponse();
			return;
		}
		/// <summary>
		/// 物件バイナリデータ取得処理
		/// </summary>
		/// <param name="ws">処理対象情報</param>
		/// <returns>戻し用ファイル情報</returns>
		public WsBukenOperationInfSplit downloadBinaryData(WsBukenOperationInfSplit ws)
		{
			WsBukenOperationInfSplit resWs = new WsBukenOperationInfSplit();	// レスポンス用オブジェクト
			string strSystemFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName);	// 一時領域
			string tempPath = null;
			// 分割サイズの上限値取得
			long maxFileSize = K_FN_SERVER.Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;
			// 分割の続きは一時領域の一時ファイルのみ対象
			if (ws.SplitCount != 0 && !SystemFolder.IsInSystemFolder(FnCommonConstant.FOLDER_TYPE.D, ws.DBConnection.InstanceName, ws.BukenFolderpath))
			{
				// Continuation calls (SplitCount not equal to 0) must pass the temporary file
				// returned by the first call, and it must lie inside the temporary folder.
				// Otherwise no data is returned.
				ws.CompressionFile = null;
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SEND_BUKEN_BINARY_DATA.ERR);
				return this.returnResponse(ws);
			}
			try
			{
				if (ws.SplitCount == 0)
				{
					// On the first call every file in the folder and its subfolders is zipped,
					// flattened to bare file names, into a .TMP file named after the current time.
					tempPath = Path.Combine(strSystemFolder, System.DateTime.Now.ToString("yyyyMMddhhmmss")) + ".TMP";
					if (!Directory.Exists(ws.BukenFolderpath))
					{
						throw new FileNotFoundException();
					}
					// 指定されたフォルダの一時ファイル作成
					using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(tempPath, System.IO.Compression.ZipArchiveMode.Create))
					{
						// 指定されたフォルダ内のファイル取得
						DirectoryInfo di = new DirectoryInfo(ws.BukenFolderpath);
						FileInfo[] fis = di.GetFiles("*", System.IO.SearchOption.AllDirectories);	// フォルダ内のファイル
						foreach (FileInfo file in fis)
						{
							archive.CreateEntryFromFile(file.FullName, file.Name, CompressionLevel.Optimal);
						}
					}
					// The temporary path replaces BukenFolderpath and is returned in ws, so the
					// client sends it back on the following calls.
					ws.BukenFolderpath = tempPath;
				}
				using (var fileStream = new FileStream(ws.BukenFolderpath, FileMode.Open, FileAccess.ReadWrite))
				{
					using (var binaryReader = new BinaryReader(fileStream))
					{
						// For large files the offset is ASHUKU_DATA_MAX_BYTE × SplitCount, and a
						// call is the last one when the bytes left from that offset fit into a
						// single chunk. With a limit of 100 and 250 bytes, calls 0 and 1 return
						// MID, and call 2 returns the last 50 bytes with OK and deletes the file.
						if ((int)fileStream.Length > maxFileSize)
						{
							if (ws.SplitCount != 0)
							{
								// 読み込み始める場所を指定する
								binaryReader.BaseStream.Seek(maxFileSize * (long)ws.SplitCount, SeekOrigin.Begin);
							}
							ws.CompressionFile = binaryReader.ReadBytes((int)maxFileSize);
							if (maxFileSize >= (int)fileStream.Length - ((int)maxFileSize * (long)ws.SplitCount))
							{
								this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.STATUS_OK_NG.OK);
								// 最後の分割なので一時ファイルを削除する
								binaryReader.Close();
								// The reader, and with it the file stream, is closed before
								// File.Delete so that the file is no longer held open.
								File.Delete(ws.BukenFolderpath);
							}
							else
							{
								this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.STATUS_OK_NG.MID);
							}
							binaryReader.Close();
							fileStream.Close();
						}
						else
						{
							// A file that fits into one chunk is returned whole with OK, and the
							// temporary file is deleted right away.
							ws.CompressionFile = binaryReader.ReadBytes((int)fileStream.Length);
							this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.STATUS_OK_NG.OK);
							binaryReader.Close();
							fileStream.Close();
							File.Delete(ws.BukenFolderpath);
						}
					}
				}
				resWs = ws;
			}
			catch
			{
				// On a continuation the temporary file is deleted. On a first call the .TMP file
				// is deleted only if it was created. Either way the client must start the transfer
				// again.
				if (ws.SplitCount > 0)
				{
					FileInfo fileInfo = new FileInfo(ws.BukenFolderpath);
					fileInfo.Delete();
				}
				else if (tempPath != null && File.Exists(tempPath))
				{
					FileInfo fileInfo = new FileInfo(tempPath);
					fileInfo.Delete();
				}
				ws.CompressionFile = null;
				resWs = ws;
				this.setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.Z010_SEND_BUKEN_BINARY_DATA.ERR);
				return this.returnResponse(resWs);
			}
			return this.returnResponse(resWs);
		}
	}
}
