/*
 * Renumbers the display order of fitting bodies by running one write procedure with a sort
 * condition kind and a type-by kind. The method returns nothing, so its outcome reaches the caller
 * only through the service status. In server reference mode the write is skipped and a normal end
 * is still reported. Every path sets a status and then calls returnResponse.
 */
using System.Diagnostics.CodeAnalysis;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_SERVER.Base;

namespace K_FN_SERVER
{
    public partial class F010_TateguSort : KFnServiceBase, IF010_TateguSort
	{
        /// <summary>目的：建具参照ソート表示順採番</summary>
        /// <param name="wsTateguSortCondition">建具ソートデータ</param>
        /// <returns>なし</returns>
        public void ExecuteSortingTateguList(WsTateguSortCondition wsTateguSortCondition)
        {
            // 参照モードがサーバーモードなら
            if (wsTateguSortCondition.DBConnection.IsReferenceModeServer)
            {
                // In server reference mode no write is made, yet the status is normal end, so the
                // reply looks the same as a completed sort.
                this.setStatus(ServiceStatusConstant.EXECUTE_SORTING_TATEGU_LIST.NORMAL_END);
                this.returnResponse();
                // This return is needed so the write procedure below does not run in server
                // reference mode.
                return;
            }

            //-------------------------------------------------------------------
            // プロシージャ準備
            // 建具表示順データ格納
            //-------------------------------------------------------------------
            using (var dba = this.getDataBaseAccess(typeof(ProcedureConstant.WriteTateguHontaiHyojiJun).Name,
                wsTateguSortCondition.DBConnection.InstanceName, wsTateguSortCondition.DBConnection.UserName, wsTateguSortCondition.DBConnection.Password, wsTateguSortCondition.BukenName))
            {
                // パラメータ設定
                dba.SetParam("SortJokenKbn", System.Data.SqlDbType.Int, wsTateguSortCondition.SortJokenKbn);
                // Both kinds are passed unchanged as ints, and no key table is sent to this
                // procedure.
                dba.SetParam("TypeBetsuKbn", System.Data.SqlDbType.Int, wsTateguSortCondition.TypeBetsuKbn);

                //------------------------------------------------
                // プロシージャ実行
                //------------------------------------------------
                dba.ExecProcedure();
                //------------------------------------------------
                // 実行状態判断 
                //------------------------------------------------
                if (dba.ReturnValue != SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                {
                    // Any return value other than SUCCESS sets the error status.
                    this.setStatus(ServiceStatusConstant.EXECUTE_SORTING_TATEGU_LIST.ERROR);
                }
                else
                {
                    this.setStatus(ServiceStatusConstant.EXECUTE_SORTING_TATEGU_LIST.NORMAL_END);
                }
            }
            // This is called after the using block, so the connection is disposed before the reply
            // is built.
            this.returnResponse();
        }
	}
}
