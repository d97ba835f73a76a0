/// <summary>
/// W360_一括削除メンテサービス
/// </summary>
using System.Data;
using System.ServiceModel.Activation;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_COMMON_LIB.Utility;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_COMMON_LIB.Constant;
using K_FN_COMMON_LIB.DataObject.UserDataType;
using K_FN_COMMON_LIB.DataObject.WebService;
using K_FN_SERVER.Base;
using K_FN_SERVER_LIB.Constant.Procedure;
using static K_FN_COMMON_LIB.Constant.ServiceStatusConstant;


namespace K_FN_SERVER
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class W360_IkatsuDeleteTateguMawari : KFnServiceBase, IW360_IkatsuDeleteTateguMawari
    {

        #region [パブリック関数]

        /// <summary>
        /// 一括削除を行う
        /// </summary>
        /// <param name="wsTateguMawariBatchDelete"></param>
        public void WriteTateguMawariIkatsu(WsTateguMawariBatchDelete wsTateguMawariBatchDelete)
        {
            // Reference-mode connections run no batch delete and are reported as SUCCESS.
            if (wsTateguMawariBatchDelete.DBConnection.IsReferenceModeServer == true)
            {
                setStatus(W360_WRITE_TATEGU_MAWARI_IKATSU.SUCCESS);
                returnResponse();
                return;
            }


            // The try turns any failure in connecting or executing into a FAILURE status rather
            // than an exception.
            try
            {
                // DB接続
                using (DataBaseAccess db = this.getDataBaseAccess(typeof(ProcedureConstant.WriteTateguMawariIkatsu).Name
                                                                    , wsTateguMawariBatchDelete.DBConnection.InstanceName
                                                                    , wsTateguMawariBatchDelete.DBConnection.UserName
                                                                    , wsTateguMawariBatchDelete.DBConnection.Password
                                                                    , wsTateguMawariBatchDelete.BukenName))
                {
                    // ストアド用パラメム設定
                    db.SetParam("TAEGU_MAWARI_DELETE_FLG", SqlDbType.Bit, wsTateguMawariBatchDelete.TateguMawariFlg);
                    // The two bit flags choose which groups the procedure deletes; the parameter
                    // names are sent exactly as written, so they must match the procedure's
                    // declared parameters.
                    db.SetParam("TYPETATEGU_MAWARI_DELETE_FLG", SqlDbType.Bit, wsTateguMawariBatchDelete.TypeTateguMawariFlag);

                    //ストアド実行
                    db.ExecProcedure();

                    //戻り値がある場合
                    if (db.ReturnValue == SYMETEC_SERVER_LIB.Constant.SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        // Only the SUCCESS return value counts as success here, unlike the options
                        // write, which fails only on ERROR.
                        this.setStatus(W360_WRITE_TATEGU_MAWARI_IKATSU.SUCCESS);
                    }
                    //それ以外
                    else
                    {
                        // Any return value other than SUCCESS ends up here, ERROR included.
                        this.setStatus(W360_WRITE_TATEGU_MAWARI_IKATSU.FAILURE);
                    }
                }

            }
            catch
            {
                // Exceptions are not rethrown; the client learns of the failure only through this
                // status.
                setStatus(W360_WRITE_TATEGU_MAWARI_IKATSU.FAILURE);
            }
            // Both the success and failure paths reach this single response call after the using
            // block has closed the connection.
            returnResponse();
        }
        #endregion
        /// <summary>
        /// WCF's default instancing needs a public parameterless constructor to create the service.
        /// </summary>
        public W360_IkatsuDeleteTateguMawari()
        {
        }
    }

}
