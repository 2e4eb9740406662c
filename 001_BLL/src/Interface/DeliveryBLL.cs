/*
 * Serves mobile-app requests for sale-bill delivery: it loads dispatch data, submits a dispatch,
 * records a collection against one bill, and cancels a dispatch. Each public method wraps its work
 * in try/catch and answers through WebLogicTools.ReturnMsg with a status string, a detail and a
 * message. The two submit methods call GetModeWorkFlowSortNum, which loads the configured workflow
 * rows for a dispatch mode and step name from the POS database. It runs that step's main action,
 * then runs follow-up steps for each row according to the row's sort-number column. The private
 * helpers build one request per bill for DispatchBillPubClass, and SaveDispatchBills writes the
 * returned bills through SubmitBill.GetOrSetBill.
 */
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using static Model.Web_Query;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RALMEVEL.HashObject;
using static DBUtility.DispatchBillPubClass;

namespace BLL.Interface
{
    /// <summary>
    ///与送货相关的接口
    /// </summary>
    public partial class DeliveryBLL
    {
        /// <summary>
        /// 获取销售单发货数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetSaleBillDispatchData(GetSaleBillDispatchData model)
        {
            // The request context is built from AppType here and reused by both the storage filter
            // and the dispatch query below.
            BasePhoneInterface phoneModel = PhoneModelTools.GetPhoneInterfaceModel(model.AppType);//获得手机端请求数据
            BaseInterfaceBLL bll = new BaseInterfaceBLL();
            try
            {
                // RelateID has two forms: when it equals one table string it is swapped for a
                // fixed value; otherwise one substring is replaced and the result is wrapped in a
                // prefix and a suffix before it goes to the storage filter.
                if (model.RelateID == StringTable.GetString(24428))
                {
                    model.RelateID = StringTable.GetString(24447);
                }
                else
                {
                    model.RelateID = string.Concat(StringTable.GetString(24484), model.RelateID.Replace(StringTable.GetString(4439), StringTable.GetString(4723)), StringTable.GetString(24497));
                }
                // GetStorageFilter fills storageID by ref. It is copied into model.StorageID so
                // the dispatch query sees both the filtered RelateID and the storage.
                string storageID = string.Empty;
                // This local appType is separate from model.AppType. It starts as one table string
                // and is switched to the other only when SheetMode equals that first string; it is
                // then passed as the filter's type argument.
                string appType = StringTable.GetString(3486);
                if (model.SheetMode == StringTable.GetString(3486))
                {
                    appType = StringTable.GetString(3422);
                }
                model.RelateID = FilterTools.GetStorageFilter(phoneModel, model.DbName, model.AppType, model.RelateID, appType, StringTable.GetString(24504), ref storageID);
                model.StorageID = storageID;
                DataTable dispatchBillList = DispatchBillHelper.GetSaleBillDispatchData(phoneModel, model);
                // A PageIndex that Convert.ToInt32 cannot convert throws, and the catch below
                // turns that into a failure reply. A configured offset is subtracted before the
                // page is passed to GetSerialNumberGoods.
                dispatchBillList = bll.GetSerialNumberGoods(dispatchBillList, Convert.ToInt32(model.PageIndex) - IntConstants.GetInt(6268));
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3422), "", "", dispatchBillList);
            }
            catch (Exception ex)
            {
                // Any exception from the filter, the query or the paging step gives a failure
                // reply with ex.ToString() as the detail and a fixed message.
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), ex.ToString(), StringTable.GetString(24515), "");
            }
        }

        /// <summary>
        /// 提交销售单发货数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitSaleBillDispatchData(SubmitSaleBillDispatchData model)
        {
            try
            {
                // These four locals are ref outputs of GetModeWorkFlowSortNum. Only returnData
                // reaches the caller; returnGathering starts as the success string.
                List<ReturnResData> returnData = new List<ReturnResData>();
                List<DispatchData> billData = new List<DispatchData>();
                string returnBsBillBack = "";
                string returnGathering = StringTable.GetString(3422);
                // Mode picks the Steps value to pass, and each of the three recognised modes maps
                // to its own configured step number. Any other Mode skips the workflow and goes
                // straight to posting. All three branches pass fresh, empty gathering and
                // bill-back models, so only this model's data drives the step.
                if (model.Mode == StringTable.GetString(3422))
                {
                    GetModeWorkFlowSortNum(model.DbName, (Steps)IntConstants.GetInt(6272), StringTable.GetString(24532), model, new SubmitSaleBillDispatchGatheringData(), new SubmitBSBillBackModel(), new SubmitBsGatheringModel(), ref returnData, ref returnGathering, ref billData, ref returnBsBillBack);
                }
                else if (model.Mode == StringTable.GetString(4050))
                {
                    GetModeWorkFlowSortNum(model.DbName, (Steps)IntConstants.GetInt(6276), StringTable.GetString(24532), model, new SubmitSaleBillDispatchGatheringData(), new SubmitBSBillBackModel(), new SubmitBsGatheringModel(), ref returnData, ref returnGathering, ref billData, ref returnBsBillBack);
                }
                else if (model.Mode == StringTable.GetString(24563))
                {
                    GetModeWorkFlowSortNum(model.DbName, (Steps)IntConstants.GetInt(6280), StringTable.GetString(24532), model, new SubmitSaleBillDispatchGatheringData(), new SubmitBSBillBackModel(), new SubmitBsGatheringModel(), ref returnData, ref returnGathering, ref billData, ref returnBsBillBack);
                }
                // Posting runs after the workflow steps, so their effects have already happened
                // when a false status returns a failure with no data.
                bool status = DispatchBillHelper.PosteSubmitSaleBillDispatchData(PhoneModelTools.GetPhoneInterfaceModel(model.AppType), model);
                if (!status)
                {
                    return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), "", "", "");
                }
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3422), "", "", returnData);
            }
            catch (Exception ex)
            {
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), ex.ToString(), StringTable.GetString(24515), "");
            }
        }

        /// <summary>
        /// 提交销售单发货收款数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitSaleBillDispatchGatheringData(SubmitSaleBillDispatchGatheringData model)
        {
            BaseInterfaceBLL bll = new BaseInterfaceBLL();
            //返回数据
            SubmitSaleBillDispatchData returnData = new SubmitSaleBillDispatchData();
            // returnGatherData is the only item in returnData.Data. It gets a configured sort
            // number, the current time formatted with a table pattern, and the bill number.
            DispatchData returnGatherData = new DispatchData();
            returnData.Data = new List<DispatchData>();
            // The bill type name is resolved first because GetBillNumber takes it as an argument.
            // Both lookups run before the try, so their exceptions reach the caller instead of
            // becoming a failure reply.
            string billTypeName = DispatchBillHelper.GetBillTypeName(model.BillType, model.DbName);
            returnData.Mode = StringTable.GetString(24566);
            returnGatherData.BillType = model.BillType;
            returnGatherData.BillID = model.BillID;
            returnGatherData.SortNum = IntConstants.GetInt(6284);
            returnGatherData.CreateTime = DateTime.Now.ToString(StringTable.GetString(24569));
            returnData.DbName = model.DbName;
            returnData.AppType = model.AppType;
            returnData.EmpID = model.EmpID;
            returnGatherData.BillNumber = DispatchBillHelper.GetBillNumber(PhoneModelTools.GetPhoneInterfaceModel(model.AppType), model.DbName, model.BillID, billTypeName, model.BillType, model.AppType);
            returnData.Data.Add(returnGatherData);
            try
            {
                List<ReturnResData> returnToLisetDatas = new List<ReturnResData>();
                string returnGathering = StringTable.GetString(3422);
                List<DispatchData> billData = new List<DispatchData>();
                string returnBsBillBack = "";
                // An empty dispatch model is passed with this gathering model. The gathering step
                // reads modelGathering and writes its outcome into returnGathering.
                GetModeWorkFlowSortNum(model.DbName, (Steps)IntConstants.GetInt(6288), StringTable.GetString(24532), new SubmitSaleBillDispatchData(), model, new SubmitBSBillBackModel(), new SubmitBsGatheringModel(), ref returnToLisetDatas, ref returnGathering, ref billData, ref returnBsBillBack);
                // When the gathering outcome equals the alternate string, the record is still
                // posted but the caller gets a failure with a fixed message. When it stays the
                // success string, the reply follows the posting status. Any other outcome returns
                // a plain failure without posting.
                if (returnGathering == StringTable.GetString(4050))
                {
                    bool status = DispatchBillHelper.PosteSubmitSaleBillDispatchData(PhoneModelTools.GetPhoneInterfaceModel(model.AppType), returnData);
                    return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), StringTable.GetString(24590), StringTable.GetString(24590), "");
                }
                if (returnGathering == StringTable.GetString(3422))
                {
                    bool status = DispatchBillHelper.PosteSubmitSaleBillDispatchData(PhoneModelTools.GetPhoneInterfaceModel(model.AppType), returnData);
                    if (status) return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3422), "", "", "");
                }
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), "", "", "");
            }
            catch (Exception ex)
            {
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), ex.ToString(), StringTable.GetString(24515), "");
            }
        }

        /// <summary>
        /// 提交销售单发货退单数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitSaleBillDispatchCancel(SubmitSaleBillDispatchCancel model)
        {
            //获取请求的标准参数信息
            BasePhoneInterface phoneModel = PhoneModelTools.GetPhoneInterfaceModel(model.AppType);

            try
            {
                string returnData = "";
                // PosteSubmitSaleBillDispatchCancel fills returnData by ref, and it is used as
                // both detail and message whether the call succeeds or fails.
                bool status = DispatchBillHelper.PosteSubmitSaleBillDispatchCancel(phoneModel, model, ref returnData);//执行完请求的操作
                if (status)
                {
                    return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3422), returnData, returnData, "");
                }
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), returnData, returnData, "");
            }
            catch (Exception ex)
            {
                return WebLogicTools.ReturnMsg(new ReturnModel(), StringTable.GetString(3486), ex.ToString(), StringTable.GetString(24515), "");
            }
        }



        #region 操作请求获得标准步骤
        /// <summary>
        /// 获取模式相关的操作流程
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="SetpName"></param>
        /// <param name="DispatchMode"></param>
        public void GetModeWorkFlowSortNum(string DBName, DBUtility.DispatchBillPubClass.Steps SetpName, string DispatchMode, SubmitSaleBillDispatchData model, SubmitSaleBillDispatchGatheringData modelGathering, SubmitBSBillBackModel modelBSBillBack, SubmitBsGatheringModel modelBsGathering, ref List<ReturnResData> returnData, ref string returnGathering, ref List<DispatchData> billData, ref string returnBsBillBack)
        {
            // One DispatchBillPubClass instance serves every step action in this call, including
            // the helpers it is passed to.
            DispatchBillPubClass DispatchBill = new DispatchBillPubClass();

            DataTable dt = new DataTable();
            StringBuilder sbSql = new StringBuilder();
            // The query takes DispatchMode and the Steps member's name, not its number. Renaming a
            // Steps member changes which configured rows match.
            sbSql.AppendFormat(StringTable.GetString(24601));
            // The context is disposed right after the query; dt stays usable because it is already
            // filled.
            using (DbContext context = new BLLCommonServices().GetPosDBApp(DBName))
            {
                dt = context.ExecuteDataTable(sbSql.ToString(), new { DispatchMode, SetpName = System.Enum.GetName(typeof(Steps), SetpName) }, null, null, CommandType.Text);
            }
            List<DispatchData> dispatchList = new List<DispatchData>();
            // For every row, the value in this column decides which follow-up step runs, and rows
            // are handled in the order the query returns them.
            string sortNumColumn = StringTable.GetString(29401);
            // The branch is the step's enum value minus a configured offset. Results of 1, 3 or
            // anything above 7 or below 0 match no case, so nothing runs and the ref outputs keep
            // the values the caller passed in.
            switch ((int)SetpName - IntConstants.GetInt(6300))
            {
                case 0:
                    // For each row in turn: a warehouse submission when the value matches, a
                    // bill-back for every bill when it matches the other value, and then
                    // SubmitNextSteps for that value.
                    returnData = DispatchBill.GetModeWorkFlow(model);
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29422))
                            {
                                List<ReturnResData> wareHouseData = DispatchBill.SubmitWareHouse(model);
                            }
                            if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29457))
                            {
                                // The table string passed here is the SQL that SaveDispatchBills
                                // uses to look up the employee name.
                                SubmitBSBillBackList(DispatchBill, model, modelBSBillBack, StringTable.GetString(29478));
                            }
                            SubmitNextSteps(DispatchBill, model, dt.Rows[i][sortNumColumn].ToString());
                        }
                    }
                    break;
                case 2:
                    // This case starts from the warehouse submission, and its rows can trigger
                    // only the bill-back or SubmitNextSteps, never a second warehouse call.
                    returnData = DispatchBill.SubmitWareHouse(model);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29457))
                        {
                            SubmitBSBillBackList(DispatchBill, model, modelBSBillBack, StringTable.GetString(30022));
                        }
                        SubmitNextSteps(DispatchBill, model, dt.Rows[i][sortNumColumn].ToString());
                    }
                    break;
                case 4:
                    {
                        dispatchList = new List<DispatchData>();
                        // This case is driven by modelBSBillBack. SubmitBSBillBack fills
                        // dispatchList by ref, the list is saved, and then model is replaced by a
                        // new request built from the bill-back data. Later steps therefore act on
                        // the returned bills, not the caller's model.
                        returnBsBillBack = DispatchBill.SubmitBSBillBack(modelBSBillBack, ref dispatchList);
                        SaveDispatchBills(modelBSBillBack, modelBSBillBack.EmpID, dispatchList, StringTable.GetString(30440));
                        model = new SubmitSaleBillDispatchData();
                        model.AppType = modelBSBillBack.AppType;
                        model.DbName = modelBSBillBack.DBName;
                        model.EmpID = modelBSBillBack.EmpID;
                        model.Mode = StringTable.GetString(24563);
                        // When DispatchMode equals this string, which every caller in this class
                        // passes, the returned bills are split by BillType. Bills of the matched
                        // type get a receipt, a gathering and a bs gathering at once; the rest
                        // become model.Data for the row steps. Otherwise every returned bill goes
                        // to model.Data.
                        if (DispatchMode == StringTable.GetString(24532))
                        {
                            model.Data = dispatchList.Where(T => T.BillType != StringTable.GetString(31577)).ToList();
                            SubmitSaleBillDispatchData receiptModel = new SubmitSaleBillDispatchData();
                            receiptModel.AppType = modelBSBillBack.AppType;
                            receiptModel.DbName = modelBSBillBack.DBName;
                            receiptModel.EmpID = modelBSBillBack.EmpID;
                            receiptModel.Mode = StringTable.GetString(24563);
                            receiptModel.Data = dispatchList.Where(T => T.BillType == StringTable.GetString(31577)).ToList();
                            List<ReturnResData> receiptData = DispatchBill.SubmitReceipt(receiptModel);
                            for (int p = 0; p < receiptModel.Data.Count; p++)
                            {
                                SubmitBillGathering(DispatchBill, receiptModel, receiptModel.Data[p]);
                                SubmitBillBsGathering(DispatchBill, receiptModel, receiptModel.Data[p]);
                            }
                        }
                        else
                        {
                            model.Data = dispatchList;
                        }
                        // Here the rows reach only SubmitNextSteps, so a row value for warehouse
                        // or bill-back has no effect in this case.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            SubmitNextSteps(DispatchBill, model, dt.Rows[i][sortNumColumn].ToString());
                        }
                        break;
                    }
                case 5:
                    // The receipt covers the whole model. After that, only the gathering and
                    // bs-gathering values are checked per row, and each match loops over every
                    // bill. model.Data must not be null, or the Count access throws.
                    returnData = DispatchBill.SubmitReceipt(model);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29966))
                        {
                            for (int p = 0; p < model.Data.Count; p++)
                            {
                                SubmitBillGathering(DispatchBill, model, model.Data[p]);
                            }
                        }
                        if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29999))
                        {
                            for (int p = 0; p < model.Data.Count; p++)
                            {
                                SubmitBillBsGathering(DispatchBill, model, model.Data[p]);
                            }
                        }
                    }
                    break;
                case 6:
                    // The gathering outcome goes into returnGathering. For each matching row, a
                    // new bs-gathering request is built from the gathering request and replaces
                    // the passed-in modelBsGathering, so repeated matching rows submit it again.
                    returnGathering = DispatchBill.SubmitGathering(modelGathering);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i][sortNumColumn].ToString() == StringTable.GetString(29999))
                        {
                            modelBsGathering = new SubmitBsGatheringModel();
                            modelBsGathering.AppType = modelGathering.AppType;
                            modelBsGathering.DbName = modelGathering.DbName;
                            modelBsGathering.EmpID = modelGathering.EmpID;
                            modelBsGathering.Remark = "";
                            modelBsGathering.BillID = modelGathering.BillID;
                            modelBsGathering.BillType = modelGathering.BillType;
                            modelBsGathering.State = StringTable.GetString(3422);
                            DispatchBill.SubmitBsGathering(modelBsGathering);
                        }
                    }
                    break;
                case 7:
                    // modelBsGathering is submitted as the caller passed it; this case fills none
                    // of its fields.
                    DispatchBill.SubmitBsGathering(modelBsGathering);
                    break;
            }
        }

        /// <summary>
        /// 按流程步骤依次完成收货、收款、回款
        /// </summary>
        private void SubmitNextSteps(DispatchBillPubClass dispatchBillPub, SubmitSaleBillDispatchData model, string sortNum)
        {
            // The three checks are independent ifs. A sort value that equals none of the table
            // strings does nothing, and the two per-bill loops send one request per bill in list
            // order.
            if (sortNum == StringTable.GetString(29943))
            {
                List<ReturnResData> receiptData = dispatchBillPub.SubmitReceipt(model);
            }
            if (sortNum == StringTable.GetString(29966))
            {
                for (int p = 0; p < model.Data.Count; p++)
                {
                    SubmitBillGathering(dispatchBillPub, model, model.Data[p]);
                }
            }
            if (sortNum == StringTable.GetString(29999))
            {
                for (int p = 0; p < model.Data.Count; p++)
                {
                    SubmitBillBsGathering(dispatchBillPub, model, model.Data[p]);
                }
            }
        }

        /// <summary>
        /// 逐张单据提交退单并保存发货单
        /// </summary>
        private void SubmitBSBillBackList(DispatchBillPubClass dispatchBillPub, SubmitSaleBillDispatchData model, SubmitBSBillBackModel modelBSBillBack, string empSql)
        {
            // The same list variable is passed by ref to every SubmitBSBillBack call, so each save
            // sees the list as that call left it.
            List<DispatchData> dispatchList = new List<DispatchData>();
            modelBSBillBack.EmpID = model.EmpID;
            modelBSBillBack.DBName = model.DbName;
            modelBSBillBack.AppType = model.AppType;
            // The caller's modelBSBillBack object is changed in place. BillID, BillType and Remark
            // are overwritten for each bill, so afterwards it holds the last bill's values.
            for (int p = 0; p < model.Data.Count; p++)
            {
                modelBSBillBack.Remark = "";
                modelBSBillBack.BillID = model.Data[p].BillID;
                modelBSBillBack.BillType = model.Data[p].BillType;
                string returnDat = dispatchBillPub.SubmitBSBillBack(modelBSBillBack, ref dispatchList);
                SaveDispatchBills(modelBSBillBack, model.EmpID, dispatchList, empSql);
            }
        }

        /// <summary>
        /// 保存发货单据
        /// </summary>
        private void SaveDispatchBills(SubmitBSBillBackModel modelBSBillBack, string empID, List<DispatchData> dispatchList, string empSql)
        {
            // The context is used only for the employee-name lookup and is disposed after all
            // bills are saved.
            using (DbContext context = new BLLCommonServices().GetPosDBApp(modelBSBillBack.DBName))
            {
                // One DispatchBill object is reused for every bill. Each pass resets every field
                // except AppType and DbName before GetOrSetBill, so no bill-specific value carries
                // over from the previous bill.
                DispatchBill dispatchBill = new DispatchBill();
                dispatchBill.AppType = modelBSBillBack.AppType;
                dispatchBill.DbName = modelBSBillBack.DBName;
                // empSql goes through string.Format with no arguments, so any braces in it must be
                // doubled or Format throws. EmpID is bound as a parameter.
                string empName = DapperExtensions.ExecuteSingle<string>(context, "", string.Format(empSql), new { EmpID = empID }, null, null, CommandType.Text);
                SubmitBill submitBill = new SubmitBill();
                foreach (DispatchData billOrder in dispatchList)
                {
                    dispatchBill.EmpID = empID;
                    dispatchBill.EmpName = empName;
                    dispatchBill.Remark = "";
                    dispatchBill.IsValid = StringTable.GetString(3422);
                    dispatchBill.OtherData = "";
                    dispatchBill.BillType = billOrder.BillType;
                    dispatchBill.BillID = billOrder.BillID;
                    dispatchBill.BillNumber = billOrder.BillNumber;
                    dispatchBill.SortNum = billOrder.SortNum;
                    dispatchBill.CreateTime = billOrder.CreateTime;
                    dispatchBill.InputCode = "";
                    dispatchBill.FormCode = "";
                    dispatchBill.FormBarCode = "";
                    // UpdateTime is stamped at save time, while CreateTime and SortNum come from
                    // the bill returned by the bill-back step.
                    dispatchBill.UpdateTime = DateTime.Now;
                    dispatchBill.DataStatus = StringTable.GetString(3486);
                    dispatchBill.Source = StringTable.GetString(29910);
                    dispatchBill.Products = "";
                    dispatchBill.Data = string.Empty;
                    // Each saved record gets a newly generated Guid as its hash value.
                    dispatchBill.FinalHashValue = Guid.NewGuid();
                    HashObject saveResult = submitBill.GetOrSetBill(dispatchBill);
                }
            }
        }

        /// <summary>
        /// 提交单据收款
        /// </summary>
        private void SubmitBillGathering(DispatchBillPubClass dispatchBillPub, SubmitSaleBillDispatchData model, DispatchData billItem)
        {
            // One gathering request is built per bill, and GatheringTime is taken at call time, so
            // bills in the same loop get slightly different times.
            SubmitSaleBillDispatchGatheringData modelGathering = new SubmitSaleBillDispatchGatheringData();
            modelGathering.DbName = model.DbName;
            modelGathering.EmpID = model.EmpID;
            modelGathering.AppType = model.AppType;
            modelGathering.BillID = billItem.BillID;
            modelGathering.BillType = billItem.BillType;
            modelGathering.GatheringTime = DateTime.Now;
            string returnDat = dispatchBillPub.SubmitGathering(modelGathering);
        }

        /// <summary>
        /// 提交单据回款
        /// </summary>
        private void SubmitBillBsGathering(DispatchBillPubClass dispatchBillPub, SubmitSaleBillDispatchData model, DispatchData billItem)
        {
            // The bs-gathering request is built the same way as in the gathering branch of
            // GetModeWorkFlowSortNum: an empty remark and the same State string, with BillID and
            // BillType taken from this bill.
            SubmitBsGatheringModel modelBsGathering = new SubmitBsGatheringModel();
            modelBsGathering.AppType = model.AppType;
            modelBsGathering.DbName = model.DbName;
            modelBsGathering.EmpID = model.EmpID;
            modelBsGathering.Remark = "";
            modelBsGathering.BillID = billItem.BillID;
            modelBsGathering.BillType = billItem.BillType;
            modelBsGathering.State = StringTable.GetString(3422);
            dispatchBillPub.SubmitBsGathering(modelBsGathering);
        }
        #endregion
    }
}
