/*
 * Reads master and project tables through stored procedures and hands them to a CAD-side client,
 * either as one tab-separated .dat file built by CreatDat or as one XML file per result set. The
 * ZumenHaita methods all make the same drawing-lock procedure call with the request's fields and
 * return its first status row. FusezuDifferentCheck compares the server's drawing folder with the
 * client's file lists and zips the differences. It returns the zip in chunks no larger than a
 * configured size, keeping the unsent rest on disk between calls. Every public method sets a
 * status before returnResponse, and reference-mode connections succeed at once without touching
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER.Utility;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using static K_FN_SERVER_LIB.Constant.Procedure.ProcedureConstant;

namespace K_FN_SERVER
{
    /// <summary>
    /// 精算システム 内容情報サービスクラス
    /// </summary>
    public class Z999_OutputCADData : KFnServiceBase, IZ999_OutputCADData
    {

        #region CAD積データ作成
        /// <summary>
        /// CAD積データを作成
        /// </summary>
        /// <param name="data">CAD積データ作成の要求情報</param>
        public void makeCADMstData(WsCADMstData data)
        {
            // 参照モードの場合
            if (data.DBConnection.IsReferenceModeServer)
            {
                // In reference mode no table is read and no file is written, yet the caller still
                // receives the SUCCESS status.
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                returnResponse(); // ステータスを返す
                return;
            }
            var path = data.path;
            var Kaishiji = data.Kaishiji;
            // Each result starts as an empty list, so a read that is skipped (heyaList when Shuzen
            // is false, linkBui when no range matches) still serializes or iterates as empty
            // rather than null.
            IEnumerable<UdtGaiyo1Inf> gaiyo1 = new List<UdtGaiyo1Inf>();
            IEnumerable<UdtShiageKbnSeteiInf> gaiyo2 = new List<UdtShiageKbnSeteiInf>();
            IEnumerable<UdtGaiyo3TypeInf> gaiyo3 = new List<UdtGaiyo3TypeInf>();
            IEnumerable<UdtShiageListInf> shiageList = new List<UdtShiageListInf>();
            IEnumerable<UdtShiageListKikakuInf> shiageListKikaku = new List<UdtShiageListKikakuInf>();
            IEnumerable<UdtMstTaniInf> taniList = new List<UdtMstTaniInf>();
            IEnumerable<UdtTateguHontaiInf> tateguHontai = new List<UdtTateguHontaiInf>();
            // This one is a concrete List because the room template procedure is called three
            // times below and each result is appended to it.
            var buiNmInf = new List<UdtShiageHeyaTeikeiInf>();
            IEnumerable<UdtMstUserInf> users = new List<UdtMstUserInf>();
            IEnumerable<UdtMstBuiNmInf> buiList = new List<UdtMstBuiNmInf>();
            IEnumerable<UdtCadLinkBui> linkBui = new List<UdtCadLinkBui>();
            IEnumerable<UdtShiageHeyaInf> heyaList = new List<UdtShiageHeyaInf>();

            try
            {
                // The room list is loaded only when Shuzen is set; CreatDat is its only consumer
                // and writes it as H lines.
                if (data.Shuzen)
                {
                    // Every read opens its own access object for one procedure type against the
                    // project database named by BukenName, and the using block disposes it before
                    // the next read starts.
                    using (var db = getDataBaseAccess(typeof(ReadShiageHeyaAllList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                    {
                        heyaList = db.ExecProcedure<UdtShiageHeyaInf>();
                    }
                }
                // 概要情報1
                using (var db = getDataBaseAccess(typeof(ReadGaiyo1).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // gaiyo1 is used twice in CreatDat: for the floor C lines when Kaishiji is
                    // set, and for the closing Z line.
                    gaiyo1 = db.ExecProcedure<UdtGaiyo1Inf>();
                }

                // 概要情報2
                using (var db = getDataBaseAccess(typeof(ReadShiageKbnSetei).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    gaiyo2 = db.ExecProcedure<UdtShiageKbnSeteiInf>();
                }

                // 概要情報3
                using (var db = getDataBaseAccess(typeof(ReadGaiyo3Type).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    gaiyo3 = db.ExecProcedure<UdtGaiyo3TypeInf>();
                }

                // 仕上リスト情報
                using (var db = getDataBaseAccess(typeof(ReadShiageList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // The kikaku read below binds the same SHORI_KBN and BUI_CD_KBN values, so
                    // both lists come from matching parameters and can be joined by SHIAGE_LIST_NO
                    // in CreatDat.
                    db.SetParam("SHORI_KBN", SqlDbType.Int, 1);
                    db.SetParam("BUI_CD_KBN", SqlDbType.Int, null);
                    // 仕上番号順(SHIAGE_CD_SORT)でソート
                    db.SetParam("SHIAGE_CD_SORT", SqlDbType.Int, 1);
                    shiageList = db.ExecProcedure<UdtShiageListInf>();
                    // SHIAGE_CD is trimmed and left-padded with zeros to ten characters, so " 123
                    // " becomes "0000000123". The objects are changed in place, so both the .dat
                    // and the XML output carry the padded code. A null SHIAGE_CD throws here, and
                    // the catch reports FAILED.
                    foreach (var item in shiageList)
                    {
                        item.SHIAGE_CD = item.SHIAGE_CD.Trim().PadLeft(10, '0');
                    }
                }

                // 仕上リスト規格情報
                using (var db = getDataBaseAccess(typeof(ReadShiageListKikakuList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    db.SetParam("SHORI_KBN", SqlDbType.Int, 1);
                    db.SetParam("BUI_CD_KBN", SqlDbType.Int, null);
                    // Kikaku rows carry SHIAGE_LIST_NO and NARABI_JUN, which CreatDat uses to
                    // attach them to finishing groups and to order them.
                    shiageListKikaku = db.ExecProcedure<UdtShiageListKikakuInf>();
                }

                // 単位マスタ情報
                using (var db = getDataBaseAccess(typeof(ReadTaniMasterList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    taniList = db.ExecProcedure<UdtMstTaniInf>();
                }

                // 建具本体情報
                using (var db = getDataBaseAccess(typeof(ReadTateguHontaiList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // This is the first read whose ReturnValue is checked. An ERROR return ends
                    // the method with FAILED before any file is written.
                    tateguHontai = db.ExecProcedure<UdtTateguHontaiInf>();

                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                    else
                    {
                        // HABAKI_KETSUJO_FLG is inverted in place: true becomes false and false
                        // becomes true. A null flag stays null because neither comparison matches
                        // it. The XML output gets the inverted values. In CreatDat, only rows
                        // whose flag is false after this inversion get "1" in their F line.
                        foreach (var item in tateguHontai)
                        {
                            if (item.HABAKI_KETSUJO_FLG == true)
                            {
                                item.HABAKI_KETSUJO_FLG = false;
                            }
                            else if (item.HABAKI_KETSUJO_FLG == false)
                            {
                                item.HABAKI_KETSUJO_FLG = true;
                            }
                        }
                    }
                }

                // 仕上部屋定型情報（内部：１）
                using (var db = getDataBaseAccess(typeof(ReadShiageHeyaTeikeiList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // The same procedure runs with NAIGAI_TYPE_KBN 1, 2 and 3, and the results are
                    // concatenated in that order. Rows missing BUI_CD_KBN or SHIAGE_CD are dropped
                    // before they are appended.
                    db.SetParam("NAIGAI_TYPE_KBN", SqlDbType.Int, 1);
                    buiNmInf.AddRange(db.ExecProcedure<UdtShiageHeyaTeikeiInf>().Where(x => x.BUI_CD_KBN != null && x.SHIAGE_CD != null));
                    // An ERROR from any of the three calls ends the method with FAILED, and the
                    // rows already gathered are dropped with it.
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                }
                // 仕上部屋定型情報（内部：２）
                using (var db = getDataBaseAccess(typeof(ReadShiageHeyaTeikeiList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    db.SetParam("NAIGAI_TYPE_KBN", SqlDbType.Int, 2);
                    buiNmInf.AddRange(db.ExecProcedure<UdtShiageHeyaTeikeiInf>().Where(x => x.BUI_CD_KBN != null && x.SHIAGE_CD != null));
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                }
                // 仕上部屋定型情報（外部全）
                using (var db = getDataBaseAccess(typeof(ReadShiageHeyaTeikeiList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    db.SetParam("NAIGAI_TYPE_KBN", SqlDbType.Int, 3);
                    buiNmInf.AddRange(db.ExecProcedure<UdtShiageHeyaTeikeiInf>().Where(x => x.BUI_CD_KBN != null && x.SHIAGE_CD != null));
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                }


                // ユーザー情報
                using (var db = getDataBaseAccess(typeof(ReadUserList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password))
                {
                    // Unlike the project reads, this call omits BukenName. The user list is
                    // written only in the XML branch.
                    users = db.ExecProcedure<UdtMstUserInf>();
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                }

                // 部位名称情報
                using (var db = getDataBaseAccess(typeof(ReadShiageListBuiCodeList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // Here any ReturnValue other than SUCCESS counts as failure, which is stricter
                    // than the ERROR-only checks above.
                    IEnumerable<UdtShiageListBuiRet> bui = db.ExecProcedure<UdtShiageListBuiRet>();
                    if (db.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                    else
                    {
                        // Rows with a null code or name are dropped. Each remaining row is copied
                        // into a UdtMstBuiNmInf holding only those two fields. buiList becomes
                        // that list, which is empty if every row was dropped, and an empty buiList
                        // later skips range building.
                        bui = bui.Where(x => x.BUI_CD_KBN != null && x.BUI_NM != null).ToList();
                        List<UdtMstBuiNmInf> buiNmList = new List<UdtMstBuiNmInf>();
                        foreach (UdtShiageListBuiRet item in bui)
                        {
                            var udt = new UdtMstBuiNmInf
                            {
                                BUI_CD_KBN = item.BUI_CD_KBN,
                                BUI_NM = item.BUI_NM
                            };

                            buiNmList.Add(udt);
                        }

                        buiList = buiNmList;
                    }
                }

                // haniList holds (from, to, letter) ranges over part codes. cadLinkList receives
                // one entry per part that falls in a range. Both stay empty unless the option read
                // below succeeds and finds data.
                var cadLinkList = new List<UdtCadLinkBui>();
                List<Tuple<int, int, string>> haniList = new List<Tuple<int, int, string>>();
                using (var db = getDataBaseAccess(typeof(ReadCalcOptionList).Name, data.DBConnection.InstanceName, data.DBConnection.UserName, data.DBConnection.Password, data.BukenName))
                {
                    // Options are requested with OPT_KBN 22 and a null OPT_CD. The in-memory
                    // filters below check OPT_KBN again and select by OPT_CD.
                    db.SetParam("SHORI_KBN", SqlDbType.Int, 2);
                    db.SetParam("OPT_KBN", SqlDbType.Int, 22);
                    db.SetParam("OPT_CD", SqlDbType.Int, null);
                    var optList = db.ExecProcedure<UdtMstCalcOptionInf>();
                    if (db.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        returnResponse(); // ステータスを返す
                        return;
                    }
                    else if (optList != null && optList.Any() && buiList != null && buiList.Any())
                    {
                        // optA through optJ take the first row with OPT_KBN 22 and OPT_CD 51
                        // through 60 in turn. A code with no row gives null.
                        var optA = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 51 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optB = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 52 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optC = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 53 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optD = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 54 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optE = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 55 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optF = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 56 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optG = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 57 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optH = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 58 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optI = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 59 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();
                        var optJ = optList.Where(
                            x =>
                            {
                                int? optKbn = x.OPT_KBN;
                                if (optKbn == 22 && optKbn.HasValue)
                                {
                                    int? optCd = x.OPT_CD;
                                    return optCd == 60 && optCd.HasValue;
                                }
                                return false;
                            }).FirstOrDefault();

                        int from, to;

                        // A row adds a range only when both OPT_VALUE_1 and OPT_VALUE_2 parse as
                        // integers; a null row gives a null string, so TryParse fails and nothing
                        // is added. Codes pair up two per letter: 51 and 52 give "A", 53 and 54
                        // "B", and so on up to 59 and 60 for "E". For example, optC with "100" and
                        // "199" adds (100, 199, "B").
                        if (int.TryParse(optA?.OPT_VALUE_1, out from) && int.TryParse(optA?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "A"));
                        if (int.TryParse(optB?.OPT_VALUE_1, out from) && int.TryParse(optB?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "A"));

                        if (int.TryParse(optC?.OPT_VALUE_1, out from) && int.TryParse(optC?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "B"));
                        if (int.TryParse(optD?.OPT_VALUE_1, out from) && int.TryParse(optD?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "B"));

                        if (int.TryParse(optE?.OPT_VALUE_1, out from) && int.TryParse(optE?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "C"));
                        if (int.TryParse(optF?.OPT_VALUE_1, out from) && int.TryParse(optF?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "C"));

                        if (int.TryParse(optG?.OPT_VALUE_1, out from) && int.TryParse(optG?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "D"));
                        if (int.TryParse(optH?.OPT_VALUE_1, out from) && int.TryParse(optH?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "D"));

                        if (int.TryParse(optI?.OPT_VALUE_1, out from) && int.TryParse(optI?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "E"));
                        if (int.TryParse(optJ?.OPT_VALUE_1, out from) && int.TryParse(optJ?.OPT_VALUE_2, out to))
                            haniList.Add(Tuple.Create<int, int, string>(from, to, "E"));

                        // Each part with a code is tested against the ranges in the order they
                        // were added, with both ends inclusive. Only the first match is kept
                        // because of the break. For example, with (1, 99, "A") and (50, 150, "B"),
                        // code 60 is linked only as "A".
                        foreach (UdtMstBuiNmInf bui in buiList)
                        {
                            if (!bui.BUI_CD_KBN.HasValue)
                                continue;
                            foreach (Tuple<int, int, string> hani in haniList)
                            {
                                if (hani.Item1 <= bui.BUI_CD_KBN.Value && bui.BUI_CD_KBN.Value <= hani.Item2)
                                {
                                    cadLinkList.Add(new UdtCadLinkBui()
                                    {
                                        BUI_CD_KBN = bui.BUI_CD_KBN,
                                        BUI_CD_NM = bui.BUI_NM,
                                        MST_CD = hani.Item3
                                    });
                                    break;
                                }
                            }
                        }
                        // cadLinkList is never null here. linkBui is replaced only when at least
                        // one part matched a range.
                        if (cadLinkList != null && cadLinkList.Any())
                        {
                            linkBui = cadLinkList;
                        }
                    }
                }

                // && binds tighter than ||, so the .dat branch is taken only when Shot is false
                // and either Shuzen or RssFlg is set. Every other combination writes the XML
                // files; for example, Shuzen true with Shot true goes to XML.
                if (data.Shuzen && !data.Shot || data.RssFlg && !data.Shot)
                {
                    CreatDat(
                        path,
                        Kaishiji,
                        shiageList,
                        shiageListKikaku,
                        buiList,
                        gaiyo1,
                        gaiyo2,
                        linkBui,
                        tateguHontai,
                        heyaList,
                        haniList
                        );

                }
                else
                {
                    // The connection details are wrapped in a one-element List<UdtDBInf>, the same
                    // shape that ReadFNShotDBConnectionInf deserializes.
                    var dbInfList = new List<UdtDBInf>()
                    {
                      new UdtDBInf()
                      {
                          BUKEN_NAME = data.BukenName,
                          DB_CONNECTION = data.DBConnection,
                          SYSTEM_USER_NAME = data.SystemUserName,
                          BASE_URI = data.BaseUri
                      }
                    };
                    // XMLファイル作成
                    DataObjectUtility.SaveXmlFile(path, @"概要1情報", gaiyo1);
                    DataObjectUtility.SaveXmlFile(path, @"概要2情報", gaiyo2);
                    DataObjectUtility.SaveXmlFile(path, @"概要3情報", gaiyo3);
                    // Only the finishing list is re-sorted for XML, by part code, then sort key,
                    // then branch number. The .dat branch keeps the order the procedure returned.
                    DataObjectUtility.SaveXmlFile(path, @"仕上リスト情報", shiageList.OrderBy(x => x.BUI_CD_KBN).ThenBy(x => x.SHIAGE_CD_SORT).ThenBy(x => x.EDA_NO).ToList());
                    DataObjectUtility.SaveXmlFile(path, @"仕上リスト規格情報", shiageListKikaku);
                    DataObjectUtility.SaveXmlFile(path, @"単位マスタ情報", taniList);
                    DataObjectUtility.SaveXmlFile(path, @"建具本体情報", tateguHontai);
                    // gaiyo3, taniList, users and the room template list appear only in the XML
                    // branch; CreatDat never receives them.
                    DataObjectUtility.SaveXmlFile(path, @"仕上部屋定型", buiNmInf);
                    DataObjectUtility.SaveXmlFile(path, @"ユーザー情報", users);
                    DataObjectUtility.SaveXmlFile(path, @"部位名称情報", buiList);
                    DataObjectUtility.SaveXmlFile(path, @"CAD連携部位", linkBui);
                    DataObjectUtility.SaveXmlFile(path, @"DB接続情報", dbInfList);
                }
                // Success is reported only after every output step finishes. An exception from a
                // read, a parse inside CreatDat or a file write goes to the catch and reports
                // FAILED, and files already written stay on disk.
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                returnResponse(); // ステータスを返す
            }
            catch (Exception)
            {
                // 処理失敗
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                returnResponse(); // ステータスを返す
            }
        }

        #endregion

        #region FN精算ショートカットの個人設定DB格納用XMLファイル読み込み

        /// <summary>
        /// FN精算ショートカットの個人設定DB格納用のXMLファイルからDB接続情報を取得
        /// </summary>
        /// <param name="path">XMLファイルの格納パス</param>
        /// <returns>読み込んだDB接続情報のリスト</returns>
        public IEnumerable<UdtDBInf> ReadFNShotDBConnectionInf(string path)
        {

            WsQueryBukenBase ws = new WsQueryBukenBase();
            // ret is null, then an empty list, then the deserialized result. If opening or
            // deserializing fails, the caller gets the empty list with status FAILED.
            IEnumerable<UdtDBInf> ret = null;

            try
            {
                ret = new List<UdtDBInf>();   

                // FileMode.Open throws when the file does not exist, and the catch below handles
                // it.
                using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<UdtDBInf>));
                    // XMLの逆シリアル化結果をDB接続情報のリストにキャストします
                    ret = (System.Collections.Generic.IEnumerable<UdtDBInf>)serializer.Deserialize(fs);
                    fs.Close();
                }
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
            }
            catch
            {
                // 処理失敗
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
            }

            // The list goes back through returnResponse with whichever status was set above.
            return returnResponse(ret);

        }
        #endregion

        #region 部分出力用データ作成

        /// <summary>
        /// 図面の排他制御を実行
        /// </summary>
        /// <param name="ws">排他制御の要求情報</param>
        /// <returns>排他状態</returns>
        public UdtHaitaStatus ZumenHaitaCheck(WsZumenHaitaCheck ws)
        {
            IEnumerable<UdtHaitaStatus> haitaList = new List<UdtHaitaStatus>();
            // A new, empty UdtHaitaStatus is what the caller receives in reference mode, on any
            // failure, and when the procedure returns no rows.
            var ret = new UdtHaitaStatus();
            // 参照モードの場合
            if (ws.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                return returnResponse(ret); // ステータスを返す
            }
            try
            {
                // BukenName is passed as the BUKEN_NM parameter instead of to getDataBaseAccess,
                // unlike the project reads in makeCADMstData.
                using (var db = getDataBaseAccess(typeof(ProcZumenHaitaSeigyo).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
                {
                    // All five parameters come straight from the request. The lock, unlock,
                    // all-unlock and clear methods below send this exact call, so only the field
                    // values each caller puts into ws tell the operations apart.
                    db.SetParam("BUKEN_NM", SqlDbType.NVarChar, ws.BukenName);
                    db.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
                    db.SetParam("FILE_NM", SqlDbType.NVarChar, ws.CheckHeyaName);
                    db.SetParam("HAITA_KBN", SqlDbType.NVarChar, ws.HaitaKbn);
                    db.SetParam("CHECK_KAIHO_KBN", SqlDbType.NVarChar, ws.CheckKaihoKbn);

                    haitaList = db.ExecProcedure<UdtHaitaStatus>();
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Only the first returned row is used; any further rows are ignored.
                        if (haitaList.Count() > 0)
                        {
                            ret = haitaList.First();
                        }
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                    }
                    else
                    {
                        // A non-SUCCESS return reports FAILED while ret stays the empty status.
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
                    }
                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
            }

            return returnResponse(ret);
        }

        /// <summary>
        /// The body matches ZumenHaitaCheck exactly. Whether this locks depends only on the
        /// HaitaKbn and CheckKaihoKbn values the caller supplies.
        /// </summary>
        public UdtHaitaStatus ZumenHaitaCheckLock(WsZumenHaitaCheck ws)
        {
            IEnumerable<UdtHaitaStatus> haitaList = new List<UdtHaitaStatus>();
            var ret = new UdtHaitaStatus();
            // 参照モードの場合
            if (ws.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                return returnResponse(ret); // ステータスを返す
            }
            try
            {
                using (var db = getDataBaseAccess(typeof(ProcZumenHaitaSeigyo).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
                {
                    db.SetParam("BUKEN_NM", SqlDbType.NVarChar, ws.BukenName);
                    db.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
                    db.SetParam("FILE_NM", SqlDbType.NVarChar, ws.CheckHeyaName);
                    db.SetParam("HAITA_KBN", SqlDbType.NVarChar, ws.HaitaKbn);
                    db.SetParam("CHECK_KAIHO_KBN", SqlDbType.NVarChar, ws.CheckKaihoKbn);

                    haitaList = db.ExecProcedure<UdtHaitaStatus>();
                    // As in ZumenHaitaCheck, the returned status row is kept only when the
                    // procedure reports SUCCESS.
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        if (haitaList.Count() > 0)
                        {
                            ret = haitaList.First();
                        }
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
                    }

                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
            }

            return returnResponse(ret);
        }

        /// <summary>
        /// The body matches ZumenHaitaCheck. The request's HaitaKbn and CheckKaihoKbn values are
        /// what distinguish this call.
        /// </summary>
        public UdtHaitaStatus ZumenHaitaCheckUnlock(WsZumenHaitaCheck ws)
        {
            IEnumerable<UdtHaitaStatus> haitaList = new List<UdtHaitaStatus>();
            var ret = new UdtHaitaStatus();
            // 参照モードの場合
            if (ws.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                return returnResponse(ret); // ステータスを返す
            }
            try
            {
                using (var db = getDataBaseAccess(typeof(ProcZumenHaitaSeigyo).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
                {
                    db.SetParam("BUKEN_NM", SqlDbType.NVarChar, ws.BukenName);
                    db.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
                    db.SetParam("FILE_NM", SqlDbType.NVarChar, ws.CheckHeyaName);
                    db.SetParam("HAITA_KBN", SqlDbType.NVarChar, ws.HaitaKbn);
                    db.SetParam("CHECK_KAIHO_KBN", SqlDbType.NVarChar, ws.CheckKaihoKbn);

                    haitaList = db.ExecProcedure<UdtHaitaStatus>();
                    // With no rows on SUCCESS, the empty default status is returned together with
                    // a SUCCESS status.
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        if (haitaList.Count() > 0)
                        {
                            ret = haitaList.First();
                        }
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
                    }
                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
            }
            return returnResponse(ret);
        }

        /// <summary>
        /// The body matches ZumenHaitaCheck. FILE_NM and USER_NM are still bound from the request
        /// even when every lock is meant.
        /// </summary>
        public UdtHaitaStatus ZumenHaitaAllUnlock(WsZumenHaitaCheck ws)
        {
            IEnumerable<UdtHaitaStatus> haitaList = new List<UdtHaitaStatus>();
            var ret = new UdtHaitaStatus();
            // 参照モードの場合
            if (ws.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                return returnResponse(ret); // ステータスを返す
            }
            try
            {
                using (var db = getDataBaseAccess(typeof(ProcZumenHaitaSeigyo).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
                {
                    db.SetParam("BUKEN_NM", SqlDbType.NVarChar, ws.BukenName);
                    db.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
                    db.SetParam("FILE_NM", SqlDbType.NVarChar, ws.CheckHeyaName);
                    db.SetParam("HAITA_KBN", SqlDbType.NVarChar, ws.HaitaKbn);
                    db.SetParam("CHECK_KAIHO_KBN", SqlDbType.NVarChar, ws.CheckKaihoKbn);

                    haitaList = db.ExecProcedure<UdtHaitaStatus>();
                    // The same first-row rule applies: with no rows, the empty default status is
                    // returned.
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        if (haitaList.Count() > 0)
                        {
                            ret = haitaList.First();
                        }
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
                    }
                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
            }
            return returnResponse(ret);
        }

        /// <summary>
        /// The body matches ZumenHaitaCheck. The caller's HaitaKbn and CheckKaihoKbn values
        /// determine what the procedure does with the lock rows.
        /// </summary>
        public UdtHaitaStatus ZumenHaitaClear(WsZumenHaitaCheck ws)
        {
            IEnumerable<UdtHaitaStatus> haitaList = new List<UdtHaitaStatus>();
            var ret = new UdtHaitaStatus();
            // 参照モードの場合
            if (ws.DBConnection.IsReferenceModeServer)
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                return returnResponse(ret); // ステータスを返す
            }
            try
            {
                using (var db = getDataBaseAccess(typeof(ProcZumenHaitaSeigyo).Name, ws.DBConnection.InstanceName, ws.DBConnection.UserName, ws.DBConnection.Password))
                {
                    db.SetParam("BUKEN_NM", SqlDbType.NVarChar, ws.BukenName);
                    db.SetParam("USER_NM", SqlDbType.NVarChar, ws.SystemUserName);
                    db.SetParam("FILE_NM", SqlDbType.NVarChar, ws.CheckHeyaName);
                    db.SetParam("HAITA_KBN", SqlDbType.NVarChar, ws.HaitaKbn);
                    db.SetParam("CHECK_KAIHO_KBN", SqlDbType.NVarChar, ws.CheckKaihoKbn);

                    haitaList = db.ExecProcedure<UdtHaitaStatus>();
                    // A failed procedure return and an exception both end with FAILED and the
                    // empty default status.
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        if (haitaList.Count() > 0)
                        {
                            ret = haitaList.First();
                        }
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.SUCCESS);
                    }
                    else
                    {
                        setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
                    }
                }
            }
            catch
            {
                setStatus(ServiceStatusConstant.Z010_EXCLUSION_CONTROL.FAILED);
            }
            return returnResponse(ret);
        }

        /// <summary>
        /// 伏図ファイルの差分を圧縮して返す（閾値を超える場合は分割して返す）
        /// </summary>
        /// <param name="ws">差分チェックの要求情報</param>
        /// <returns>圧縮ファイルを格納した要求情報</returns>
        public WsFusezuDiffCheck FusezuDifferentCheck(WsFusezuDiffCheck ws)
        {
            // The work area for diff packages is the instance's configured diff folder. If it is
            // not configured, the call ends with FAILED and returns the request unchanged.
            string uketoriFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.DIFF_MAKE, ws.DBConnection.InstanceName);  // 受領フォルダ格納パスの取得
            if (uketoriFolder == null)
            {
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                returnResponse();
                return ws;
            }

            // The work folder is named after the current time down to milliseconds, and the zip is
            // written beside it under the same name plus ".TMP".
            string targetFolderPath = Path.Combine(uketoriFolder, DateTime.Now.ToString("yyyyMMddhhmmssfff"));
            string datatargetFolderPath = targetFolderPath + ".TMP";

            string originalFileFolder = SystemFolder.GetSystemFolder(FnCommonConstant.FOLDER_TYPE.LOCAL_FUSEZU_DIR, ws.DBConnection.InstanceName);
            if (originalFileFolder == null)
            {
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                returnResponse();
                return ws;
            }


            // The project folder is BukenName under the local drawing root and must resolve inside
            // that root. A name such as "..\\other" resolves outside it and the call fails.
            string path = Path.Combine(originalFileFolder, ws.BukenName);
            if (!IsInFolder(originalFileFolder, path))
            {
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                returnResponse();
                return ws;
            }
            // FDS originals are read from the OriginalFiles subfolder, while FDR files are read
            // directly from the project folder.
            string origpath = Path.Combine(path, "OriginalFiles");

            string optimFilePath;

            //差分ファイル
            var fdrFileNmList = new List<string>();
            var fdsFileNmList = new List<string>();

            var fndrSabunFileNmList = new List<string>();
            var fndsSabunFileNmList = new List<string>();

            var folderInfoContentCheck = false;

            // This setting is the largest number of bytes returned in one response; larger zips
            // are sent over several calls.
            var maxSendBytes = Properties.Settings.Default.ASHUKU_DATA_MAX_BYTE;

            try
            {
                // SplitCount 0 starts a new comparison, and a positive SplitCount sends the next
                // chunk of an earlier zip. A negative value matches neither branch and returns ws
                // with no status set here.
                if (ws.SplitCount == 0)
                {
                    var folderInfo = new DirectoryInfo(path);

                    // AllDirectories includes subfolders, but only item.Name is kept, so server
                    // files are compared with the client's lists by file name alone. The FDS
                    // search therefore also covers OriginalFiles.
                    var folderlFDRFile = folderInfo.GetFiles("*.FDR", SearchOption.AllDirectories);
                    var folderlFDSFile = folderInfo.GetFiles("*.FDS", SearchOption.AllDirectories);

                    // fndrSabunFileNmList collects server FDR names that the client's list does
                    // not contain, which are the files the client lacks.
                    foreach (FileInfo item in folderlFDRFile)
                    {
                        var checkFlag = true;
                        var name = item.Name;
                        foreach (var checkfdr in ws.localFDRFile)
                        {
                            if (name == checkfdr)
                            {
                                checkFlag = false;
                                break;
                            }
                        }

                        if (checkFlag)
                        {
                            fndrSabunFileNmList.Add(name);
                        }
                    }

                    // fndsSabunFileNmList collects server FDS names that the client does not list.
                    // They are later copied from OriginalFiles.
                    foreach (FileInfo item in folderlFDSFile)
                    {
                        var checkFlag = true;
                        var name = item.Name;
                        foreach (var checkfds in ws.localFDSFile)
                        {
                            if (name == checkfds)
                            {
                                checkFlag = false;
                                break;
                            }
                        }

                        if (checkFlag)
                        {
                            fndsSabunFileNmList.Add(name);
                        }
                    }

                    // fdrFileNmList keeps the client-listed FDR names that no longer exist in the
                    // project folder. Replacing ws.localFDRFile with it returns those names to the
                    // client.
                    foreach (string item in ws.localFDRFile)
                    {
                        optimFilePath = Path.Combine(path, item);
                        if (!File.Exists(optimFilePath))
                        {
                            fdrFileNmList.Add(item);
                        }
                    }
                    ws.localFDRFile = fdrFileNmList;

                    // FDS existence is checked under OriginalFiles, not the project folder, and
                    // the missing names replace ws.localFDSFile.
                    foreach (string item in ws.localFDSFile)
                    {
                        optimFilePath = Path.Combine(origpath, item);
                        if (!File.Exists(optimFilePath))
                        {
                            fdsFileNmList.Add(item);
                        }
                    }
                    ws.localFDSFile = fdsFileNmList;

                    //FolderInfo.xmlが存在してIsLoadingがtrueだとうまく差分チェックができないので、falseにしてチェックする
                    folderInfoContentCheck = false;
                    // folderInfoContentCheck becomes true when the server's FolderInfo.xml differs
                    // from the client's copy after IsLoading is set to false in both. If the
                    // server has no such file, the flag stays false.
                    var pathcheck = Path.Combine(path, "FolderInfo.xml");
                    var xmlDocCheck = new XmlDocument();
                    string xmlContent = null;
                    if (File.Exists(pathcheck))
                    {
                        xmlDocCheck.Load(pathcheck);
                        xmlContent = xmlDocCheck.InnerXml.ToString();
                        var xmlcontents = ws.FolderInfoContent;
                        if (!string.IsNullOrWhiteSpace(xmlcontents) && !string.IsNullOrWhiteSpace(xmlContent))
                        {
                            xmlcontents = xmlcontents.Replace("<IsLoading>true</IsLoading>", "<IsLoading>false</IsLoading>");
                            xmlContent = xmlContent.Replace("<IsLoading>true</IsLoading>", "<IsLoading>false</IsLoading>");
                        }

                        // A null or blank client copy is not normalized, but it still compares
                        // unequal to a non-empty server file and counts as a difference.
                        if (xmlcontents != xmlContent)
                        {
                            folderInfoContentCheck = true;
                        }
                    }

                    // Any of the four lists or a FolderInfo difference triggers a package. The two
                    // missing-file lists copy nothing, so the zip can hold only FolderInfo.XML or
                    // even nothing.
                    if (fndrSabunFileNmList.Count > 0 || fndsSabunFileNmList.Count > 0 || fdrFileNmList.Count > 0 || fdsFileNmList.Count > 0 || folderInfoContentCheck)
                    {
                        Directory.CreateDirectory(targetFolderPath);

                        //FolderInfo.XMLがあれば取得
                        if (File.Exists(pathcheck))
                        {
                            // The server file is copied into the work folder under the name
                            // FolderInfo.XML.
                            string name = "FolderInfo.XML";
                            File.Copy(Path.Combine(path, name), Path.Combine(targetFolderPath, name));
                        }

                        if (0 < fndrSabunFileNmList.Count)
                        {
                            foreach (var item in fndrSabunFileNmList)
                            {
                                // Files are flattened into the work folder, whatever subfolder
                                // they were found in, using the name alone.
                                File.Copy(Path.Combine(path, item), Path.Combine(targetFolderPath, item));
                            }
                        }
                        if (0 < fndsSabunFileNmList.Count)
                        {
                            foreach (var item in fndsSabunFileNmList)
                            {
                                File.Copy(Path.Combine(origpath, item), Path.Combine(targetFolderPath, item));
                            }
                        }

                        datatargetFolderPath = targetFolderPath + ".TMP";
                        // The zip is built from the work folder's top-level files. The folder is
                        // then deleted, and ws.BukenFolderpath points at the .TMP zip so that
                        // later chunk calls can find the remainder.
                        ZipArchive zipFile = System.IO.Compression.ZipFile.Open(datatargetFolderPath, ZipArchiveMode.Create);
                        try
                        {
                            //フォルダ情報取得
                            DirectoryInfo folderInfo2 = new DirectoryInfo(targetFolderPath);
                            FileInfo[] fileInfo2 = folderInfo2.GetFiles();
                            //ファイルのパスを圧縮に格納
                            foreach (FileInfo info in fileInfo2)
                            {
                                zipFile.CreateEntryFromFile(info.FullName, info.Name, System.IO.Compression.CompressionLevel.Optimal);
                            }
                        }
                        finally
                        {
                            // Disposing the archive in finally writes the zip's central directory
                            // and releases the file even if adding an entry fails.
                            if (zipFile != null)
                                zipFile.Dispose();
                        }

                        Directory.Delete(targetFolderPath, true);
                        ws.BukenFolderpath = datatargetFolderPath;

                        //ZIPファイルをバイト配列に変換し、サーバから返す
                        using (var fs = new FileStream(ws.BukenFolderpath, FileMode.Open, FileAccess.Read))
                        {
                            using (var binaryReader = new BinaryReader(fs))
                            {
                                byte[] file;
                                // The whole zip is read into memory, and the int cast limits it to
                                // lengths that fit in an int.
                                file = binaryReader.ReadBytes((int)fs.Length);

                                //ファイルのサイズが、閾値を境に分割が必要かを判定
                                if (file.Length > maxSendBytes)
                                {
                                    #region ファイルを分割して送る
                                    // Chunking example: with maxSendBytes 1000 and a 2500-byte
                                    // zip, this call returns bytes 0 to 999 and rewrites the file
                                    // with the remaining 1500. The next call returns 1000 more,
                                    // and the third returns the last 500, deletes the file and
                                    // sets completeFlg true.
                                    var restLength = (long)file.Length;
                                    var sendBytes = new byte[maxSendBytes];
                                    sendBytes = file.Take(sendBytes.Length).ToArray();

                                    restLength = restLength - maxSendBytes;

                                    var restBytes = new byte[restLength];
                                    restBytes = file.Skip(sendBytes.Length).ToArray();

                                    file = sendBytes;
                                    //completeFlg = 未完フラグ
                                    setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                                    ws.completeFlg = false;
                                    // The reader and stream are closed before WriteAllBytes, so
                                    // the same file can be rewritten while still inside the using
                                    // blocks.
                                    binaryReader.Close();
                                    fs.Close();

                                    //ローカルファイルを分割した残りのファイルを戻す
                                    File.WriteAllBytes(ws.BukenFolderpath, restBytes);
                                    #endregion
                                }
                                else
                                {
                                    //completeFlg = 完了フラグ
                                    setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                                    ws.completeFlg = true;
                                    binaryReader.Close();
                                    fs.Close();
                                    // The zip is deleted as soon as its final chunk is read, so a
                                    // completed transfer leaves no .TMP file behind.
                                    File.Delete(ws.BukenFolderpath);
                                }

                                //ファイルのバイト配列をセット
                                ws.CompressionFile = file;
                            }
                        }
                    }
                    else
                    {
                        //差分がなければNULLを返す
                        ws.CompressionFile = null;
                        // When nothing differs, the payload is null and the status is SUCCESS.
                        // completeFlg keeps whatever value the request carried.
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                    }
                }
                else if(ws.SplitCount > 0)
                {
                    // The client sends the zip path back, so it must resolve inside the diff work
                    // folder before it is read, rewritten or deleted.
                    if (!IsInFolder(uketoriFolder, ws.BukenFolderpath))
                    {
                        setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                        return returnResponse(ws);
                    }

                    //分割して送ったファイルの受け取り処理
                    using (var fs = new FileStream(ws.BukenFolderpath, FileMode.Open, FileAccess.Read))
                    {
                        using (var binaryReader = new BinaryReader(fs))
                        {
                            byte[] file;
                            // The same chunking rules as the first call apply: return at most
                            // maxSendBytes, store the rest, and delete the file after the last
                            // chunk.
                            file = binaryReader.ReadBytes((int)fs.Length);

                            //ファイルのサイズが、分割するかを判定
                            if (file.Length > maxSendBytes)
                            {
                                var restLength = (long)file.Length;
                                var sendBytes = new byte[maxSendBytes];
                                sendBytes = file.Take(sendBytes.Length).ToArray();

                                restLength = restLength - maxSendBytes;

                                var restBytes = new byte[restLength];
                                restBytes = file.Skip(sendBytes.Length).ToArray();

                                file = sendBytes;

                                //completeFlg = 未完フラグ
                                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                                ws.completeFlg = false;
                                binaryReader.Close();
                                fs.Close();

                                //ローカルファイルを分割した残りのファイルを戻す
                                File.WriteAllBytes(ws.BukenFolderpath, restBytes);
                            }
                            else
                            {
                                //completeFlg = 完了フラグ
                                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.SUCCESS);
                                ws.completeFlg = true;
                                binaryReader.Close();
                                fs.Close();
                                File.Delete(ws.BukenFolderpath);
                            }

                            ws.CompressionFile = file;
                        }
                    }
                }

            }
            catch
            {
                // On failure, the zip is deleted only if its path lies inside the work folder. On
                // a first call the path may still be the client's value, which this check keeps
                // from being removed.
                setStatus(ServiceStatusConstant.Z999_CAD_MST_DATA.FAILED);
                if (IsInFolder(uketoriFolder, ws.BukenFolderpath) && File.Exists(ws.BukenFolderpath))
                {
                    File.Delete(ws.BukenFolderpath);
                }
                // A work folder left by a failure during copying or zipping is removed along with
                // its contents.
                if (Directory.Exists(targetFolderPath))
                {
                    Directory.Delete(targetFolderPath, true);
                }
            }

            return returnResponse(ws);
        }

        /// <summary>
        /// CAD積データ(.dat)を作成
        /// </summary>
        /// <param name="path">出力先フォルダパス</param>
        /// <param name="kaishiji">概要１にて開始時を使用するか</param>
        /// <param name="shiageList">仕上リスト情報</param>
        /// <param name="shiageListKikaku">仕上リスト規格情報</param>
        /// <param name="buiNmInf">部位名称情報</param>
        /// <param name="gaiyo1">概要１情報</param>
        /// <param name="gaiyo2">概要２情報</param>
        /// <param name="linkBui">連携する部位情報</param>
        /// <param name="tateguHontai">建具本体情報</param>
        /// <param name="shiageheyainf">仕上部屋情報</param>
        /// <param name="haniList">規格数値の範囲と延床種別の情報</param>
        private void CreatDat(string path, bool kaishiji, IEnumerable<UdtShiageListInf> shiageList, IEnumerable<UdtShiageListKikakuInf> shiageListKikaku, IEnumerable<UdtMstBuiNmInf> buiNmInf,
            IEnumerable<UdtGaiyo1Inf> gaiyo1, IEnumerable<UdtShiageKbnSeteiInf> gaiyo2, IEnumerable<UdtCadLinkBui> linkBui, IEnumerable<UdtTateguHontaiInf> tateguHontai, IEnumerable<UdtShiageHeyaInf> shiageheyainf, List<Tuple<int, int, string>> haniList)
        {
            // Both the writer and Padding_32 read the encoding named in settings, so the padding
            // widths match the bytes actually written.
            var encoding = Encoding.GetEncoding(Properties.Settings.Default.FILE_ENCODING);

            // Finishing rows are grouped by SHIAGE_LIST_NO. A group with kikaku rows yields one
            // record per kikaku row in NARABI_JUN order, and a group without yields one record
            // with empty kikaku names. All other fields come from the group's first row, so list
            // number 5 with two kikaku rows gives two B lines sharing that row's code and names.
            var query =
                shiageList.GroupBy(x => new { x.SHIAGE_LIST_NO })
                .SelectMany(x =>
                    shiageListKikaku.Any(y => x.Key.SHIAGE_LIST_NO == y.SHIAGE_LIST_NO) ?
                        shiageListKikaku.Where(y => x.Key.SHIAGE_LIST_NO == y.SHIAGE_LIST_NO).OrderBy(od => od.NARABI_JUN).Select(o =>
                            new
                            {
                                SHIAGE_LIST_NO = x.FirstOrDefault()?.SHIAGE_LIST_NO,
                                KIKAKU_NM_JODAN = o.KIKAKU_NM_JODAN,
                                KIKAKU_NM_GEDAN = o.KIKAKU_NM_GEDAN,
                                BUI_CD_KBN = x.FirstOrDefault()?.BUI_CD_KBN,
                                SHIAGE_CD = x.FirstOrDefault()?.SHIAGE_CD,
                                BASHO_NM = x.FirstOrDefault()?.BASHO_NM,
                                SHIAGE_NM_JODAN = x.FirstOrDefault()?.SHIAGE_NM_JODAN,
                                SHIAGE_NM_GEDAN = x.FirstOrDefault()?.SHIAGE_NM_GEDAN,
                                TANI_NM = x.FirstOrDefault()?.TANI_NM
                            })
                        :
                        (new[]
                            {
                                new
                                {
                                    SHIAGE_LIST_NO = x.FirstOrDefault()?.SHIAGE_LIST_NO,
                                    KIKAKU_NM_JODAN = string.Empty,
                                    KIKAKU_NM_GEDAN = string.Empty,
                                    BUI_CD_KBN = x.FirstOrDefault()?.BUI_CD_KBN,
                                    SHIAGE_CD = x.FirstOrDefault()?.SHIAGE_CD,
                                    BASHO_NM = x.FirstOrDefault()?.BASHO_NM,
                                    SHIAGE_NM_JODAN = x.FirstOrDefault()?.SHIAGE_NM_JODAN,
                                    SHIAGE_NM_GEDAN = x.FirstOrDefault()?.SHIAGE_NM_GEDAN,
                                    TANI_NM = x.FirstOrDefault()?.TANI_NM
                                }
                            })
                );

            using (var fs = new StreamWriter(Path.Combine(path, Properties.Settings.Default.FKSMst + ".dat"), false, encoding))
            {
                foreach (var item in buiNmInf ?? new List<UdtMstBuiNmInf>())
                {
                    // A lines hold the part code and part name, separated by a tab.
                    fs.WriteLine("A\t" + item.BUI_CD_KBN + "\t" + item.BUI_NM);
                }
                if (query != null)
                {
                    foreach (var item in query)
                    {
                        // The last field of a B line comes from TANI_NM. The exact literal "ｍ"
                        // gives 1, "㎡" or "m2" gives 3 or 2, and any other unit, including an
                        // ASCII "m", gives 4.
                        if (item.TANI_NM == "ｍ")
                        {
                            fs.WriteLine(
                                "B\t" +
                                item.BUI_CD_KBN + "\t" +
                                item.SHIAGE_CD + "\t" +
                                item.BASHO_NM + "\t" +
                                Padding_32(item.SHIAGE_NM_JODAN) +
                                item.SHIAGE_NM_GEDAN + "\t" +
                                Padding_32(item.KIKAKU_NM_JODAN) +
                                item.KIKAKU_NM_GEDAN + "\t" +
                                item.TANI_NM + "\t" +
                                "1");// 積集計(mm)
                        }
                        else if (item.TANI_NM == "㎡" || item.TANI_NM == "m2")
                        {
                            // An area row gets one "3" line for every "C" range containing its
                            // part code, so overlapping C ranges write duplicates. With no match,
                            // or with a null part code, it gets a single "2". For example, ranges
                            // (100, 199) and (150, 250) give code 160 two lines.
                            var flag = false;
                            foreach (var hani in haniList)
                            {
                                if (hani.Item3 == "C")
                                {
                                    if (hani.Item1 <= item.BUI_CD_KBN && item.BUI_CD_KBN <= hani.Item2)
                                    {
                                        fs.WriteLine(
                                            "B\t" +
                                            item.BUI_CD_KBN + "\t" +
                                            item.SHIAGE_CD + "\t" +
                                            item.BASHO_NM + "\t" +
                                            Padding_32(item.SHIAGE_NM_JODAN) +
                                            item.SHIAGE_NM_GEDAN + "\t" +
                                            Padding_32(item.KIKAKU_NM_JODAN) +
                                            item.KIKAKU_NM_GEDAN + "\t" +
                                            item.TANI_NM + "\t" +
                                            "3");//呼称床
                                        flag = true;
                                    }
                                }
                            }
                            if (!flag)
                            {
                                fs.WriteLine(
                                    "B\t" +
                                    item.BUI_CD_KBN + "\t" +
                                    item.SHIAGE_CD + "\t" +
                                    item.BASHO_NM + "\t" +
                                    Padding_32(item.SHIAGE_NM_JODAN) +
                                    item.SHIAGE_NM_GEDAN + "\t" +
                                    Padding_32(item.KIKAKU_NM_JODAN) +
                                    item.KIKAKU_NM_GEDAN + "\t" +
                                    item.TANI_NM + "\t" +
                                    "2");//積集計(㎡)
                            }
                        }
                        else
                        {
                            fs.WriteLine(
                                "B\t" +
                                item.BUI_CD_KBN + "\t" +
                                item.SHIAGE_CD + "\t" +
                                item.BASHO_NM + "\t" +
                                Padding_32(item.SHIAGE_NM_JODAN) +
                                item.SHIAGE_NM_GEDAN + "\t" +
                                Padding_32(item.KIKAKU_NM_JODAN) +
                                item.KIKAKU_NM_GEDAN + "\t" +
                                item.TANI_NM + "\t" +
                                "4");//個数
                        }
                    }
                }
                foreach (var item in gaiyo1 ?? new List<UdtGaiyo1Inf>())
                {
                    // Floor lines are written only when kaishiji is true. Each gaiyo1 row writes
                    // basement floors, then general floors, then penthouse floors.
                    if (kaishiji == true)
                    {
                        if (!string.IsNullOrEmpty(item.KAI_KOSEI_CHIKA)) // 地下
                        {
                            // The first character of the basement value is removed and the rest is
                            // parsed, so "B3" writes B3, B2, B1 in descending order. A rest that
                            // is not a number throws, and makeCADMstData then reports FAILED.
                            var chika = item.KAI_KOSEI_CHIKA;
                            chika = chika.Remove(0, 1);
                            var kaiSu = int.Parse(chika);
                            for (int i = kaiSu; i >= 1; i--)
                            {
                                fs.WriteLine("C\t" + "B" + i);
                            }
                        }
                        if (!string.IsNullOrEmpty(item.KAI_KOSEI_IPAN))
                        {
                            var ipan = item.KAI_KOSEI_IPAN;
                            // The general floor count is parsed whole. "5" writes " 1" through "
                            // 5", each left-padded to two characters; "12" writes up to "12".
                            var kaiSu = int.Parse(ipan);
                            for (int i = 1; i <= kaiSu; i++)
                            {
                                fs.WriteLine("C\t" + i.ToString().PadLeft(2));
                            }
                        }
                        if (!string.IsNullOrEmpty(item.KAI_KOSEI_PH))       // 塔屋
                        {
                            var ph = item.KAI_KOSEI_PH;
                            // The penthouse value also loses its first character, so "P2" writes
                            // P1 then P2 in ascending order.
                            ph = ph.Remove(0, 1);
                            var kaiSu = int.Parse(ph);
                            for (int i = 1; i <= kaiSu; i++)
                            {
                                fs.WriteLine("C\t" + "P" + i);
                            }
                        }
                    }
                }

                foreach (var item in gaiyo2 ?? new List<UdtShiageKbnSeteiInf>())
                {
                    // D lines hold the category code and name and end with a trailing tab.
                    fs.WriteLine("D\t" + item.SHIAGE_KBN + "\t" + item.SHIAGE_KBN_NM + "\t");
                }

                foreach (var item in linkBui ?? new List<UdtCadLinkBui>())
                {
                    // linkBui is scanned once per letter. Each section therefore lists its parts
                    // in buiList order.
                    if (item.MST_CD == "C")
                    {
                        fs.WriteLine("E\t" + item.BUI_CD_KBN + "\t" + item.BUI_CD_NM + "\t");
                    }
                }

                foreach (var item in tateguHontai ?? new List<UdtTateguHontaiInf>())
                {
                    // F line fields are: fitting code, padded upper name with the lower name
                    // appended, width, height, inside/outside code, the "1" field, shape type,
                    // width and height adjustments, a fixed 0, SHIAGE_KBN and KASHO.
                    var str = "F\t" +
                                item.TATEGU_KIGO_CD + "\t" +
                                Padding_32(item.SHIAGE_NM_JODAN) +
                                item.SHIAGE_NM_GEDAN + "\t";
                    if (item.HABA != null)
                    {
                        // Dimensions are floored to whole numbers, for example 899.7 becomes 899.
                        // A null dimension is written as 0.
                        str += Math.Floor(item.HABA ?? 0) + "\t";
                    }
                    else
                    {
                        str += 0 + "\t";
                    }

                    if (item.TAKASA != null)
                    {
                        str += Math.Floor(item.TAKASA ?? 0) + "\t";
                    }
                    else
                    {
                        str += 0 + "\t";
                    }

                    // "1" is written only when the flag is false after the inversion in
                    // makeCADMstData. True or null leaves the field empty while the tab is kept.
                    if (item.HABAKI_KETSUJO_FLG == false)
                    {
                        str += item.NAIGAI_KBN + "\t" +
                        "1" + "\t" +
                        item.TATEGU_KEIJO_TYPE_CD + "\t";
                    }
                    else
                    {
                        str += item.NAIGAI_KBN + "\t" +
                        "" + "\t" +
                        item.TATEGU_KEIJO_TYPE_CD + "\t";
                    }
                    
                    if (item.ZOGEN_HABA != null)
                    {
                        str += Math.Floor(item.ZOGEN_HABA ?? 0) + "\t";
                    }
                    else
                    {
                        str += 0 + "\t";
                    }
                    if (item.ZOGEN_TAKASA != null)
                    {
                        str += Math.Floor(item.ZOGEN_TAKASA ?? 0) + "\t";
                    }
                    else
                    {
                        str += 0 + "\t";
                    }
                    // This fixed 0 column sits between the adjusted height and SHIAGE_KBN.
                    str += 0;

                    str += "\t" + item.SHIAGE_KBN +     //意匠対象外
                    "\t" + item.KASHO;  //仮称

                    fs.WriteLine(str);
                }
                foreach (var item in linkBui ?? new List<UdtCadLinkBui>())
                {
                    if (item.MST_CD == "B")
                    {
                        fs.WriteLine("G\t" + item.BUI_CD_KBN + "\t" + item.BUI_CD_NM + "\t");
                    }
                }
                foreach (var item in shiageheyainf ?? new List<UdtShiageHeyaInf>())
                {
                    // H lines hold only a room name. They appear only when Shuzen caused the room
                    // list to be loaded.
                    fs.WriteLine("H" + "\t" + item.HEYA_NM);
                }
                foreach (var item in linkBui ?? new List<UdtCadLinkBui>())
                {
                    if (item.MST_CD == "A")
                    {
                        fs.WriteLine("I\t" + item.BUI_CD_KBN + "\t" + item.BUI_CD_NM + "\t");
                    }
                }
                foreach (var item in linkBui ?? new List<UdtCadLinkBui>())
                {
                    if (item.MST_CD == "D")
                    {
                        fs.WriteLine("J\t" + item.BUI_CD_KBN + "\t" + item.BUI_CD_NM + "\t");
                    }
                }
                foreach (var item in linkBui ?? new List<UdtCadLinkBui>())
                {
                    if (item.MST_CD == "E")
                    {
                        fs.WriteLine("K\t" + item.BUI_CD_KBN + "\t" + item.BUI_CD_NM + "\t");
                    }
                }
                foreach (var item in gaiyo1 ?? new List<UdtGaiyo1Inf>())
                {
                    // The Z line closes the file with the project name and the output folder path,
                    // one line per gaiyo1 row.
                    fs.WriteLine("Z\t" + item.KOJI_NM + "\t" + path);
                }
            }
        }

        #endregion
        /// <summary>
        /// Both paths are resolved to full form, and the target must start with the base plus a
        /// separator, ignoring case. The added separator stops "C:\\data2" from matching base
        /// "C:\\data", and it also makes the base folder itself return false. An empty target gives
        /// false, an empty base means the current directory, and a path that cannot be resolved
        /// gives false.
        /// </summary>
        private static bool IsInFolder(string baseFolder, string target)
        {
            if (string.IsNullOrEmpty(target))
                return false;
            try
            {
                var basePath = string.IsNullOrEmpty(baseFolder) ? Directory.GetCurrentDirectory() : Path.GetFullPath(baseFolder);
                basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                var fullPath = Path.GetFullPath(target);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Pads the upper name with spaces so that it fills 32 bytes in the file encoding before
        /// the lower name is appended. It adds 32 minus the byte count in characters, so a
        /// 5-character name of 10 bytes gets 22 spaces. A null name becomes 32 spaces, and a name
        /// of 32 bytes or more is returned unchanged with no separation from the lower name.
        /// </summary>
        private string Padding_32(string jodan)
        {
            var src = jodan ?? string.Empty;
            string aryStr;
            var totalByteCount = Encoding.GetEncoding(Properties.Settings.Default.FILE_ENCODING).GetByteCount(src);
            if (totalByteCount < 32)
            {
                aryStr = src.PadRight(src.Length + 32 - totalByteCount);
            }
            else
            {
                aryStr = src;
            }

            return aryStr;
        }
    }
}
