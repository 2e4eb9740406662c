/*
 * Resets sale vouchers, and for one method their receivable records, so they are picked up for
 * comparison again, by zeroing lastBalanceTime through batched SQL updates run on MERPEntities.
 * PassLaterDataProcessing targets one voucher and its receivable vouchers and slave rows, logs any
 * exception and reports success as a bool. SubmitErrorDataProcessing finds vouchers through
 * Sync_SyncRecord by chrMemo and lets exceptions reach the caller. Each method sends all its
 * statements in a single Execute call, with an anonymous object whose properties supply the @
 * parameters.
 */
using System;
using System.Linq;
using System.Text;

namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {

        /// <summary>
        /// Returns true only when the whole batch executed without throwing; Vchcode selects the
        /// sale voucher, while OldVchcode and VchType select the receivable vouchers.
        /// </summary>
        private bool PassLaterDataProcessing(string Vchcode, string OldVchcode, string VchType)
        {
            bool result = false;
            StringBuilder cmdText = new StringBuilder();
            // Only rows whose state is not 'UpgradeToERP' or is null get 'DistributionToERP' here,
            // and only when VchType matches.
            cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState='DistributionToERP'  ");
            cmdText.Append("where VchCode=@VchCode and (DistributionState <> 'UpgradeToERP' ");
            cmdText.Append("OR DistributionState  is null) and VchType = @VchType ;");
            cmdText.Append("Update T_FM_ArVch set lastBalanceTime  = 0 where SCVchCode = @OldVchcode ");
            cmdText.Append("and SCType =@VchType;");
            // Slave rows are reached through the same SCVchCode and SCType filter as the
            // receivable vouchers above.
            cmdText.Append("Update T_FM_ArSlave set lastBalanceTime  = 0 where VchCode in(Select VchCode from");
            cmdText.Append(" T_FM_ArVch where SCVchCode  = @OldVchcode and SCType  = @VchType);");
            // This runs after the first statement and matches on VchCode alone, so the voucher
            // ends with DistributionState set to an empty string whatever its earlier state or
            // type.
            cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState = '' where VchCode = @VchCode;");

            try
            {
                using (DbContext CMERP = new MERPEntities(this))
                {
                    string BuilderStr = cmdText.ToString();

                    int query = CMERP.Execute(BuilderStr, new { Vchcode, OldVchcode, VchType });
                }
                result = true;
            }
            catch (Exception ex)
            {
                // On failure the exception text is logged under
                // SysLog/SubmitErrorDataProcessingFail/ and false is returned.
                string filename = "SubmitErrorDataProcessingFail";
                WriteSysLog("SysLog/" + filename + "/", ex.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 提交数据报错
        /// lastBalanceTime:上次数据比较时间
        /// </summary>
        public void SubmitErrorDataProcessing(string BillNumberID, bool IsZENMEFENBill = false)
        {
            #region MyRegion
            StringBuilder cmdText = new StringBuilder();
            // The ZENMEFEN path uses IN because one chrMemo may map to several vouchers. The other path
            // uses "=", which raises a SQL error if the subquery returns more than one row.
            if (IsZENMEFENBill == true)
            {
                cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState='DistributionToERP'   ");
                cmdText.Append("where VchCode in(select BillNumberID from Sync_SyncRecord where chrMemo=@BillNumberID and (DistributionState <> 'UpgradeToERP' ");
                cmdText.Append("OR DistributionState  is null));");
                // This second statement clears DistributionState to NULL for every voucher linked
                // to the chrMemo, so the state set just before does not remain.
                cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState=NULL ");
                cmdText.Append("where VchCode in (select BillNumberID from Sync_SyncRecord where chrMemo=@BillNumberID)");
            }
            else
            {
                cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState='DistributionToERP'   ");
                cmdText.Append("where VchCode =(select BillNumberID from Sync_SyncRecord where chrMemo=@BillNumberID and (DistributionState <> 'UpgradeToERP' ");
                cmdText.Append("OR DistributionState  is null));");
                cmdText.Append("Update T_SD_SaleVch set lastBalanceTime=0,DistributionState=NULL ");
                cmdText.Append("where VchCode =(select BillNumberID from Sync_SyncRecord where chrMemo=@BillNumberID)");
            }
            #endregion

            using (DbContext CMERP = new MERPEntities(this))
            {
                // There is no try block here, so a SQL error, such as the one from more than one
                // row, reaches the caller.
                int query = CMERP.Execute(cmdText.ToString(), new { BillNumberID });
            }
            
        }

    }
}
