/*
 * Writes assessment comments sent from the phone side for grasp bills, and runs the chain of
 * dispatch steps that follows a bill list submission. DispatchGraspBillComment picks a quoted
 * field list by bill type and assessment type. It runs that list against the data center's
 * database with the comment passed as a separate argument, and it logs failures instead of
 * rethrowing them. GetDispatchBillListSubBtype uses a new DispatchBillPubClass for each of four
 * steps in a fixed order: course record, body detail, dispatch node, then grasp bill. All four
 * steps use the same data center, bill type and bill ID.
 */
using static Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Linq;
using static DBUtility.DispatchBillPubClass;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 抓斗评论写入
        /// </summary>
        public void DispatchGraspBillComment(RootObject back)
        {
            // Any exception, including one from the database call, is logged by the catch below
            // and swallowed, so the caller gets no signal that the write failed.
            try
            {
                string szUpdateCommentSql = string.Empty;
                // A null BillParam becomes empty. Single quotes are doubled so the value sits
                // inside the quoted list, so O'Neil is embedded as O''Neil.
                string szBillParam = (back.data.BillParam ?? string.Empty).Replace("'", "''");

                //材料入库
                if ("319".Equals(back.BillType))
                {
                    // Only AssessType "1" selects the Comment target. Any other value, including
                    // null, takes the LossWeight branch.
                    if ("1".Equals(back.data.AssessType))
                    {
                        //扣重
                        string[] sz = new string[5] { "'Weight','", szBillParam, "','DockWeight','", szBillParam, "','Comment'" };
                        // With BillParam "A" this yields 'Weight','A','DockWeight','A','Comment'.
                        // string.Format gets no arguments here, so it only processes the text
                        // itself.
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                    else 
                    {
                        //耗损率
                        string[] sz = new string[5] { "'Weight','", szBillParam, "','DockWeight','", szBillParam, "','LossWeight'" };
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                }
                //材料出库
                else if("320".Equals( back.BillType))
                {
                    // Bill type 320 builds exactly the same texts as 319 for both assessment
                    // types.
                    if ("1".Equals(back.data.AssessType))
                    {
                        //扣重
                        string[] sz = new string[5] { "'Weight','", szBillParam, "','DockWeight','", szBillParam, "','Comment'" };
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                    else
                    {
                        //耗损率
                        string[] sz = new string[5] { "'Weight','", szBillParam, "','DockWeight','", szBillParam, "','LossWeight'" };
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                }
                //渣土检查
                else if ("303".Equals( back.BillType))
                {
                    if ("1".Equals(back.data.AssessType))
                    {
                        // Bill type 303 targets ParamCount1 and ParamCount2 instead of the weight
                        // fields.
                        string[] sz = new string[5] { "'ParamCount1','", szBillParam, "','ParamCount2','", szBillParam, "','ParamComment'" };
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                    else
                    {
                        // Here the last entry is the literal '0' instead of a field name.
                        string[] sz = new string[5] { "'ParamCount1','", szBillParam, "','ParamCount2','", szBillParam, "','0'" };
                        szUpdateCommentSql = string.Format(string.Concat(sz));
                    }
                }

                // Bill types other than 319, 320 and 303 leave the text empty, yet this block
                // still runs with it.
                using ( DbContext DbContext=new DbContext(ConnectionStringProvider.GetConnection(), back.DataCenterID))
                {
                   // The comment travels as a separate argument rather than being concatenated
                   // into the text.
                   DbContext.ExecuteNonQuery(szUpdateCommentSql, back.data.Comment, null);
                }
            }
            catch (Exception ex)
            {
                CatchClass.WriteLog("异常：抓斗评论写入：Exception: ", ex.ToString());
            }
        }


        #region 调度单据生成列表
        /// <summary>
        /// Returns only the outcome of SubmitBillDispatchData, because ret is overwritten after
        /// each step and WriteGraspBill's result is never read. Every step runs whatever the
        /// earlier steps returned.
        /// </summary>
        public bool GetDispatchBillListSubBtype(GetDispatchBillListModel model, string BillType, string BillID)
        {
            bool ret = true;

            DispatchBillPubClass dispatchBill = new DispatchBillPubClass();
            DispatchBillPubClass.Belrator_DispatchBillCourse bill = new DispatchBillPubClass.Belrator_DispatchBillCourse();
            ///数据中心ID
             bill.DataCenterID = model.DataCenterID;
             bill.BillType = BillType;
             bill.BillID = BillID;
             bill.PhasePass="";
             // The course entry is recorded at step Steps.ProcTime with an empty pass flag and an
             // empty comment, sent by the caller at the current local time.
             bill.PhaseStep = Steps.ProcTime;


            ///下一步编辑人
           bill.SendUserID = model.UserID;
            bill.SendTime =DateTime.Now;

            ///环节处理意见
            bill.PhaseComment = "";
            ret = dispatchBill.SubBillCourse(bill);

            DispatchBillPubClass dispatchBill2 = new DispatchBillPubClass();
            DispatchBillPubClass.Belrator_DispatchBillBodyDetail bill2 = new DispatchBillPubClass.Belrator_DispatchBillBodyDetail();

            bill2.DataCenterID = model.DataCenterID;
            bill2.UserID = model.UserID;
            bill2.BillType = BillType;
            bill2.BillID =BillID;
            ret = dispatchBill2.WriteBodyDetail(bill2);

            ///写节点
            DispatchBillPubClass dispatchBill3 = new DispatchBillPubClass();
            DispatchBillPubClass.SubmitBillDispatchDataModel bill3 = new DispatchBillPubClass.SubmitBillDispatchDataModel();
            bill3.DataCenterID = model.DataCenterID;
            bill3.UserID = model.UserID;
            bill3.BillType = BillType;
            bill3.BillID = BillID;
            bill3.ProcPart = model.ProcPart;
            // The dispatch node is submitted with the fixed step ID "330" and the caller's
            // ProcPart.
            bill3.StepID = "330";
            ret = dispatchBill3.SubmitBillDispatchData(bill3);

            #region WriteGraspBill
            DispatchBillPubClass dispatchBill4 = new DispatchBillPubClass();
            Model.JsonClass.DispatchWriteGraspBillModel writeGraspBill = new Model.JsonClass.DispatchWriteGraspBillModel();
            writeGraspBill.UserID = model.UserID;
            writeGraspBill.DataCenterID = model.DataCenterID;
            writeGraspBill.ProcPart = model.ProcPart;
            writeGraspBill.BillType = BillType;
            writeGraspBill.BillID = BillID;
            writeGraspBill.ScaleType = model.ScaleType;
            // ScaleType from the model is used only by this final grasp bill write.
            dispatchBill4.WriteGraspBill(writeGraspBill);
            #endregion
            return ret;
        }
        #endregion

    }
}
