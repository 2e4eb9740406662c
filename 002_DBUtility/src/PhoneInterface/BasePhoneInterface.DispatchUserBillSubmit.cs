/*
 * Creates a dispatch bill for an operator and writes the rows that follow from it. A new bill
 * number is generated, a lookup on that number may supply a "bbr" value, and a stored procedure
 * runs with both inside its own transaction. A DispatchBillPubClass instance then adds a course
 * entry at step 创建, adds a body detail, updates the dispatch index and the ZENMEFEN bill index,
 * and inserts the establish-bill row, all keyed to the same bill number and operator. Each step's
 * success is folded into one boolean, and any exception is logged and turns it to false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using static Model.JsonClass; 
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {

        /// 新建指派通知书
        /// 思路：1、生成单据，2、插入指派通知书 ， 3、插入指派通知日志记录  ， 4、下达制单  5、更新  
        public bool SubDispatchUserBill(DispatchMessPublic model)
        {
            bool result = false; 
            try
            {  
                // Every later step keys on this number, so it must be created before the lookup
                // and the procedure call.
                string billNo = DBCommon.createBillNoBuyType(model.OperatorID, model.Type);
                DataTable mdPeopleTable = this.SearchPeopleGetPeopleBill(billNo, model.Operator, model.Type); 
                string q = string.Empty;
                // If the lookup returns no rows, q stays empty and the procedure receives an empty
                // @bbr. Only the first row is read.
                if (mdPeopleTable.Rows.Count > 0)
                {
                    q = mdPeopleTable.Rows[0]["bbr"].ToString();
                }
                StringBuilder strSql = new StringBuilder(); 
                strSql.Append(" EXEC [dbo].[Sp_UserChangeOrder_DBU] @Operator = @Operator, @OperatorID = @OperatorID, @BillNo = @BillNo, @DispatchType = @DispatchType, @ALName2 = @ALName2, @ALGroup = @ALGroup, @bbr = @bbr ");
                DbContext db = new DbContext(DBCommon.GetConnectionString(), model.Type);
                using (db)
                {
                    try
                    {
                        db.BeginTransaction();
                        // The call counts as a success only if the procedure reports at least one
                        // affected row. A return of 0 or -1 sets result to false, but the steps
                        // below still run.
                        result = db.Execute(strSql.ToString(), new
                        {
                            Operator = model.Operator,
                            OperatorID = model.OperatorID,
                            BillNo = billNo,
                            DispatchType = model.DispatchType,
                            ALName2 = model.ALName2,
                            ALGroup = model.ALGroup,
                            bbr = q
                        }, db.Transaction, null, null) > 0;
                        db.Commit();
                    }
                    catch (Exception)
                    {
                        // The transaction is rolled back only while it is still open. The rethrow
                        // sends control to the outer catch, so none of the bill steps below run.
                        if (db.HasTransaction)
                        {
                            db.Rollback();
                        }
                        throw;
                    }
                }

                // These steps run after the commit and outside that transaction, so a failure here
                // does not undo the procedure's changes.
                DispatchBillPubClass dispatchBill = new DispatchBillPubClass(); 

                DispatchBillPubClass.Belrator_DispatchBillCourse BillCourse = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                BillCourse.dispatchBill = model.Type;
                BillCourse.OperationUid     = model.OperatorID; 
                BillCourse.operator1        = model.Operator;
                BillCourse.opinion = "";
                BillCourse.Step = DispatchBillPubClass.Steps.创建; 
                BillCourse.gosGroup = model.ALGroup;

                BillCourse.cFileName        = StringResources.GetString(2152778); 
                BillCourse.cDate = StringResources.GetString(7226550) + model.Remark + StringResources.GetString(7226559) + DateTime.Now.ToString(StringResources.GetString(102813));
                 BillCourse.comment = "";

                 // The call sits to the left of && so it runs even when result is already false.
                 // Only its outcome is combined.
                 result = dispatchBill.AddBillCourse(BillCourse) && result;

                 DispatchBillPubClass.Belrator_DispatchBillBodyDetail billBody = new DispatchBillPubClass.Belrator_DispatchBillBodyDetail();
                 billBody.dispatchBill = model.Type;
                 billBody.ALName = model.ALName1;
                 billBody.ID = model.OperatorID;
                 billBody.insertUser = model.Operator;

                 result = dispatchBill.AddBillDispatchBodyIndex(billBody) && result;

                DispatchBillPubClass.SubmitBillDispatchDataModel submitBill = new DispatchBillPubClass.SubmitBillDispatchDataModel();
                submitBill.billno = billNo;//订单编号
                submitBill.ALName = model.ALName1;//子库名称
                submitBill.ID = model.OperatorID;//操作者UID
                submitBill.insertUser = model.Operator;//操作人姓名

                submitBill.amount = model.ALName2;
                submitBill.price = model.DispatchType;
                submitBill.xs = StringResources.GetString(152958);
               result = dispatchBill.UpdateBillDispatchIndex(submitBill) && result;

                DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel updateCompanyBill = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                updateCompanyBill.ZENMEFENBillNo = billNo;
                updateCompanyBill.ID = model.OperatorID;
                updateCompanyBill.insertUser = model.Operator;
                updateCompanyBill.insertDate = "";
                updateCompanyBill.HZDate = StringResources.GetString(151538);
                updateCompanyBill.clientName = model.ALName2;//客户名称（乙方）
                updateCompanyBill.dispatchType = model.DispatchType;
                // This outcome is held apart and combined with result only at the end.
                bool resultStock = dispatchBill.UpdateBelratorZENMEFENBillIndex(updateCompanyBill);

                //插入下达制单
                Model.JsonClass.DispatchWriteGraspBillModel eTBill = new DispatchWriteGraspBillModel();
                eTBill.billno = billNo;
                eTBill.ID = model.OperatorID;
                eTBill.gosGroup = model.ALGroup;
                eTBill.insertUser = model.Operator;
                eTBill.insertDate = DateTime.Now.ToString(StringResources.GetString(102813));
                bool resultEstablish = dispatchBill.InsertYCEstablishTheBillIndex(eTBill);
                // Both flags are already computed, so this line only combines outcomes and
                // triggers no further calls.
                result = result && resultStock && resultEstablish;

            }
            catch (Exception ex)
            {
                // Any exception from the bill number, the lookup, the procedure or the bill steps
                // ends here. The message includes ALName1 and the exception text.
                LogWriterHelper.WriteErrorLog("插入返回指派" + model.ALName1 + StringResources.GetString(7226572) + ex.Message);
                result = false;
            }
            // result is true only when the procedure and every later step succeed. On an
            // exception it is false.
            return result;
        }


       
    }
}
