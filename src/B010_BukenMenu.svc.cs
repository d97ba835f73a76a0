/*
 * Handles the service calls behind the property menu screen. These calls list properties for a
 * folder and user, clear master lock records, delete folders under the system folder roots, and
 * report the data folder path, server file version, disk volume and SQL Server version. One call
 * reads a single property's records together with its master tables. Every database call follows
 * the same pattern: open a DataBaseAccess for a stored procedure named by the Name of a nested
 * ProcedureConstant type, using the caller's instance credentials, run it, map ReturnValue to an
 * OK or NG status with setStatus, and finish through returnResponse. Most calls use the DB_KIHON
 * database. ReadCollectionBukenRecords goes through execProc, which by default opens the database
 * named by the target property's BUKEN_NM.
 */
using SYMETEC_SERVER_LIB.DataBase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace K_FN_SERVER
{
    /// <summary>
    /// 物件メニュー画面に関する処理
    /// </summary>
    public class B010_BukenMenu : Base.KFnServiceBase, IB010_BukenMenu
    {
        #region B010_GET_BUKEN_LIST:物件リスト取得
        /// <summary>
        /// 物件リストを取得
        /// </summary>
        /// <param name="wsBukenListKey">DB接続情報・物件フォルダ・ユーザ名・物件名</param>
        /// <returns>物件リスト</returns>
        public IList<K_FN_COMMON_LIB.DataObject.UserDataType.UdtBukenInf> GetBukenList(K_FN_COMMON_LIB.DataObject.WebService.WsBukenListKey wsBukenListKey)
        {
            // Holds the list given to returnResponse. The later branches keep it, narrow it, or
            // clear and refill it in place, so the method returns this one list on every path.
            IList<K_FN_COMMON_LIB.DataObject.UserDataType.UdtBukenInf> lstBukenInfRes = null;
            // The first lookup runs ReadBukenList against DB_KIHON with the caller's instance
            // name, user and password. The folder and user name parameters below decide which rows
            // it returns.
            using (DataBaseAccess dba = getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadBukenList).Name,
                                                                                wsBukenListKey.DBConnection.InstanceName,
                                                                                wsBukenListKey.DBConnection.UserName,
                                                                                wsBukenListKey.DBConnection.Password,
                                                                                K_FN_SERVER.Properties.Settings.Default.DB_KIHON))
            {
                // The parameter names BUKEN_FOLDER and USER_NM must match the procedure's declared
                // parameter names. Both are sent as NVarChar.
                dba.SetParam("BUKEN_FOLDER", System.Data.SqlDbType.NVarChar, wsBukenListKey.BukenFolder);
                dba.SetParam("USER_NM", System.Data.SqlDbType.NVarChar, wsBukenListKey.UserName);

                // ToList materialises the rows so the list can be filtered, cleared and refilled
                // below without running the procedure again.
                lstBukenInfRes = dba.ExecProcedure<K_FN_COMMON_LIB.DataObject.UserDataType.UdtBukenInf>().ToList();

                // If ReturnValue is anything other than SUCCESS, the status becomes NG. The rows
                // that were read are still returned, unfiltered.
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // No name filtering or master lookup happens after a failed first procedure.
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_BUKEN_LIST.NG);
                }
                else
                {
                    // A null BukenName means no particular property was asked for, so the whole
                    // list from ReadBukenList is returned with OK. Otherwise the name is matched
                    // with C# string equality, which is exact and case-sensitive.
                    if (wsBukenListKey.BukenName != null)
                    {
                        //指定された物件名が一覧にある場合、その物件のみに絞り込む。
                        var fs = lstBukenInfRes.Where(a => a.BUKEN_NM == wsBukenListKey.BukenName);
                        // Example: if the rows are A and B and BukenName is B, fs yields B and the
                        // result becomes [B]. If BukenName is C, fs is empty and the master list
                        // is searched instead.
                        if (fs.Count() > 0)
                        {
                            // If several rows share the requested name, all of them are kept. The
                            // master fallback below keeps only the first match.
                            lstBukenInfRes = fs.ToList();
                            // OK is set only after the list has been narrowed, so a caller that
                            // sees OK here gets only rows named BukenName.
                            setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_BUKEN_LIST.OK);
                        }
                        else
                        {
                            // マスター側を展開して探しにいく
                            using (DataBaseAccess dba1 = getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadBukenAllList).Name,
                                                                                                            wsBukenListKey.DBConnection.InstanceName,
                                                                                                            wsBukenListKey.DBConnection.UserName,
                                                                                                            wsBukenListKey.DBConnection.Password,
                                                                                                            K_FN_SERVER.Properties.Settings.Default.DB_KIHON))

                            {
                                // No parameters are set on ReadBukenAllList, so the folder and
                                // user restrictions of the first lookup do not limit this search.
                                // A property outside the caller's listing can still be found here
                                // by its name.
                                var fullBukensRes = dba1.ExecProcedure<K_FN_COMMON_LIB.DataObject.UserDataType.UdtMstBukenKanriInf>();

                                // Procedure成功
                                if (dba1.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                                {
                                    // The list is emptied only after the master procedure reports
                                    // SUCCESS. A failed master lookup therefore leaves the first
                                    // procedure's full rows in the result.
                                    lstBukenInfRes.Clear();

                                    // 選択物件情報に上書きする。
                                    var overWriteTargetBuken = fullBukensRes.Where(b => b.BUKEN_NM == wsBukenListKey.BukenName).FirstOrDefault();
                                    // If no master row has the name, the result stays empty but
                                    // the status is still OK. Callers must read an empty list as
                                    // "not found", not as an error.
                                    if(overWriteTargetBuken != null)
                                    {
                                        // The master row type is not UdtBukenInf, so the seven
                                        // shared fields are copied one by one. A field added to
                                        // UdtBukenInf must also be copied here, or properties
                                        // found this way will carry its default value.
                                        var bukenInf = new K_FN_COMMON_LIB.DataObject.UserDataType.UdtBukenInf()
                                        {
                                            BUKEN_NO = overWriteTargetBuken.BUKEN_NO,
                                            BUKEN_NM = overWriteTargetBuken.BUKEN_NM,
                                            UPDATE_DT = overWriteTargetBuken.UPDATE_DT,
                                            BUKEN_FOLDER = overWriteTargetBuken.BUKEN_FOLDER,
                                            BUKEN_KANRI_NO = overWriteTargetBuken.BUKEN_KANRI_NO,
                                            BIKO = overWriteTargetBuken.BIKO,
                                            BUKEN_COLOR = overWriteTargetBuken.BUKEN_COLOR
                                        };

                                        // After this Add the list holds exactly one row: the first
                                        // master row whose BUKEN_NM equals the requested name.
                                        lstBukenInfRes.Add(bukenInf);
                                    }
                                    // Set whether or not a master row matched. The only OK paths
                                    // are the full list, the narrowed list, and this
                                    // one-or-zero-row list.
                                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_BUKEN_LIST.OK);

                                }
                                // Procedure失敗
                                else
                                {
                                    // NG is reported here even though ReadBukenList succeeded, and
                                    // the returned list still holds its unfiltered rows.
                                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_BUKEN_LIST.NG);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null BukenName skips both filtering and the master lookup.
                        setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_BUKEN_LIST.OK);
                    }
                }
            }
            // Every branch sets a status before reaching this single return. An exception from
            // getDataBaseAccess or ExecProcedure leaves the method before any status is set.
            return returnResponse(lstBukenInfRes);
        }
        #endregion

        #region B010_CLEAR_MASTER_HAITA
        /// <summary>
        /// マスター情報の排他情報をクリア
        /// </summary>
        /// <param name="dbInfo">接続DB情報</param>
        public void ClearMasterHaita(K_FN_COMMON_LIB.DataObject.WebService.WsBukenListKey dbInfo)
        {
            //リファレンスモードの場合
            if (dbInfo.DBConnection.IsReferenceModeServer)
            {
                // Reference-mode servers skip the database entirely and report OK without clearing
                // anything.
                setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_CLEAR_MASTER_HAITA.OK);
                // returnResponse must still be called before the early return, in the same way the
                // normal path ends.
                returnResponse();

                return;
            }

            // マスターDBに対して名称テーブルの排他情報をクリアする
            using (DataBaseAccess dba = getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.WriteMeishoHaitaClear).Name,
                                                                                    dbInfo.DBConnection.InstanceName,
                                                                                    dbInfo.DBConnection.UserName,
                                                                                    dbInfo.DBConnection.Password,
                                                                                    K_FN_SERVER.Properties.Settings.Default.DB_KIHON))
            {
                // WriteMeishoHaitaClear runs against DB_KIHON without SetParam calls, so nothing
                // in this call narrows the clear to one user or one property.
                dba.ExecProcedure();
                // Only the procedure's ReturnValue decides the status. The method returns no data,
                // only the status.
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_CLEAR_MASTER_HAITA.NG);
                }
                else
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_CLEAR_MASTER_HAITA.OK);
                }
            }
            // Reached after either outcome of the procedure. An exception while opening or running
            // it leaves the method without calling setStatus or returnResponse.
            returnResponse();
        }
        #endregion

        #region B010_DELETE_FOLDER
        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="folderPath">フォルダ情報</param>
        public void DeleteFolder(string folderPath)
        {
            // Every failure in this block, including the path check, is caught below and turned
            // into NG, so callers never see an exception from this method.
            try
            {
                // 物件フォルダ・一時領域の配下のフォルダのみ削除する
                if (!Utility.SystemFolder.IsInSystemFolder(K_FN_COMMON_LIB.Constant.FnCommonConstant.FOLDER_TYPE.B, null, folderPath)
                    && !Utility.SystemFolder.IsInSystemFolder(K_FN_COMMON_LIB.Constant.FnCommonConstant.FOLDER_TYPE.D, null, folderPath))
                {
                    // A path that neither the FOLDER_TYPE.B nor the FOLDER_TYPE.D check of
                    // IsInSystemFolder accepts is rejected before anything is deleted. Throwing
                    // here sends it to the same catch as an I/O failure.
                    throw new UnauthorizedAccessException(folderPath);
                }
                // The second argument, true, makes the delete recursive, so every file and
                // subfolder below folderPath is removed. A folder that does not exist makes
                // Directory.Delete throw, and that also ends in NG.
                Directory.Delete(folderPath, true);
                // OK is set only after Directory.Delete returns without throwing.
                setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_DELETE_FOLDER.OK);
            }
            catch
            {
                // The bare catch takes every exception type, so the NG status is the only sign of
                // failure and the cause is not reported.
                setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_DELETE_FOLDER.NG);
            }
            returnResponse();
        }
        #endregion

        /// <summary>
        /// システムフォルダ情報取得
        /// </summary>
        /// <param name="instanceName">インスタンス</param>
        /// <returns>フォルダ情報</returns>
        public K_FN_COMMON_LIB.DataObject.WebService.WsBukenMenuInit GetDataFolder(string instanceName)
        {
            Utility.SystemFolder.GetSystemFolder(K_FN_COMMON_LIB.Constant.FnCommonConstant.FOLDER_TYPE.CONFIG, instanceName);
            setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_DELETE_FOLDER.OK);
            // ServerVersion is the FileVersion read from the executing assembly's file on disk, so
            // it describes this server's own assembly. SystemDataFolderPath is the CONFIG-type
            // system folder for the given instance.
            var res = new K_FN_COMMON_LIB.DataObject.WebService.WsBukenMenuInit
            {
                ServerVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,
                SystemDataFolderPath = Utility.SystemFolder.GetSystemFolder(K_FN_COMMON_LIB.Constant.FnCommonConstant.FOLDER_TYPE.CONFIG, instanceName)
            };

            // The status is set before the response is built, and the object is passed through
            // returnResponse like the other calls.
            return returnResponse(res);
        }

        /// <summary>
        /// Reads data capacity figures with the ReadHDDVolume procedure on DB_KIHON, using the
        /// caller's connection details, and returns only the first row.
        /// </summary>
        public K_FN_COMMON_LIB.DataObject.UserDataType.UdtDataCapacity ReadHDDVolume(K_FN_COMMON_LIB.DataObject.DObject.DObjDBConnectionInfo prm)
        {
            IEnumerable<K_FN_COMMON_LIB.DataObject.UserDataType.UdtDataCapacity> lstDataCapacityRes = null;

            using (DataBaseAccess dba = getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadHDDVolume).Name,
                                                                                prm.InstanceName,
                                                                                prm.UserName,
                                                                                prm.Password,
                                                                                K_FN_SERVER.Properties.Settings.Default.DB_KIHON))
            {
                // No parameters are set, so the result depends only on the instance and
                // credentials in prm.
                lstDataCapacityRes = dba.ExecProcedure<K_FN_COMMON_LIB.DataObject.UserDataType.UdtDataCapacity>();

                if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_READ_HDD_VOLUME.OK);

                    // First throws InvalidOperationException if the procedure succeeds but returns
                    // no rows, and this method does not catch it. Any rows after the first are
                    // ignored.
                    return returnResponse(lstDataCapacityRes.First());
                }
                else
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_READ_HDD_VOLUME.NG);
                    // On failure the caller gets null with NG. The type argument is written out
                    // because a bare null gives the generic method nothing to infer the type from.
                    return returnResponse<K_FN_COMMON_LIB.DataObject.UserDataType.UdtDataCapacity>(null);
                }
            }
        }

        #region B010_READ_COLLECTION_BUKEN_RECORDS (コレクション物件データの読込み)
        /// <summary>
        /// Builds one WsFNCollection for a single property by running one stored procedure per
        /// table and assigning each result to the matching property. The property's own records are
        /// read first, then its master tables. Every call shares the same connection details,
        /// KAISHA_ID and BUKEN_NO, through execProc.
        /// </summary>
        public K_COLLECTION_COMMON_LIB.DataObject.WebService.FN.Revision2_0_1.WsFNCollection ReadCollectionBukenRecords(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf prm)
        {
            // Created before the try block. If a read fails, the partly filled object is still
            // returned: tables read before the failure are set, and later ones keep their
            // defaults.
            var ret = new K_COLLECTION_COMMON_LIB.DataObject.WebService.FN.Revision2_0_1.WsFNCollection();

            // The calls run one after another. The first exception stops the sequence, so every
            // later assignment is skipped.
            try
            {
                #region 物件情報
                // AccessLog is the only read that targets DB_KIHON. Every other call passes null,
                // so execProc opens the database named by TaishoBukenInf.BUKEN_NM instead.
                ret.AccessLog = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.UdtAccessLog>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.ReadAccessLog).Name, K_FN_SERVER.Properties.Settings.Default.DB_KIHON);

                // From here on, each line pairs a result type with a Collection procedure. The
                // procedure's columns must match that type's properties for ExecProcedure to fill
                // the rows.
                ret.BuiShukeiTateInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBuiShukeiTateInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBuiBetsuShukeiTate).Name, null);

                ret.BuiShukeiYokoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBuiShukeiYokoInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBuiBetsuShukeiYoko).Name, null);

                ret.BuiShiryoComInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBuiShiryoComInf>(          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBuiShiryoCom).Name, null);

                ret.BuiShiryoSuryoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBuiShiryoSuryoInf>(      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBuiShiryoSuryo).Name, null);

                ret.Gaiyo1Inf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtGaiyo1Inf>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadGaiyo1).Name, null);

                ret.Gaiyo3KamokuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtGaiyo3KamokuInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadGaiyo3).Name, null);

                ret.Gaiyo3TypeInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtGaiyo3TypeInf>(            prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadGaiyo3Type).Name, null);

                ret.HashiraGataInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtHashiraGataInf>(          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadHashiraGata).Name, null);

                ret.HeyaKeijoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtHeyaKeijoInf>(             prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadHeyaKeijo).Name, null);

                ret.PrintJunSeteiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtPrintJunSeteiInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadIshikiInsatsuJun).Name, null);

                ret.KaiKoseiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKaiKoseiInf>(              prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKaiKosei).Name, null);

                ret.KamokuKagamiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuKagamiInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuKagami).Name, null);

                ret.KamokuKaiKagamiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuKaiKagamiInf>(    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuKaiKagami).Name, null);

                ret.KamokuKaiShukeiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuKaiShukeiInf>(    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuKaiShukei).Name, null);

                ret.KamokuShukeiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuShukeiInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuShukei).Name, null);

                ret.MemoryBukenInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMemoryBukenInf>(          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMemoryShikiBuken).Name, null);

                ret.MokuzaiHeyaInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMokuzaiHeyaInf>(          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMokuzaiHeya).Name, null);

                ret.MokuzaiHontaiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMokuzaiHontaiInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMokuzaiHiroi).Name, null);

                ret.MokuzaiHontaiKikakuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMokuzaiHontaiKikakuInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMokuzaiHontaiKikaku).Name, null);

                ret.MokuzaiTosoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMokuzaiTosoInf>(          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMokuzaiToso).Name, null);

                ret.MokuzaiTosoKikakuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMokuzaiTosoKikakuInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMokuzaiTosoKikaku).Name, null);

                ret.ProofErrorInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtProofErrorInf>(            prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadProofError).Name, null);

                ret.SaimokuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtSaimokuInf>(                prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadSaimoku).Name, null);

                ret.ShiageHeyaInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageHeyaInf>(           prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageD1Heya).Name, null);

                // ShiageD9Meisai is filled with UdtShiageHiroiInf rows. Its result type does not
                // follow the property name, unlike most of its neighbours.
                ret.ShiageD9Meisai = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageHiroiInf>(           prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageD9Meisai).Name, null);

                ret.ShiageHaitaSeigyo = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageHaitaSeigyo>(     prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageHaitaSeigyo).Name, null);

                ret.ShiageHeyaTeikeiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageHeyaTeikeiInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageHeyaTeikei).Name, null);

                ret.ShiageKbnSeteiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageKbnSeteiInf>(      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageKbnSetei).Name, null);

                ret.ShiageTypeLinkInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageTypeLinkInf>(      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageTypeLink).Name, null);

                ret.ShotInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotInf>(                        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShot).Name, null);

                ret.ShotBimInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotBimInf>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShotBim).Name, null);

                ret.ShotKonkyoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotKonkyoInf>(            prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShotKonkyo).Name, null);

                ret.ShotZahyoInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotZahyoInf>(              prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShotZahyo).Name, null);

                ret.ShotZahyoBimInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotZahyoBimInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShotZahyoBim).Name, null);

                ret.Shukeihyo = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShukeihyo>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShukeihyo).Name, null);

                ret.ShukeihyoKikaku = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShukeihyoKikaku>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShukeihyoKikaku).Name, null);

                ret.TateguHontaiInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguHontaiInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguHontai).Name, null);

                ret.TateguHontaiKikakuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguHontaiKikakuInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguHontaiKikaku).Name, null);

                ret.TateguKaikoBimInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguKaikoBimInf>(    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguKaikoBim).Name, null);

                ret.TateguMawariInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguMawariInf>(        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguMawari).Name, null);

                ret.TateguMawariKikakuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguMawariKikakuInf>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguMawariKikaku).Name, null);

                // RepCheck is read through the procedure type CollectionReadUdtRepCheck.
                ret.RepCheck = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtRepCheck>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadUdtRepCheck).Name, null);

                // VersionInf is the last of the property's own tables. Apart from where an
                // exception stops the run, nothing depends on the order of these assignments.
                ret.VersionInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtVersionInf>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadVersion).Name, null);
                #endregion

                #region マスター情報
                // The master tables are read the same way and from the same property database, not
                // from DB_KIHON, because OtherDb is null here too.
                ret.AutoBui = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtAutoBui>(                        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadAutoBui).Name, null);

                ret.AutoEnzan = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtAutoEnzan>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadAutoEnzan).Name, null);

                ret.BashoNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBashoNm>(                        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBashoNm).Name, null);

                ret.BuiNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtBuiNm>(                            prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadBuiNm).Name, null);

                ret.CalcOption = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtCalcOption>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadCalcOption).Name, null);

                ret.CmpstxtOption = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtCmpstxtOption>(            prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadCmpstxtOption).Name, null);

                ret.ComOption = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtComOption>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadComOption).Name, null);

                ret.DaishoBui = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtDaishoBui>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadDaishoBui).Name, null);

                ret.HeyaNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtHeyaNm>(                          prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadHeyaNm).Name, null);

                ret.HeyaTypeNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtHeyaTypeNm>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadHeyaTypeNm).Name, null);

                ret.InsatsuInf = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtInsatsuInf>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadInsatsuInf).Name, null);

                ret.InsatsuJun = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtInsatsuJun>(                  prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadInsatsuJun).Name, null);

                ret.KamokuKaiShukeiBeshi = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuKaiShukeiBeshi>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuKaiShukeiBeshi).Name, null);

                ret.KamokuNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuNm>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuNm).Name, null);

                ret.KamokuShukeiBeshi = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKamokuShukeiBeshi>(    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKamokuShukeiBeshi).Name, null);

                ret.KikakuNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtKikakuNm>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadKikakuNm).Name, null);

                ret.MemoryShiki = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMemoryShiki>(                prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMemoryShiki).Name, null);

                // The property MainusBui and its type UdtMainusBui are filled from the
                // CollectionReadMinusBui procedure.
                ret.MainusBui = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtMainusBui>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadMinusBui).Name, null);

                ret.NaigaiNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtNaigaiNm>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadNaigaiNm).Name, null);

                ret.ShiageKbnNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageKbnNm>(                prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageKbnNm).Name, null);

                ret.ShiageListB1 = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageListB1>(              prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageListB1).Name, null);

                ret.ShiageListB2Kikaku = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageListB2Kikaku>(prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageListB2Kikaku).Name, null);

                ret.ShiageNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShiageNm>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShiageNm).Name, null);

                ret.ShotBui = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShotBui>(                        prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShotBui).Name, null);

                ret.ShukeiNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShukeiNm>(                      prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShukeiNm).Name, null);

                ret.ShumokuNm = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtShumokuNm>(                    prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadShumokuNm).Name, null);

                ret.Tani = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTani>(                              prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTani).Name, null);

                ret.TateguKanren = execProc<K_COLLECTION_COMMON_LIB.DataObject.UserDataType.FN.Revision2_0_1.UdtTateguKanren>(              prm,                    typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.CollectionReadTateguKanren).Name, null);
                #endregion

                // This method reports its result with the A001_CHECK_CONNECTION status codes, OK
                // here and NG below.
                setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.A001_CHECK_CONNECTION.OK);
            }
            catch (Exception e)
            {
                // Any exception from execProc ends the reads here. The exception object is neither
                // logged nor rethrown; only the NG status marks the failure.
                setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.A001_CHECK_CONNECTION.NG);
            }

            // ret is returned on both paths, so a caller must check the status before assuming
            // every table was read.
            return returnResponse(ret);
        }


        /// <summary>
        /// Opens a connection for one procedure, passes the company id and property number, and
        /// returns the rows as T. The database is OtherDb when one is given; otherwise it is the
        /// target property's BUKEN_NM, which is how each property's records are reached.
        /// </summary>
        private IEnumerable<T> execProc<T>(K_FN_COMMON_LIB.DataObject.WebService.WsBukenOperationInf prm, string proName, string OtherDb = null)
         where T : SYMETEC_COMMON_LIB.DataObject.Base.KUserDataTypeBase, new()
        {
            IEnumerable<T> ret = null;

            // The catch only rethrows, so every failure reaches ReadCollectionBukenRecords'
            // handler unchanged.
            try
            {
                // The using block disposes the DataBaseAccess as soon as the rows are obtained, so
                // each call in a collection read opens its own connection.
                using (DataBaseAccess dba = getDataBaseAccess(proName,
                                                            prm.DBConnection.InstanceName,
                                                            prm.DBConnection.UserName,
                                                            prm.DBConnection.Password,
                                                            OtherDb ?? prm.TaishoBukenInf.BUKEN_NM))
                {
                    // comId is supplied by the base class. Every collection procedure receives the
                    // same pair: KAISHA_ID as VarChar and BUKEN_NO as Int.
                    dba.SetParam("KAISHA_ID",    System.Data.SqlDbType.VarChar, comId);
                    dba.SetParam("BUKEN_NO"  ,    System.Data.SqlDbType.Int,     prm.TaishoBukenInf.BUKEN_NO)      ;
                    // Only exceptions count as failure on this path. ReturnValue is not read, so a
                    // procedure that reports failure through its return value without throwing
                    // still yields its rows, and the caller's status stays OK.
                    ret = dba.ExecProcedure<T>();
                }
            }
            catch (Exception e) { throw; }   // 失敗は呼出し元の状態で返す

            return ret;
        }

        /// <summary>
        /// Returns the single-row result of GetSqlServerVersion on DB_KIHON for the caller's
        /// instance and credentials, or null.
        /// </summary>
        public K_FN_COMMON_LIB.DataObject.UserDataType.UdtStringInf GetSqlServerVersion(K_FN_COMMON_LIB.DataObject.WebService.WsQueryKihon dbInfo)
        {
            IEnumerable<K_FN_COMMON_LIB.DataObject.UserDataType.UdtStringInf> ret = null;

            using (DataBaseAccess dba = getDataBaseAccess(typeof(K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant.GetSqlServerVersion).Name,
                                                                                dbInfo.DBConnection.InstanceName,
                                                                                dbInfo.DBConnection.UserName,
                                                                                dbInfo.DBConnection.Password,
                                                                                K_FN_SERVER.Properties.Settings.Default.DB_KIHON))
            {
                ret = dba.ExecProcedure<K_FN_COMMON_LIB.DataObject.UserDataType.UdtStringInf>();

                // As in the other calls, only ReturnValue decides between OK and NG. The rows are
                // inspected only on success.
                if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_SQLSERVER_VERSION.OK);

                    // FirstOrDefault gives null when the procedure succeeds with no rows, so a
                    // null result can come with an OK status. Unlike ReadHDDVolume, an empty
                    // result does not throw here.
                    return returnResponse(ret.FirstOrDefault());
                }
                else
                {
                    setStatus(K_FN_COMMON_LIB.Constant.ServiceStatusConstant.B010_GET_SQLSERVER_VERSION.NG);
                    // The NG path returns an explicitly typed null, so callers must check for null
                    // on both paths.
                    return returnResponse<K_FN_COMMON_LIB.DataObject.UserDataType.UdtStringInf>(null);
                }
            }
        }

        #endregion
    }
}
