/*
 * Reads and writes the calculation condition settings of one property database, each through its
 * own stored procedure. Each procedure is opened with the instance, user, password and property
 * name from the request. The four read methods run a procedure and set SUCCESS or SQL_ERROR from
 * its return value or from any exception, then hand the rows to returnResponse. Three of them copy
 * the rows into an ObservableCollection that stays empty on failure. WriteCalcOption saves up to
 * six setting groups one after another, each on its own connection, and stops at the first
 * failure.
 */
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.ViewModel;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.ServiceModel;

namespace K_FN_SERVER
{
    /// <summary>
    /// 条件設定のサービス
    /// </summary>
    public class W030_SettingCondition : KFnServiceBase, IW030_SettingCondition
    {
        /// <summary>
        /// 自動部位設定情報一覧の取得
        /// </summary>
        /// <param name="bukenBase">物件問い合せ情報</param>
        /// <returns>自動部位設定情報一覧</returns>
        public ObservableCollection<UdtMstAutoBuiInf> ReadAutoBuiSeteiList(WsQueryBukenBase bukenBase)
        {
            // This collection is the value returned in every case: it receives the procedure rows
            // on success and stays empty on any failure.
            ObservableCollection<UdtMstAutoBuiInf> autoBuiInfList = new ObservableCollection<UdtMstAutoBuiInf>();

            IEnumerable<UdtMstAutoBuiInf> autoBuiList = new List<UdtMstAutoBuiInf>(autoBuiInfList);

            try
            {
                // BukenName goes into the connection here before it is tested below, so an empty
                // name still reaches getDataBaseAccess.
                using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadCalcOptionAutoBuiSeteiList).Name, bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    // The processing kind sent to the procedure depends only on the property name:
                    // null, empty or whitespace ("" or "  ") sends 1, and any other value (for
                    // example "B001") sends 2.
                    if (string.IsNullOrWhiteSpace(bukenBase.BukenName))
                    {
                        dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, 1);
                    }
                    else
                    {
                        dataBaseAccess.SetParam("SHORI_KBN", SqlDbType.Int, 2);
                    }

                    // The rows come back from ExecProcedure<T>, and ReturnValue is read only after
                    // this call, so the status check below must follow it.
                    autoBuiList = dataBaseAccess.ExecProcedure<UdtMstAutoBuiInf>();

                    if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                        // Discarding the rows on a non-success return value keeps partial results
                        // out of the response; the loop below then adds nothing.
                        autoBuiList = null;
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                // An exception also clears the rows, so the caller gets an empty collection
                // together with SQL_ERROR.
                autoBuiList = null;
            }

            // Copying row by row turns the procedure result into the ObservableCollection type
            // that this method's signature returns.
            if (autoBuiList != null)
            {
                foreach (UdtMstAutoBuiInf info in autoBuiList)
                {
                    autoBuiInfList.Add(info);
                }
            }

            return this.returnResponse(autoBuiInfList);
        }

        /// <summary>
        /// 条件設定：省略部位情報一覧の取得
        /// </summary>
        /// <param name="bukenBase">物件問い合せ情報</param>
        /// <returns>省略部位設定情報一覧</returns>
        public IEnumerable<UdtMstShotBuiInf> ReadShotBuiCodeSeteiList(WsQueryBukenBase bukenBase)
        {
            // This empty list is what gets returned if an exception is thrown before the procedure
            // result is assigned.
            IEnumerable<UdtMstShotBuiInf> shotBuiInfList = new List<UdtMstShotBuiInf>();
            try
            {
                using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShotBuiCodeSeteiList).Name, bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {

                    // Unlike the other read methods, the procedure result is returned as it is,
                    // with no copy into an ObservableCollection.
                    shotBuiInfList = dataBaseAccess.ExecProcedure<UdtMstShotBuiInf>();

                    if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
                    }
                    else
                    {
                        // On a non-success return value the status becomes SQL_ERROR, but whatever
                        // rows the procedure gave are still returned, because the result is not
                        // cleared here.
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    }
                }
            }
            catch
            {
                // An exception sets SQL_ERROR without touching the list. If it happened before the
                // assignment above, the empty list is returned; otherwise the procedure result is.
                this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
            }

            // The value returned depends on the path taken: the procedure rows on success and on a
            // non-success return value, the rows or the empty list on an exception.
            return this.returnResponse(shotBuiInfList);
        }

        /// <summary>
        /// マイナス部位設定情報一覧の取得
        /// </summary>
        /// <param name="bukenBase">物件問い合せ情報</param>
        /// <returns>マイナス部位設定情報一覧</returns>
        public ObservableCollection<UdtMstMinusBuiInf> ReadMainusBuiSeteiList(WsQueryBukenBase bukenBase)
        {
            // This is the returned collection for the minus settings, filled from the procedure
            // only when the call succeeds.
            ObservableCollection<UdtMstMinusBuiInf> minusBuiList = new ObservableCollection<UdtMstMinusBuiInf>();

            IEnumerable<UdtMstMinusBuiInf> minusBuiResult = new List<UdtMstMinusBuiInf>(minusBuiList);

            try
            {
                using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadMainusBuiSeteiList).Name, bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    // The procedure is run without any parameters, so it is selected only by the
                    // connection and the property name.
                    minusBuiResult = dataBaseAccess.ExecProcedure<UdtMstMinusBuiInf>();

                    if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                        // As in the auto settings read, a non-success return value empties the
                        // result, so no rows reach the caller.
                        minusBuiResult = null;
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                minusBuiResult = null;
            }

            // The result is null after any failure, so this copy runs only on success and leaves
            // the collection empty otherwise.
            if (minusBuiResult != null)
            {
                foreach (UdtMstMinusBuiInf info in minusBuiResult)
                {
                    minusBuiList.Add(info);
                }
            }
            return this.returnResponse(minusBuiList);
        }

        /// <summary>
        /// 大小部位定義情報一覧の取得
        /// </summary>
        /// <param name="bukenBase">物件問い合せ情報</param>
        /// <returns>大小部位定義情報一覧</returns>
        public ObservableCollection<UdtMstDaiShoBuiInf> ReadDaiShoBuiTeigiList(WsQueryBukenBase bukenBase)
        {
            // This is the returned collection for the large/small definitions, built the same way
            // as the minus and auto settings reads.
            ObservableCollection<UdtMstDaiShoBuiInf> DaiShoBuiList = new ObservableCollection<UdtMstDaiShoBuiInf>();

            IEnumerable<UdtMstDaiShoBuiInf> daiShoBuiResult = new List<UdtMstDaiShoBuiInf>(DaiShoBuiList);

            try
            {
                using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.ReadDaiShoBuiTeigiList).Name, bukenBase.DBConnection.InstanceName, bukenBase.DBConnection.UserName, bukenBase.DBConnection.Password, bukenBase.BukenName))
                {
                    daiShoBuiResult = dataBaseAccess.ExecProcedure<UdtMstDaiShoBuiInf>();

                    if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                        // Rows from a failed call are dropped, so the caller sees SQL_ERROR with
                        // an empty collection.
                        daiShoBuiResult = null;
                    }
                }
            }
            catch
            {
                this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                daiShoBuiResult = null;
            }

            // Only a successful result is copied, so an empty collection here together with
            // SUCCESS means the procedure returned no rows.
            if (daiShoBuiResult != null)
            {
                foreach (UdtMstDaiShoBuiInf info in daiShoBuiResult)
                {
                    DaiShoBuiList.Add(info);
                }
            }
            return this.returnResponse(DaiShoBuiList);
        }

        /// <summary>
        /// オプション情報の更新
        /// </summary>
        /// <param name="calcOption">オプション情報</param>
        public void WriteCalcOption(WsCalcOption calcOption)
        {
            // In reference mode none of the six groups is written, and the call is still reported
            // as a success.
            if (calcOption.DBConnection.IsReferenceModeServer)
            {
                this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
                this.returnResponse();
                return;
            }

            //各種設定保存処理
            if (calcOption.MstCalcOptionInf != null)
            {
                // Each group below follows the same pattern. It is skipped when null, written
                // through its own procedure and connection, and on failure ends the whole method.
                try
                {
                    // Each group opens and disposes its own DataBaseAccess, so the six writes are
                    // separate procedure calls.
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteCalcOption).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        // The calculation option collection is converted to a table and passed as
                        // the structured parameter the procedure expects.
                        dataBaseAccess.SetParam("UdtMstCalcOptionInf", SqlDbType.Structured, calcOption.MstCalcOptionInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // Only the ERROR return value stops the save; SUCCESS and any other value
                        // let the method go on to the next group.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    // An exception is reported as SQL_ERROR and returns at once, so the groups
                    // after this one are not written.
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            //条件設定 自動 保存処理
            if (calcOption.MstAutoBuiInf != null)
            {
                // This runs only after the calculation options were saved or skipped. If the auto
                // settings fail, the groups already written stay as they are, because this method
                // does not undo them.
                try
                {
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteAutoBuiSetei).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        dataBaseAccess.SetParam("UdtMstAutoBuiInf", SqlDbType.Structured, calcOption.MstAutoBuiInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // The ERROR check again decides whether to stop; any other return value
                        // continues to the abbreviated settings.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            //条件設定 省略 保存処理
            if (calcOption.MstShotBuiInf != null)
            {
                // The abbreviated settings are third in the order and are written only when both
                // earlier groups did not fail.
                try
                {
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteShotBuiCodeSetei).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        dataBaseAccess.SetParam("UdtMstShotBuiInf", SqlDbType.Structured, calcOption.MstShotBuiInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // A failure here leaves the calculation options and auto settings already
                        // saved, while the minus, large/small and unit groups are not attempted.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            //条件設定 マイナス 保存処理
            if (calcOption.MstMinusBuiInf != null)
            {
                // The minus settings come fourth. A null collection skips this group without
                // changing the status.
                try
                {
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteMainusBuiSetei).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        dataBaseAccess.SetParam("UdtMstMinusBuiInf", SqlDbType.Structured, calcOption.MstMinusBuiInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // The ERROR check here stops before the large/small definitions and units
                        // are written.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            //条件設定 大小部位 保存処理
            if (calcOption.MstDaiShoBuiInf != null)
            {
                // The large/small definitions come fifth, using their own table parameter name
                // UdtMstDaiShoBuiInf.
                try
                {
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteDaiShoBuiTeigi).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        dataBaseAccess.SetParam("UdtMstDaiShoBuiInf", SqlDbType.Structured, calcOption.MstDaiShoBuiInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // A failure here leaves only the unit group unwritten among the remaining
                        // ones.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            //条件設定 単位 保存処理
            if (calcOption.MstTaniInf != null)
            {
                // Units are written last, so they are saved only when no earlier group returned
                // ERROR or threw.
                try
                {
                    using (DataBaseAccess dataBaseAccess = this.getDataBaseAccess(typeof(ProcedureConstant.WriteTaniMaster).Name, calcOption.DBConnection.InstanceName, calcOption.DBConnection.UserName, calcOption.DBConnection.Password, calcOption.BukenName))
                    {
                        dataBaseAccess.SetParam("UdtMstTaniInf", SqlDbType.Structured, calcOption.MstTaniInf.List2DataTable());

                        dataBaseAccess.ExecProcedure();

                        // ERROR on this last group returns SQL_ERROR even though all five earlier
                        // groups may already be saved.
                        if (dataBaseAccess.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.ERROR)
                        {
                            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                            this.returnResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SQL_ERROR);
                    this.returnResponse();
                    return;
                }
            }

            // SUCCESS is reached when every group that was present was written without ERROR. This
            // includes a request where all six groups are null and nothing is written.
            this.setStatus(ServiceStatusConstant.W030_SETTING_CONDITION.SUCCESS);
            this.returnResponse();
        }
    }
}
