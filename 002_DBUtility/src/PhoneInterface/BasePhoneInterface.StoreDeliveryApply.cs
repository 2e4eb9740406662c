/*
 * SetARAPTotal derives three totals from a PrintARAP record according to its document type. It
 * either returns them as a CloudPrintARAP object or runs a non-query SQL statement against the
 * FMCID's database and reports whether any row changed. The three GetStoreDeliveryApplyOfBill
 * methods call the same stored procedure with different queryType values and parameter sets. Each
 * one opens a DbContext for the model's FMCID, returns the query's DataTable and disposes the
 * context in finally.
 */
using System;
using System.Data;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// The return type is object because the result is either a CloudPrintARAP or a boxed bool,
        /// so callers must check which one they received.
        /// </summary>
        public object SetARAPTotal(PrintARAP pr)
        {
            // All three values stay 0 when theType matches none of the cases below.
            decimal retSum = 0, ys = 0, ss = 0;
            string fbName = pr.theType;
            switch (fbName)
            {
                case WebApiConfigConst.PN_ARBill:
                case WebApiConfigConst.PN_ARMatchBill:
                case WebApiConfigConst.PN_AROtherBill:
                case WebApiConfigConst.PN_ARAdjustBill:
                    // Example with SKAmt 100, THAmt 10, HXAmt 30 and PreAmt 20: 100 + 10 - 30 - 20
                    // = 60.
                    retSum = Convert.ToDecimal(pr.SKAmt) + Convert.ToDecimal(pr.THAmt) - Convert.ToDecimal(pr.HXAmt) - Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.SKAmt);
                    ys = Convert.ToDecimal(pr.YSAmt);
                    break;
                case WebApiConfigConst.PN_ARVoucher:
                    // Vouchers reverse the signs of THAmt, HXAmt and PreAmt, so the same inputs
                    // give 100 - 10 + 30 + 20 = 140.
                    retSum = Convert.ToDecimal(pr.SKAmt) - Convert.ToDecimal(pr.THAmt) + Convert.ToDecimal(pr.HXAmt) + Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.SKAmt);
                    ys = Convert.ToDecimal(pr.YSAmt);
                    break;
                case WebApiConfigConst.PN_APBill:
                case WebApiConfigConst.PN_APMatchBill:
                    // Payable types use FKAmt and YFAmt where the receivable types use SKAmt and
                    // YSAmt, but the sign pattern is the same.
                    retSum = Convert.ToDecimal(pr.FKAmt) + Convert.ToDecimal(pr.THAmt) - Convert.ToDecimal(pr.HXAmt) - Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.FKAmt);
                    ys = Convert.ToDecimal(pr.YFAmt);
                    break;
                case WebApiConfigConst.PN_APVoucher:
                    retSum = Convert.ToDecimal(pr.FKAmt) - Convert.ToDecimal(pr.THAmt) + Convert.ToDecimal(pr.HXAmt) + Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.FKAmt);
                    ys = Convert.ToDecimal(pr.YFAmt);
                    break;
                case WebApiConfigConst.PN_ARPrecharge:
                    // Precharge and prepayment leave HXAmt out, so 100, 10 and 20 give 100 - 10 -
                    // 20 = 70.
                    retSum = Convert.ToDecimal(pr.SKAmt) - Convert.ToDecimal(pr.THAmt) - Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.SKAmt);
                    ys = Convert.ToDecimal(pr.YSAmt);
                    break;
                case WebApiConfigConst.PN_APPrepayment:
                    retSum = Convert.ToDecimal(pr.FKAmt) - Convert.ToDecimal(pr.THAmt) - Convert.ToDecimal(pr.PreAmt);
                    ss = Convert.ToDecimal(pr.FKAmt);
                    ys = Convert.ToDecimal(pr.YFAmt);
                    break;
            }

            // theType is checked against a constant from BasicDicTypeConst, not the
            // WebApiConfigConst values in the switch. If that value matches no case above, the
            // returned object carries zeros.
            if (pr.theType == BasicDicTypeConst.ARAPBill)
            {
                CloudPrintARAP gg = new CloudPrintARAP();
                // decimal.ToString() formats with the current culture, so the decimal separator
                // depends on the thread's culture.
                gg.YSAmt = ys.ToString();
                gg.SSAmt = ss.ToString();
                gg.SumAmt = retSum.ToString();
                return gg;
            }

            // The slot order defines the statement: constant fragments alternate with the three
            // totals and the bill id, and moving a slot changes the SQL.
            string[] paras = new string[9];
            paras[0] = WebApiConfigConst.ReturnResult;
            paras[1] = ys.ToString();
            paras[2] = WebApiConfigConst.ReturnResult1;
            paras[3] = ss.ToString();
            paras[4] = WebApiConfigConst.ReturnResult2;
            paras[5] = retSum.ToString();
            paras[6] = WebApiConfigConst.FMCID;
            // Doubling single quotes lets BillID sit inside a quoted SQL literal. A null BillID
            // stays null, which string.Concat treats as empty text.
            paras[7] = pr.BillID == null ? null : pr.BillID.Replace("'", "''");
            paras[8] = WebApiConfigConst.ReturnResult3;
            string sql = string.Concat(paras);
            // The result is true only when the statement affects at least one row.
            return DataAccessObject.ExecuteNonQuery(DBInstanceHelper.Current.GetDB(pr.FMCID), sql) > 0;
        }

        public DataTable GetStoreDeliveryApplyOfBillList(GetStoreDeliveryApplyOfBillListModel model)
        {
            string json = string.Empty;
            DataTable dt = new DataTable();
            // This overwrites the caller's model: exactly VersionFlag becomes V1, and any other
            // value, null included, becomes V2.
            model.versionNo = model.versionNo != WebApiConfigConst.VersionFlag ? WebApiConfigConst.V2 : WebApiConfigConst.V1;
            // The anonymous object's properties are handed to DataAccessObject.Query as the
            // procedure parameters, with queryType fixed to the list mode.
            var paras = new
            {
                model.createOrgId,
                queryType = WebApiConfigConst.QueryTypeList,
                model.newBillType,
                model.lot,
                model.materialCode,
                model.prdSeriesId,
                model.gender,
                model.suppColor,
                model.suppSize,
                model.unitId,
                model.useOrgId,
                model.custId,
                model.whId,
                model.versionNo,
                model.posId,
                model.machineId
            };
            // The context is obtained before try so that finally can dispose it. If GetDBInstance
            // itself throws, there is nothing to dispose.
            DbContext instance = DBInstanceHelper.Instance.GetDBInstance(model.FMCID);
            try
            {
                var activeDB = instance;
                var commandText = WebApiConfigConst.SP_GetStoreDeliveryApplyOfBillList;
                var parameters = paras;
                // A null timeout is passed through, so no explicit command timeout is set.
                int? commandTimeout = null;
                CommandType commandType = CommandType.StoredProcedure;
                dt = DataAccessObject.Query(activeDB, commandText, parameters, null, commandTimeout, commandType);
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace, and the finally block still
                // disposes the context.
                throw;
            }
            finally
            {
                if (null != instance)
                    instance.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// This calls the same procedure as the list query, switched to head mode by queryType and
        /// filtered by createOrgId and deliveryOrgId.
        /// </summary>
        public DataTable GetStoreDeliveryApplyOfBillHead(GetStoreDeliveryApplyOfBillHeadModel model)
        {
            string json = string.Empty;
            DataTable dt = new DataTable();
            var paras = new
            {
                model.createOrgId,
                queryType = WebApiConfigConst.QueryTypeHead,
                model.deliveryOrgId
            };
            DbContext instance = DBInstanceHelper.Instance.GetDBInstance(model.FMCID);
            try
            {
                var activeDB = instance;
                var commandText = WebApiConfigConst.SP_GetStoreDeliveryApplyOfBillList;
                var parameters = paras;
                int? commandTimeout = null;
                CommandType commandType = CommandType.StoredProcedure;
                dt = DataAccessObject.Query(activeDB, commandText, parameters, null, commandTimeout, commandType);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (null != instance)
                {
                    instance.Dispose();
                }
            }
            return dt;
        }

        /// <summary>
        /// This calls the same procedure again in body mode, keyed by createOrgId and
        /// tblSTK_StorageApplyEntry_SubHead.
        /// </summary>
        public DataTable GetStoreDeliveryApplyOfBillBody(GetStoreDeliveryApplyOfBillBodyModel model)
        {
            string json = string.Empty;
            DataTable dt = new DataTable();
            var paras = new
            {
                model.createOrgId,
                queryType = WebApiConfigConst.QueryTypeBody,
                model.tblSTK_StorageApplyEntry_SubHead
            };
            DbContext instance = DBInstanceHelper.Instance.GetDBInstance(model.FMCID);
            try
            {
                var activeDB = instance;
                var commandText = WebApiConfigConst.SP_GetStoreDeliveryApplyOfBillList;
                var parameters = paras;
                int? commandTimeout = null;
                CommandType commandType = CommandType.StoredProcedure;
                dt = DataAccessObject.Query(activeDB, commandText, parameters, null, commandTimeout, commandType);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (null != instance)
                {
                    instance.Dispose();
                }
            }
            // The table comes straight from DataAccessObject.Query, because an exception is
            // rethrown rather than yielding the initial empty table.
            return dt;
        }
    }
}
