/*
 * Data-access methods of the abstract BasePhoneInterface for store delivery bills: a bill list,
 * header and body queries, a check submission, a bill return, a bill code update and deletion of
 * check records. Each method opens its own database context from DbContextManager, using the
 * default connection and the caller's DBName, and disposes it with using before returning. The
 * three query methods pass an anonymous parameter object to a stored procedure and return a
 * DataTable. The write methods report success as a bool taken from affected-row counts or a
 * procedure's return value. The methods share no state; only SaveDeliveryBillCheck chains calls,
 * running the header update before the per-line detail calls.
 */
using Dapper;
using static Model.JsonClass;
using Singletons;
using System;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 基础的APP访问接口
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取中转仓单各单据号
        /// </summary>
        /// <returns></returns>
        public DataTable GetStoreDeliveryOfBillList(GetStoreDeliveryOfBillList model)
        {
            ElnoRix_12_8 HHIOrTop = new ElnoRix_12_8();
            string sql = string.Empty;
            DataTable dtDetail = new DataTable();
            // A null or empty BillState ends the call before any database work, returning a
            // DataTable with no columns or rows.
            if (string.IsNullOrEmpty(model.BillState))
                return dtDetail;
            // QueryType is rewritten in place on the caller's model. An exact match with one
            // resource string maps to one value, and anything else, null included, maps to the
            // other, so the procedure only ever receives one of those two values.
            model.QueryType = model.QueryType == StringResources.GetString(44250) ? StringResources.GetString(1509419) : StringResources.GetString(1509412);

            // BUSINESSKIND is fixed here rather than taken from the model; the remaining
            // properties copy model fields one to one and are sent as the stored procedure's
            // parameters.
            var pam = new { BillType = model.BillType, BUSINESSKIND = "STORECOPILEMGR", BILLTYPEID = model.BillTypeID, ICStoreBillTypeID = model.ICStoreBillTypeID, DeliveryType = model.DeliveryType, BILLSTATE = model.BillState, Period = model.Period, TaskID = model.TaskID, BillID = model.BillID, VehicleCode = model.VehicleCode, AdministrationCode = model.AdministrationCode, CompeletDateBegin = model.CompeletDateBegin, CompeletDateEnd = model.CompeletDateEnd, WarehouseCktNo = model.WarehouseCktNo, Salesmen = model.Salesmen,Buyer= model.Buyer, Customer = model.Customer, QueryType = model.QueryType };
            using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), model.DBName))
            {
                try
                {
                    // FindEntityList replaces the empty table created above, so on success the
                    // caller gets whatever the procedure returns.
                    dtDetail = context.FindEntityList(HHIOrTop_12.ICC_SP_BaggingTaskBillHeaderList, pam, null, null, CommandType.StoredProcedure);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return dtDetail;
        }

        /// <summary>
        /// 获取中转仓发货单主表列表信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetStoreDeliveryOfBillHead(GetStoreDeliveryOfBillHead model)
        {
            string sql = string.Empty;
            DataTable dtDetail = new DataTable();
            string BusinessKind = string.Empty;

            // These parameter names carry a u prefix and differ from those of the list query.
            // BusinessKind comes from a resource string, and that string is the only value that
            // differs from the body query below.
            var pam = new { uBillType = model.BillType, BusinessKind = StringResources.GetString(7372242), uBillNumberID = model.BillID, uBillID = model.BillTypeID, YearPeriod = model.Period };

            using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), model.DBName))
            {
                try
                {
                    dtDetail = context.FindEntityList(HHIOrTop_12.ICC_SP_BaggingTaskBillHeaderList, pam, null, null, CommandType.StoredProcedure);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return dtDetail;
        }

        /// <summary>
        /// 获取中转仓发货单表体列表信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetStoreDeliveryOfBillBody(GetStoreDeliveryOfBillBody model)
        {
            string sql = string.Empty;
            DataTable dtDetail = new DataTable();

            // Same call shape as the header query, only with a different BusinessKind resource
            // string, so the procedure has to tell header from body by that value.
            var pam = new { uBillType = model.BillType, BusinessKind = StringResources.GetString(7372251), uBillNumberID = model.BillID, uBillID = model.BillTypeID, YearPeriod = model.Period };

            using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), model.DBName))
            {
                try
                {
                    dtDetail = context.FindEntityList(HHIOrTop_12.ICC_SP_BaggingTaskBillHeaderList, pam, null, null, CommandType.StoredProcedure);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return dtDetail;
        }

        /// <summary>
        /// 保存发货单审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SaveDeliveryBillCheck(SubmitStoreDeliveryBillCheck model)
        {
            bool Flag = false;

            // The header update takes its values from BillMaster, except BillType, which comes
            // from the model itself; DBRecordStamp is passed along with them.
            var pam = new
            {
                BillID = model.BillMaster.BillID, BillType = model.BillType, Period = model.BillMaster.Period,
                BarCodeSN = model.BillMaster.BarCodeSN, ConsignProcessStatus = model.BillMaster.ConsignProcessStatus,
                StubId = model.BillMaster.StubId, DBRecordStamp = model.BillMaster.DBRecordStamp, UseCouponStatus = model.BillMaster.UseCouponStatus
                ,Checker = model.BillMaster.Checker
            };
            string proce = string.Format(HHIOrTop_12.USP_SubmitStoreDeliveryBillCheck);
            using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), model.DBName))
            {
                // Flag starts from whether the header execute affected at least one row; the
                // detail loop can only keep it or clear it.
                Flag = context.Execute(proce, pam, null, null, null) > 0;
            }
            // With an empty BillDetail the result is the header result alone.
            if (model.BillDetail.Count > 0)
            {
                for (int n = 0; n < model.BillDetail.Count; n++)
                {
                    var detailPam = new
                    {
                        BillID = model.BillMaster.BillID, GoodsCode = model.BillDetail[n].GoodsCode, Quantity = model.BillDetail[n].Quantity,
                        BarCode = model.BillDetail[n].BarCode, BatchNo = model.BillDetail[n].BatchNo, UnitName = model.BillDetail[n].UnitName,
                        PositionCode = model.BillDetail[n].PositionCode, ProduceDate = model.BillDetail[n].ProduceDate
                    };
                    // Each detail line runs its own execute through a fresh context, keyed by the
                    // header's BillID.
                    string detailProce = string.Format(StringResources.GetString(7375819));
                    using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), model.DBName))
                    {
                        // The non-short-circuit &= still runs every remaining line after a
                        // failure. Example: the header affects 1 row and three lines affect 1, 0
                        // and 1 rows; all three run, and the method returns false.
                        Flag &= context.Execute(detailProce, detailPam, null, null, null) > 0;
                    }
                }
            }
            return Flag;
        }

        /// <summary>
        /// 中转仓发货单退回
        /// </summary>
        /// <param name="model"></param>
        /// <param name="MsgType"></param>
        /// <param name="Detail"></param>
        /// <returns></returns>
        public bool StoreDeliveryBillBack(SubmitStoreDeliveryBillCheck model, ref string MsgType, ref string Detail)
        {
            string Message = string.Empty;
            int Result = -1;

            var dpam = new SqlDbParameters();
            // Only the bill ID is sent as input; the output parameter Result is declared as a
            // string with an empty initial value.
            dpam.Add("@uBillID", model.BillMaster.BillID);
            dpam.Add("Result", string.Empty, DbType.String, ParameterDirection.Output);
            using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(),model.DBName))
            {
                // The procedure's return value, not the output parameter, decides success: any
                // value above zero counts as done, and zero or a negative value counts as failure.
                Result = context.ExecuteProcedure(HHIOrTop_12.StoreDeliveryBillBack, dpam, null, null);
                Message = dpam.Get<string>("Result");
                if (Result > 0)
                {
                    // MsgType and Detail receive the same value on each branch.
                    MsgType = HHITop.Info_;
                    Detail = HHITop.Info_;
                    return true;
                }
                else
                {
                    MsgType = HHITop.Error_;
                    Detail = HHITop.Error_;
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新手输码单据唯一编码
        /// </summary>
        /// <param name="BillCode"></param>
        /// <param name="BillNumBerID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public bool UpdateBillCode(string BillCode,string BillNumBerID, string DBName)
        {
            string sql = string.Empty;
            bool flag = false;
            try
            {
                using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), DBName))
                {
                    // A text query runs first, and its single string result is compared with
                    // HHITop.Are_YES_. On any other answer, null included, no update runs and
                    // false is returned.
                    sql = string.Format(MgrTypeEnum.wms_);
                    var isIt = DapperExtensions.ExecuteSingle<string>(context, string.Empty, sql, null, null, null, CommandType.Text);
                    if (isIt == HHITop.Are_YES_)
                    {
                        // Both values are formatted straight into the SQL text. A null becomes
                        // empty, and each single quote is doubled, so A'1 becomes A''1, which
                        // keeps the value inside a quoted literal if the template quotes it.
                        sql = string.Format(HHIOrTop_12.USP_UpdateBillCode, (BillCode ?? string.Empty).Replace("'", "''"), (BillNumBerID ?? string.Empty).Replace("'", "''"));
                        int Num = context.Execute(sql, null, null, null, null);
                        // Success means at least one row changed.
                        if (Num > 0)
                        {
                            flag = true;
                        }
                    }
                }
                return flag;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除发货单的验货单据记录
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="BillID"></param>
        /// <param name="BillTypeID"></param>
        /// <returns></returns>
        public bool DeleteDeliveryCheckBill(string DBName,string BillID,string BillTypeID)
        {
            bool flag = false;
            string sql = string.Empty;
            object pram;
            try
            {
                // The parameter object carries BillID alone.
                pram = new { BillID = BillID };
                using (var context = DbContextManager.GetDbContext(DbConnectionStringCollection.GetDefaultDb(), DBName))
                {
                    sql = string.Format(HHIOrTop_12.USP_DeleteDeliveryCheckBill);
                    int Num = context.Execute(sql, pram, null, null, null);
                    if (Num > 0)
                    {
                        flag = true;
                    }
                }
                return flag;
            }
            catch (Exception)
            {
                // Any exception, from opening the context or from the execute, is caught here and
                // the flag is returned as it stands. Callers therefore get false instead of an
                // exception when the delete fails.
                return flag;
            }
        }
    }
}
