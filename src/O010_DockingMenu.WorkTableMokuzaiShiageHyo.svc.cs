/*
 * Copies wood and finish master data from a source database (BaseMoto) into work tables on a
 * destination database (BaseSaki), as two operations of the O010_DockingMenu service. Each method
 * runs one read procedure per data set against the source connection and collects the rows as
 * typed lists. It then opens a destination connection and hands every list to a single write
 * procedure as table-valued parameters. The first read or write that returns ERROR sets
 * DB_ACCESS_ERROR, sends the response and stops. Only when every step passes is SUCCESS set and
 * the response sent.
 */
using System.Collections.Generic;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.Constant;

namespace K_FN_SERVER
{
    /// <summary>
    /// O010_DockingMenuサービス
    /// </summary>
    public partial class O010_DockingMenu : KFnServiceBase, IO010_DockingMenu
    {
        /// <summary>
        /// WRITEDOCKING_WORK_MOKUZAI_HIROI
        /// to側のワークテーブルに
        /// *木材_本体企画データ
        /// *木材_塗装企画データ
        /// *木材_部屋情報
        /// *木材_本体データ
        /// *木材_塗装データ
        /// をセットする
        /// </summary>
        public void WriteDockingWorkMokuzaiHiroi(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // The five lists start empty so each variable is always assigned; each is replaced by
            // its read below, and an error return means the write is never reached with a partly
            // filled set.
            IEnumerable<UdtMokuzaiHontaiKikakuInf> listMokuzaiHontaiKikakuInf = new List<UdtMokuzaiHontaiKikakuInf>();
            IEnumerable<UdtMokuzaiTosoKikakuInf> listMokuzaiTosoKikakuInf = new List<UdtMokuzaiTosoKikakuInf>();
            IEnumerable<UdtMokuzaiHeyaInf> listMokuzaiHeyaInf = new List<UdtMokuzaiHeyaInf>();
            IEnumerable<UdtMokuzaiHontaiInf> listMokuzaiHontaiInf = new List<UdtMokuzaiHontaiInf>();
            IEnumerable<UdtMokuzaiTosoInf> listMokuzaiTosoInf = new List<UdtMokuzaiTosoInf>();

            // 木材_本体企画データを取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiHontaiKikakuAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // The procedure name comes from typeof(...).Name of the constant type, and the
                // connection uses the source (BaseMoto) instance, credentials and property name.
                // The rows are kept even before the status check, but they are dropped if the
                // check fails.
                listMokuzaiHontaiKikakuInf = db.ExecProcedure<UdtMokuzaiHontaiKikakuInf>();
                // Only a return value equal to ERROR stops processing; any other value is treated
                // as success and the method moves on.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // Status is set before returnResponse so the response carries the error code,
                    // and the return skips all later reads and the write.
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 木材_塗装企画データを取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiTosoKikakuAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // Same pattern as the previous read: source connection, procedure named by its
                // constant type, result kept only if the return value is not ERROR.
                listMokuzaiTosoKikakuInf = db.ExecProcedure<UdtMokuzaiTosoKikakuInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 木材_部屋情報を取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiHeyaAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // Room rows are read third; the read order does not matter to the write, which
                // receives all lists at once by parameter name.
                listMokuzaiHeyaInf = db.ExecProcedure<UdtMokuzaiHeyaInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 木材_本体データを取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiHiroiAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // The main-body list is filled from the ReadMokuzaiHiroiAllList procedure against
                // the source database.
                listMokuzaiHontaiInf = db.ExecProcedure<UdtMokuzaiHontaiInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 木材_塗装データを取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadMokuzaiTosoAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // This is the last source read, so every list is filled once this check passes.
                listMokuzaiTosoInf = db.ExecProcedure<UdtMokuzaiTosoInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // ワークテーブルに木材情報をセットする
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.WriteDockingWorkMokuzaiHiroi).Name
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.Password
                    , wsDockingFromToDBInf.BaseSaki.BukenName
                  ))
            {
                // From here the destination (BaseSaki) connection is used. Each list is turned
                // into a DataTable and passed as a Structured, table-valued parameter; the string
                // is the parameter name and must match the write procedure's parameter.
                db.SetParam("UdtMokuzaiHeyaInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listMokuzaiHeyaInf));
                db.SetParam("UdtMokuzaiHontaiInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listMokuzaiHontaiInf));
                db.SetParam("UdtMokuzaiTosoInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listMokuzaiTosoInf));
                db.SetParam("UdtMokuzaiHontaiKikakuInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listMokuzaiHontaiKikakuInf));
                db.SetParam("UdtMokuzaiTosoKikakuInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listMokuzaiTosoKikakuInf));
                // A single call writes all five tables; no rows are read back, only the return
                // value is checked.
                db.ExecProcedure();

                // A write failure reports the same DB_ACCESS_ERROR code as a read failure, so the
                // caller sees one status for either case.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 処理成功
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            // Reached only when all five reads and the write avoided ERROR; SUCCESS is set first
            // so the response carries it.
            this.returnResponse();
        }
        /// <summary>
        /// WRITEDOCKING_WORK_SHIAGE_HYO
        /// to側のワークテーブルに
        /// 仕上_部屋定型データをセットする
        /// </summary>
        public void WriteDockingWorkShiageHyo(WsDockingFromToDBInf wsDockingFromToDBInf)
        {
            // Starts empty so the variable is assigned; the read below replaces it and an error
            // return prevents an empty write.
            IEnumerable<UdtShiageHeyaTeikeiInf> listShiageHeyaTeikeiInf = new List<UdtShiageHeyaTeikeiInf>();

            // 仕上_部屋定型データを取得する
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.ReadShiageHeyaTeikeiAllList).Name
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseMoto.DBConnection.Password
                    , wsDockingFromToDBInf.BaseMoto.BukenName
                  ))
            {
                // Reads the room template rows from the source connection, using the same
                // procedure-name and connection pattern as the wood reads.
                listShiageHeyaTeikeiInf = db.ExecProcedure<UdtShiageHeyaTeikeiInf>();
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    // On a read error the method answers with DB_ACCESS_ERROR and returns before
                    // touching the destination database.
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // ワークテーブルに仕上情報をセットする
            using (var db = this.getDataBaseAccess(
                    typeof(ProcedureConstant.WriteDockingWorkShiageHyo).Name
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.InstanceName
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.UserName
                    , wsDockingFromToDBInf.BaseSaki.DBConnection.Password
                    , wsDockingFromToDBInf.BaseSaki.BukenName
                  ))
            {
                // Passes the whole list as one table-valued parameter named UdtShiageHeyaTeikeiInf
                // to the destination write procedure.
                db.SetParam("UdtShiageHeyaTeikeiInf", System.Data.SqlDbType.Structured, DataObjectUtility.List2DataTable(listShiageHeyaTeikeiInf));
                // Only the return value of this write is used; no result set is read.
                db.ExecProcedure();

                // A write error is reported with the same DB_ACCESS_ERROR code as a read error.
                if (db.ReturnValue == SqlServerConstant.RETURN_VALUE.ERROR)
                {
                    this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.DB_ACCESS_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // 処理成功
            this.setStatus(ServiceStatusConstant.O010_DOCKING_MENU.SUCCESS);
            // Sends the response after SUCCESS is set, which happens only when both the read and
            // the write avoided ERROR.
            this.returnResponse();
        }
    }
}
