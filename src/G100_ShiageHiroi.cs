/*
 * Reads the rooms named by DstKey and their take-off rows from one project's database. It runs two
 * stored procedures in turn and opens a fresh DataBaseAccess for each one. The procedure names
 * come from ProcedureConstant type names, and the same key table feeds both procedures.
 */
using System.Data;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;

namespace K_FN_SERVER
{
    /// <summary>
    /// 各室拾い: the per-room take-off data; only the member that M010_BuibetsuShukei calls.
    /// </summary>
    public class G100_ShiageHiroi : KFnServiceBase
    {
        /// <summary>The rooms of DstKey with their take-off rows.</summary>
        public WsQueryShiageHiroiInfoResult GetShiageHiroiDataT(WsQueryShiageHiroiInfo request)
        {
            var result = new WsQueryShiageHiroiInfoResult();
            // The procedure is named by the ReadShiageHeyaShuKeyList type. BukenName selects
            // DB_PREFIX plus that name, or DB_KIHON when it is null, and a failure is rethrown as
            // InvalidOperationException prefixed with the procedure name. DBConnection must be
            // non-null, because its members are read here.
            using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageHeyaShuKeyList).Name, request.DBConnection.InstanceName,
                                                               request.DBConnection.UserName, request.DBConnection.Password, request.BukenName))
            {
                // DstKey goes in as the structured parameter UdtShiageHeyaKeyInf, so its columns
                // must match what the procedure expects.
                dba.SetParam("UdtShiageHeyaKeyInf", SqlDbType.Structured, request.DstKey.List2DataTable());
                result.HeyaList = dba.ExecProcedure<UdtShiageHeyaInf>();
            }
            // The second access is opened only after the first using block has disposed its own.
            using (DataBaseAccess dba = this.getDataBaseAccess(typeof(ProcedureConstant.ReadShiageHiroiKeyList).Name, request.DBConnection.InstanceName,
                                                               request.DBConnection.UserName, request.DBConnection.Password, request.BukenName))
            {
                // The key table is rebuilt for this access, because parameters belong to each
                // DataBaseAccess.
                dba.SetParam("UdtShiageHeyaKeyInf", SqlDbType.Structured, request.DstKey.List2DataTable());
                result.HiroiList = dba.ExecProcedure<UdtShiageHiroiInf>();
            }
            // Returned directly without returnResponse, so no ServiceStatus header is written on
            // this path.
            return result;
        }
    }
}
