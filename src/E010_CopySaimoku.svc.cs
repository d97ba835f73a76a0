/*
 * Runs one of three copy stored procedures, chosen by the request's FuncType, against the database
 * named by the request's connection fields and BukenName. It reports the outcome both as a service
 * status and as a boolean passed through returnResponse. A server in reference mode skips the
 * database entirely and reports success. All three branches send the same eight parameters from
 * the same request fields; FuncType 1 adds three more and FuncType 2 adds one.
 */
using System.Data;
using K_FN_COMMON_LIB.DataObject.WebService;
using SYMETEC_SERVER_LIB.Constant;
using SYMETEC_SERVER_LIB.DataBase;
using K_FN_SERVER_LIB.Constant.Procedure;
using K_FN_COMMON_LIB.Constant;
using K_FN_SERVER.Base;

namespace K_FN_SERVER
{
    /// <summary>
    /// Service entry point for the copy request; it relies on getDataBaseAccess, setStatus and
    /// returnResponse from KFnServiceBase.
    /// </summary>
    public class E010_CopySaimoku : KFnServiceBase, IE010_CopySaimoku
    {
        /// <summary>
        /// 細目情報を複写
        /// </summary>
        /// <param name="saimokuCopyInf">細目複写情報</param>
        public bool WriteSaimokuCopyInf(WsSaimokuCopyInf saimokuCopyInf)
        {
            // In reference mode nothing is written, so the method answers NORMAL and true before
            // any FuncType check, even for an unknown FuncType.
            if (saimokuCopyInf.DBConnection.IsReferenceModeServer)
            {
                this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.NORMAL);

                return this.returnResponse(true);
            }
            // Stays false unless a procedure returns SUCCESS; a FuncType other than 1, 2 or 3 runs
            // nothing and falls through to a false response without setting any status here.
            bool returnValue = false;

            //建具の場合
            if (saimokuCopyInf.FuncType == 1)
            {
                //建具項目複写処理
                using (DataBaseAccess dba = this.getDataBaseAccess(
                    typeof(ProcedureConstant.WriteTateguSaimokuCopy).Name,
                    saimokuCopyInf.DBConnection.InstanceName,
                    saimokuCopyInf.DBConnection.UserName,
                    saimokuCopyInf.DBConnection.Password,
                    saimokuCopyInf.BukenName))
                {
                    // SHORI_KBN takes the request's SaimokuCopyInf value; the procedure name came
                    // from the nested type's Name passed to getDataBaseAccess above.
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, saimokuCopyInf.SaimokuCopyInf);
                    dba.SetParam("SHIAGE_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoShiageKbn);
                    dba.SetParam("SHIAGE_KBN_SAKI", SqlDbType.Int, saimokuCopyInf.CopySakiShiageKbn);
                    dba.SetParam("NAIGAI_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoNaigaiKbn);
                    // Each destination category goes out as its own Bit parameter, so any
                    // combination of the four flags can be sent in one call.
                    dba.SetParam("NAIGAI_KBN_SAKI_NAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Naibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_GAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Gaibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_ZATSU", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Zatsu);
                    dba.SetParam("NAIGAI_KBN_SAKI_NASHI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_None);
                    // These three parameters are sent only in the FuncType 1 branch; the other
                    // procedures receive no KIDO_KBN or per-floor and per-type flags.
                    dba.SetParam("KIDO_KBN", SqlDbType.Int, saimokuCopyInf.KidoKubun);
                    dba.SetParam("KAIBETSU_TAISHO_FLG", SqlDbType.Bit, saimokuCopyInf.KaiBetsu);
                    dba.SetParam("TYPE_BETSU_TAISHO_FLG", SqlDbType.Bit, saimokuCopyInf.TypeBetsu);

                    // If ExecProcedure throws, the using block still disposes dba, but the
                    // exception leaves the method with no status set here and returnResponse is
                    // never reached.
                    dba.ExecProcedure();

                    // Only an exact match with RETURN_VALUE.SUCCESS counts as success; every other
                    // return code takes the ERROR path.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        returnValue = true;
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.NORMAL);
                    }
                    else
                    {
                        // returnValue stays false here, so the response reports failure along with
                        // the ERROR status.
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.ERROR);
                    }
                }
            }
            //仕上げの場合
            else if (saimokuCopyInf.FuncType == 2)
            {
                // Same connection arguments as FuncType 1; only the procedure name differs.
                using (DataBaseAccess dba = this.getDataBaseAccess(
    typeof(ProcedureConstant.WriteShiageSaimokuCopy).Name,
    saimokuCopyInf.DBConnection.InstanceName,
    saimokuCopyInf.DBConnection.UserName,
    saimokuCopyInf.DBConnection.Password,
    saimokuCopyInf.BukenName))
                {
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, saimokuCopyInf.SaimokuCopyInf);
                    dba.SetParam("SHIAGE_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoShiageKbn);
                    dba.SetParam("SHIAGE_KBN_SAKI", SqlDbType.Int, saimokuCopyInf.CopySakiShiageKbn);
                    dba.SetParam("NAIGAI_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoNaigaiKbn);
                    dba.SetParam("NAIGAI_KBN_SAKI_NAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Naibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_GAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Gaibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_ZATSU", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Zatsu);
                    dba.SetParam("NAIGAI_KBN_SAKI_NASHI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_None);
                    // BUI_CD_KBN is unique to this branch and takes the place of FuncType 1's
                    // three extra parameters.
                    dba.SetParam("BUI_CD_KBN", SqlDbType.Int, saimokuCopyInf.BuiCodeKbn);

                    // Parameters must all be set before this call, since the procedure runs with
                    // whatever has been added to dba at this point.
                    dba.ExecProcedure();

                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        returnValue = true;
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.NORMAL);
                    }
                    else
                    {
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.ERROR);
                    }
                }
            }
            //木材の場合
            else if (saimokuCopyInf.FuncType == 3)
            {
                // FuncType 3 opens its own connection under the WriteMokuzaiSaimokuCopy type's
                // name.
                using (DataBaseAccess dba = this.getDataBaseAccess(
    typeof(ProcedureConstant.WriteMokuzaiSaimokuCopy).Name,
    saimokuCopyInf.DBConnection.InstanceName,
    saimokuCopyInf.DBConnection.UserName,
    saimokuCopyInf.DBConnection.Password,
    saimokuCopyInf.BukenName))
                {
                    // This branch sends only the eight parameters common to every branch, with no
                    // extras.
                    dba.SetParam("SHORI_KBN", SqlDbType.Int, saimokuCopyInf.SaimokuCopyInf);
                    dba.SetParam("SHIAGE_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoShiageKbn);
                    dba.SetParam("SHIAGE_KBN_SAKI", SqlDbType.Int, saimokuCopyInf.CopySakiShiageKbn);
                    dba.SetParam("NAIGAI_KBN_MOTO", SqlDbType.Int, saimokuCopyInf.CopyMotoNaigaiKbn);
                    dba.SetParam("NAIGAI_KBN_SAKI_NAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Naibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_GAI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Gaibu);
                    dba.SetParam("NAIGAI_KBN_SAKI_ZATSU", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_Zatsu);
                    dba.SetParam("NAIGAI_KBN_SAKI_NASHI", SqlDbType.Bit, saimokuCopyInf.CopySakiNaigaiKbn_None);

                    // At most one procedure runs per request, because the FuncType checks are an
                    // else-if chain.
                    dba.ExecProcedure();

                    // The success check matches the other branches, so all three map return codes
                    // to status the same way.
                    if (dba.ReturnValue == SqlServerConstant.RETURN_VALUE.SUCCESS)
                    {
                        returnValue = true;
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.NORMAL);
                    }
                    else
                    {
                        // A failure in any branch sets the same ERROR constant, so the status
                        // alone does not say which FuncType failed.
                        this.setStatus(ServiceStatusConstant.E010_SAIMOKU_COPY.ERROR);
                    }
                }
            }

            //返却用ClassをServer共通処理メソッドにてWCF返却データに型変換
            return returnResponse(returnValue);
        }
    }
}
