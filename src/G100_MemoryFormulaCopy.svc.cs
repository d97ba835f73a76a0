/*
 * Serves stored-formula copying with two reads. The first is a copy list filtered by request type,
 * an excluded room-key table and a type-by flag. The second is stored reference data for a given
 * room-key table. Each method runs one procedure, reads all of its rows into a list, and sets
 * normal end only when the return value is SUCCESS. Each returns the reply from inside its using
 * block. Exceptions are rethrown unchanged, so no status is set on that path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;

namespace K_FN_SERVER
{
    /// <summary>
	/// G100-仕上リスト画面
	/// </summary>
	public partial class G100_MemoryFormulaCopy : KFnServiceBase, IG100_MemoryFormulaCopy
    {
        /// <summary>目的：記憶式仕上、記憶式参照、コピー一覧取得</summary>
        /// <param name="copyList">コピー一覧にしたい条件</param>
        /// <returns>物件コピー一覧</returns>
        /// <remarks>
        /// 作成：2013/11/05
        /// 改定：2014/01/04
        /// </remarks>
        public IEnumerable<UdtMemoryCopyInf> GetMemoryFormulaCopyList(WsQueryMemoryFormulaCopyList copyList)
        {
            //-------------------------------------------------------------
            // プロシージャ実行
            //-------------------------------------------------------------
            IList<UdtMemoryCopyInf> data = new List<UdtMemoryCopyInf>();

            // The catch only rethrows, so an exception leaves no status set and no reply built.
            try
            {
                // Returning inside the block means returnResponse is evaluated first and the
                // connection is disposed afterwards.
                using (var dba =
                    this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadMemoryShikiCopyList).Name,
                        copyList.DBConnection.InstanceName,
                        copyList.DBConnection.UserName,
                        copyList.DBConnection.Password,
                        copyList.BukenName))
                {
                    // 処理区分
                    dba.SetParam("SHORI_KBN", System.Data.SqlDbType.Int, copyList.RequestType);
                    // ExcludeKey is converted into a table-valued parameter.
                    dba.SetParam("UdtShiageHeyaKeyInf", System.Data.SqlDbType.Structured, copyList.ExcludeKey.List2DataTable());
                    // The type-by flag is sent as a Bit.
                    dba.SetParam("TYPE_BETSU_FLG", System.Data.SqlDbType.Bit, copyList.TypeBetsuFlag);

                    // 実行
                    data = dba.ExecProcedure<UdtMemoryCopyInf>().ToList();

                    //------------------------------------------------
                    // 実行状態判断 
                    //------------------------------------------------
                    if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Only the SUCCESS return value counts as success. Every other return value is an error.
                        this.setStatus(ServiceStatusConstant.G100_GET_MEMORY_FORMULA_COPY_LIST.NORMAL_END);
                    }
                    else
                    {
                        // Any value other than SUCCESS sets the error status, but the rows already
                        // read are still returned.
                        this.setStatus(ServiceStatusConstant.G100_GET_MEMORY_FORMULA_COPY_LIST.ERROR);
                    }

                    //------------------------------------------------
                    // プロシージャの受け取りと返却
                    //------------------------------------------------
                    return this.returnResponse<IEnumerable<UdtMemoryCopyInf>>(data);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>目的：記憶式参照データを取得する</summary>
        /// <param name="copyData">参照データを取得したい条件</param>
        /// <returns>参照データ</returns>
        /// <remarks>作成：2013/11/07</remarks>
        public IEnumerable<UdtMemoryBukenInf> GetMemoryFormulaCopyData(WsQueryMemoryFormulaCopyData copyData)
        {

            //-------------------------------------------------------------
            // プロシージャ実行
            //-------------------------------------------------------------
            IList<UdtMemoryBukenInf> data = new List<UdtMemoryBukenInf>();

            // As in the copy-list method, the catch below only rethrows.
            try
            {
                // This procedure takes a single table parameter and no processing kind.
                using (var dba =
                    this.getDataBaseAccess(
                        typeof(ProcedureConstant.ReadMemoryShikiBukenList).Name,     // 記憶式参照（部位、寸法）のデータ取得
                        copyData.DBConnection.InstanceName,
                        copyData.DBConnection.UserName,
                        copyData.DBConnection.Password,
                        copyData.BukenName))
                {

                    // Key is converted into a table-valued parameter that selects which stored
                    // data to read.
                    dba.SetParam("UdtShiageHeyaKeyInf", System.Data.SqlDbType.Structured, copyData.Key.List2DataTable());

                    // 実行
                    data = dba.ExecProcedure<UdtMemoryBukenInf>().ToList();

                    //------------------------------------------------
                    // 実行状態判断 
                    //------------------------------------------------
                    if (dba.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Only the SUCCESS return value counts as success.
                        this.setStatus(ServiceStatusConstant.G100_GET_MEMORY_FORMULA_COPY_DATA.NORMAL_END);
                    }
                    else
                    {
                        // The rows already read are still returned with this error status.
                        this.setStatus(ServiceStatusConstant.G100_GET_MEMORY_FORMULA_COPY_DATA.ERROR);
                    }

                    //------------------------------------------------
                    // プロシージャの受け取りと返却
                    //------------------------------------------------
                    return this.returnResponse<IEnumerable<UdtMemoryBukenInf>>(data);
                }
            }
            catch (Exception)
            {
                // throw; keeps the original stack trace, and the caller sees no reply from this
                // method.
                throw;
            }
        }
    }
}
