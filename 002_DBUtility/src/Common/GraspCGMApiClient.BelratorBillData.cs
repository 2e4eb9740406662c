/*
 * Loads one bill by its BillNumberID from clBillVouch, with its hisnfgpl rows as Detail and its
 * his_ex_gss rows as BillPay, and returns a Tuple whose bool tells the caller whether to go on
 * with the bill. GetBelratorBillData first counts the id in garbagescrapsold. Any hit passes the
 * id to DeletBelratorZenmefenBillData and returns false with an empty input, skipping all loading.
 * GetBelratorZenmefenBillData loads the same three sets with no such check. Each method opens its
 * own DbContext per call and disposes it in a finally block, so the context is released on every
 * return path and when a query throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;  // 添加JSON支持
using DBUtility.Common;
using static Model.JsonClass;
using DBUtility;
using Model;
using System.Data;
using CMAPIHelper;
using System.Security.Policy;
namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {
        /// <summary>
        /// Returns (false, empty input) when the id appears in garbagescrapsold, otherwise (true,
        /// result of the bill query). Example: a count of 2 calls DeletBelratorZenmefenBillData and
        /// returns false before any bill query runs. A count of 0 with a matching clBillVouch row
        /// returns true with Detail and BillPay filled from the two child queries.
        /// </summary>
        private Tuple<bool, BelratorBillInput> GetBelratorBillData(string BillNumberID)
        {
            BelratorBillInput billData = new BelratorBillInput();
            // One parameter set holding @BillNumberID is passed to all four queries, so each of
            // them filters on the same id.
            var p = new SqlDbParameters();
            p.Add("@BillNumberID", BillNumberID);

            // Dapper maps each selected column onto the BelratorBillInput property of the same
            // name. A column with no matching property is dropped, so adding a column here has no
            // effect unless the model has that property.
            string sql = @"SELECT [BillNumberID]
                                  ,[BillNo]
                                  ,[BillType]
                                  ,[OperateType]
                                  ,[FatherBillNo]
                                  ,[NoDepart]
                                  ,[SaveTime]
                                  ,[PreparedBy]
                                  ,[Verifier]
                                  ,[Responsibility]
                                  ,[Responsible]
                                  ,[Remark]
                                  ,[IfSpeedy]
                                  ,[Name]
                                  ,[MinusBillNo]
                                  ,[TwoWayTime]
                                  ,[WorkSheetState]
                                  ,[MainHandSide]
                                  ,[ReWearYears]
                                  ,[OldPairGlass]
                                  ,[FeeType]
                                  ,[IfWorkDone]
                                  ,[DoctorNo]
                                  ,[RecordTime]
                                  ,[MedicalFeeType]
                                  ,[Adverter]
                                  ,[Farsightedness]
                                  ,[BalanceTime]
                                  ,[BalanceVerifier]
                                  ,[BalanceState]
                                  ,[Susceptible]
                                  ,[CheckTime]
                                  ,[ReserveProBillNo]
                                  ,[ReceiveTime]
                                  ,[ReceiveCounter]
                                  ,[ReceiveProcessState]
                                  ,[ReceiveManager]
                                  ,[ReceiveReview]
                                  ,[HasUseLittle]
                                  ,[IsLoadWorkSheet]
                                  ,[IfChangedOrder]
                                  ,[IfOnlyNewGlass]
                                  ,[IfFromT]
                                  ,[prescriptionTime]
                                  ,[FirstCheckName]
                                  ,[IfDud]
                                  ,[Mendian]
                                  ,[FirstCheckTime]
                                  ,[TransferMakeBillNumberID]
                                  ,[TransferMakeStoreID]
                                  ,[TransferMakeTime]
                                  ,[TransferBillNumberID]
                                  ,[TransferTime]
                                  ,[Endpoint]
                                  ,[BillPhotoURL]
                                  ,[BillPhotoState]
                                  ,[Refer]
                                  ,[PreparedByTime]
                                  ,[FeeTypeTransfer]
                                  ,[AddUser]
                                  ,[AddDate]
                                  ,[SCWorker]
                                  ,[SCTag]
                                  ,[SCName]
                                  ,[EditUser]
                                  ,[EditDate]
                                  ,[PrepayMentNO]
                                  ,[moneyPackage]
                                  ,[NoPaybillno]
                                  ,[handPaybillno]
                                  ,[IfChd]
                                  ,[MZTotalPrice]
                                  ,[IfChangeSalePrice]
                             FROM [dbo].[clBillVouch]
                             where BillNumberID=@BillNumberID  ";

            //1、验光表
            string sqlLens = $@"
                            SELECT [gpl005],[GTINNumber]   FROM [dbo].[hisnfgpl]
                            where gpl001 =@BillNumberID
                                ";

            //退货
            string sqlTHBill = $@" SELECT COUNT(1)
                                    FROM [dbo].[garbagescrapsold]
                                    where [BillNumberID] = @BillNumberID";


            //退货
            string sqlTHEX = $@"SELECT [GTINNumber] FROM [dbo].[his_ex_gss]
                                       where [BillNumberID] = @BillNumberID";
            // Created before the try block, so if CreateDbContext itself throws there is nothing
            // for the finally block to dispose. Each query below casts the context to
            // IDbConnection to run the Dapper calls on it.
            DbContext db = DbBase.CreateDbContext(null, this);
            try
            {
                // COUNT(1) always yields exactly one row, so the scalar is 0 rather than null when
                // garbagescrapsold has no row for this id.
                int i = DapperExtensions.ExecuteScalar<int>((IDbConnection)db, sqlTHBill, p);
                // Any matching row triggers removal; a count of 0, when no row matches, goes on
                // to load the bill.
                if (i > 0)
                {
                    // The second argument is false and the call's result is discarded. The method
                    // returns right after it, so the bill, lens and payment queries never run for
                    // such an id.
                    DeletBelratorZenmefenBillData(BillNumberID, false);
                    // A fresh empty input is returned here, not billData, so the caller gets a
                    // non-null object alongside false.
                    return Tuple.Create(false, new BelratorBillInput());
                }


                // QueryFirstOrDefault keeps only the first row if several clBillVouch rows share
                // the id, and yields null when none match.
                billData = DapperExtensions.QueryFirstOrDefault<BelratorBillInput>((IDbConnection)db, sql, p);
                // The child queries run only for a found bill. When no row matched, Detail and
                // BillPay are never assigned.
                if (billData != null)
                {
                    //2、镜片
                    billData.Detail = DapperExtensions.Query<BillList>((IDbConnection)db, sqlLens, p).ToList();
                    //3、支付
                    billData.BillPay = DapperExtensions.Query<BillPayList>((IDbConnection)db, sqlTHEX, p).ToList();
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
            return Tuple.Create(true, billData);
        }
        /// <summary>
        /// Same loading as GetBelratorBillData, but with no scrapped/returned check and nothing
        /// removed. Item1 is false only when no bill row exists.
        /// </summary>
        private Tuple<bool, BelratorBillInput> GetBelratorZenmefenBillData(string BillNumberID)
        {
            // Kept as a non-null empty instance so the not-found return still hands back an
            // object, unlike GetBelratorBillData, which can return null with true.
            BelratorBillInput billData = new BelratorBillInput();
            // This parameter set is built separately from the one in GetBelratorBillData. It is
            // reused by all three queries in this method.
            var p = new SqlDbParameters();
            p.Add("@BillNumberID", BillNumberID);
            // Same columns as the bill query in GetBelratorBillData, in a different order; the
            // mapping is by column name, so the order does not matter.
            string sql = @"SELECT [BillNumberID]
                                  ,[BillNo]
                                  ,[BillType]
                                  ,[OperateType]
                                  ,[FatherBillNo]
                                  ,[NoDepart]
                                  ,[SaveTime]
                                  ,[PreparedBy]
                                  ,[Verifier]
                                  ,[Responsibility]
                                  ,[Responsible]
                                  ,[Remark]
                                  ,[IfSpeedy]
                                  ,[Name]
                                  ,[MinusBillNo]
                                  ,[TwoWayTime]
                                  ,[WorkSheetState]
                                  ,[MainHandSide]
                                  ,[ReWearYears]
                                  ,[OldPairGlass]
                                  ,[FeeType]
                                  ,[IfWorkDone]
                                  ,[DoctorNo]
                                  ,[RecordTime]
                                  ,[MedicalFeeType]
                                  ,[Adverter]
                                  ,[Farsightedness]
                                  ,[BalanceTime]
                                  ,[BalanceVerifier]
                                  ,[BalanceState]
                                  ,[Susceptible]
                                  ,[CheckTime]
                                  ,[ReserveProBillNo]
                                  ,[ReceiveTime]
                                  ,[ReceiveCounter]
                                  ,[ReceiveProcessState]
                                  ,[ReceiveManager]
                                  ,[ReceiveReview]
                                  ,[HasUseLittle]
                                  ,[IsLoadWorkSheet]
                                  ,[IfChangedOrder]
                                  ,[IfOnlyNewGlass]
                                  ,[IfFromT]
                                  ,[prescriptionTime]
                                  ,[FirstCheckName]
                                  ,[IfDud]
                                  ,[Mendian]
                                  ,[FirstCheckTime]
                                  ,[TransferMakeBillNumberID]
                                  ,[TransferMakeStoreID]
                                  ,[TransferMakeTime]
                                  ,[TransferBillNumberID]
                                  ,[TransferTime]
                                  ,[Endpoint]
                                  ,[BillPhotoURL]
                                  ,[BillPhotoState]
                                  ,[Refer]
                                  ,[PreparedByTime]
                                  ,[FeeTypeTransfer]
                                  ,[AddUser]
                                  ,[AddDate]
                                  ,[SCWorker]
                                  ,[SCTag]
                                  ,[SCName]
                                  ,[EditUser]
                                  ,[EditDate]
                                  ,[PrepayMentNO]
                                  ,[MZTotalPrice]
                                  ,[IfChangeSalePrice]
                                  ,[moneyPackage]
                                  ,[NoPaybillno]
                                  ,[handPaybillno]
                                  ,[IfChd]
                             FROM [dbo].[clBillVouch]
                             where BillNumberID=@BillNumberID  ";

            // Identical to the lens query in GetBelratorBillData. hisnfgpl is matched on gpl001,
            // not on a BillNumberID column, and gpl005 and GTINNumber map onto BillList by name.
            string sqlLens = $@"
                            SELECT [gpl005],[GTINNumber]   FROM [dbo].[hisnfgpl]
                            where gpl001 =@BillNumberID
                                ";
            // The same his_ex_gss rows as in GetBelratorBillData are mapped into Payinfo by column
            // name.
            string sqlkht = $@"SELECT [GTINNumber]  FROM [dbo].[his_ex_gss]
                            where BillNumberID =@BillNumberID ";


            // A new context per call, as in GetBelratorBillData. Nothing is shared between the two
            // methods except the query shapes.
            DbContext db = DbBase.CreateDbContext(null, this);
            try
            {
                // The first row wins if the id repeats. The child queries below run on the same
                // open context and parameter set.
                var v1 = DapperExtensions.QueryFirstOrDefault<BelratorBillInput>((IDbConnection)db, sql, p);
                if (v1 != null)
                {
                    billData = v1;
                    // Query with ToList materialises the rows while the context is still open. If
                    // no hisnfgpl rows match, Detail becomes an empty list rather than null.
                    billData.Detail = DapperExtensions.Query<BillList>((IDbConnection)db, sqlLens, p).ToList();
                    // As with Detail, if no his_ex_gss rows match, BillPay becomes an empty list,
                    // so callers can iterate it without a null check whenever Item1 is true.
                    billData.BillPay = DapperExtensions.Query<BillPayList>((IDbConnection)db, sqlkht, p).ToList();
                }
                else
                {
                    return Tuple.Create(false, billData);
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
            // Reached only after a bill row was found, so a true result here always comes with a
            // non-null bill whose Detail and BillPay are lists, possibly empty.
            return Tuple.Create(true, billData);
        }
    }
}
