/*
 * Exposes the mobile-interface operations for commodity display plans and display agreements:
 * listing and reading plans and agreements, signing an agreement, reading and submitting its
 * charge bills, submitting inspection bills, and counting valid display executions per B-type
 * client. Each public method builds a BasePhoneInterface from the request token, hands it and the
 * request model to a static method of BLL_Interface_CommodityDisplayPlan, and wraps the result in
 * an ErrorHashObject hash. Read methods for single plans and agreements first call SetTableStatus
 * through a DispatchBillPubClass. Submit methods run checks before the write and map each outcome
 * to a distinct code. Exceptions are caught and turned into error hashes, except where objects are
 * created before the try block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALMEVEL.HashObject;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System.Data;
using Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// Holds no state of its own; every method depends only on its request model and on the
    /// p_utility helper.
    /// </summary>
    public class CommodityDisplayPlan : BaseInterfaceBLL
    {
        public CommodityDisplayPlan()
            : base()
        {

        }

        /// <summary>
        /// 获取陈列计划头表数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetCommodityDisplayPlanList(GetCommodityDisplayPlanListModel model)
        {
            try
            {
                // The token from the request decides the interface context that every query below
                // runs under.
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                ////普通查询
                DataTable dt = GetSaleReachDtObj();
                dt = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayPlanList(pi, model);
                //是否分页查询
                if (p_utility.IsHashKey(model.rowindex, SignAndReach.Constant.NumStr.NUM_ZERO_STR))
                {
                    // rowindex is treated as 1-based and turned into a 0-based value, e.g. "3"
                    // becomes 2. A non-numeric rowindex makes Convert.ToInt32 throw, which the
                    // catch below reports as an error.
                    dt = BLL_Interface_CommodityDisplayPlan.GetPageEntryRowCount(this, dt, Convert.ToInt32(model.rowindex) - NumConst.ONE_NUM_INT);
                }

                // Every successful response uses StringTable entry 3422 as its first argument, and
                // the query result goes last as the payload.
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception ex)
            {
                // Any failure, including a bad token or rowindex, becomes an ERROR_CODE_1 hash
                // whose detail string carries the full exception text.
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18358), ErrorHashObject.ERROR_CODE_OBJ_3 + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 获取陈列计划数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetCommodityDisplayPlanData(GetCommodityDisplayPlanDataModel model)
        {
            // Created outside the try block, so an exception from this call reaches the caller
            // directly instead of becoming an error hash.
            DispatchBillPubClass dbpc = p_utility.CreatDispatchBillPubClassObj();
            try
            {
                // Sets the status for this plan id, passing an empty user id and the utility's
                // table name, before the data is read. The boolean result is not checked, so the
                // read goes ahead whatever it returns.
                bool yesno = BLL_Interface_CommodityDisplayPlan.SetTableStatus(dbpc, model.compid, model.token, model.cpid, "", p_utility.S_AND_R_U_INFO_TABLENAME);
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                Dictionary<string, object> resultobj = GetSaleReachHashObj();
                // The dictionary from the plan query replaces the one built on the line above and
                // becomes the response payload.
                resultobj = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayPlanData(pi, model);
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", resultobj);
            }
            catch (Exception ex)
            {
                // Same error shape as the list method, but the detail prefix comes from
                // StringTable rather than ERROR_CODE_OBJ_4.
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18450), StringTable.GetString(18519) + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 提交签定陈列协议
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitSignAnCommodityDisplayAgreement(SubmitSignAnCommodityDisplayAgreementModel model)
        {
            try
            {
                // Starts true and is overwritten by the signing call, so its value only matters
                // once IsSignAnCommodityDisplayAgreement has run.
                bool yesno = DEFAULT_VALUE_TRUE;
                string reCode = string.Empty;
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                Dictionary<string, object> resultobj = GetSaleReachHashObj();
                DispatchBillPubClass dbpc = p_utility.CreatDispatchBillPubClassObj();
                //验证数据正确性
                if (string.IsNullOrEmpty(model.mac))
                {
                    // An empty or null mac stops the request before any database work, with detail
                    // ERROR_CODE_OBJ_4 followed by NUM_10028_STR.
                    return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", SignAndReach.Constant.NumStr.NUM_ZERO_STR, ErrorHashObject.ERROR_CODE_OBJ_4 + SignAndReach.Constant.NumStr.NUM_10028_STR);
                }
                //验证是否可签定陈列协议
                if (BLL_Interface_CommodityDisplayPlan.VeryfySign(dbpc, model.compid, model.token, model.cpid, model.atype, model.widthsize, model.heightsize, ref reCode))
                {
                    // The agreement is written only after the verification above has passed.
                    yesno = BLL_Interface_CommodityDisplayPlan.IsSignAnCommodityDisplayAgreement(pi, model);
                    if (yesno)
                    {
                        return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", SignAndReach.Constant.NumStr.NUM_EMPTY_STR);
                    }
                    else
                    {
                        // A signing call that returns false is reported with NUM_ZERO_STR in both
                        // the detail and payload positions, which separates it from the reCode
                        // failure below.
                        return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", SignAndReach.Constant.NumStr.NUM_ZERO_STR, SignAndReach.Constant.NumStr.NUM_ZERO_STR);
                    }
                }
                else
                {
                    return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", reCode, reCode);
                }
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18561), StringTable.GetString(18650) + ex.ToString(), "");
            }
        }
        //获取陈列协议列表
        public HashObject GetCommodityDisplayAgreementList(GetCommodityDisplayAgreementListModel model)
        {
            try
            {
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                ////普通查询
                DataTable dt = GetSaleReachDtObj();
                // Follows the same query-then-optional-paging sequence as
                // GetCommodityDisplayPlanList, but runs against agreements.
                dt = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayAgreementList(pi, model);
                //是否分页查询
                if (p_utility.IsHashKey(model.rowindex, SignAndReach.Constant.NumStr.NUM_ZERO_STR))
                {
                    dt = BLL_Interface_CommodityDisplayPlan.GetPageEntryRowCount(this, dt, Convert.ToInt32(model.rowindex) - NumConst.ONE_NUM_INT);
                }

                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18673), ErrorHashObject.ERROR_CODE_OBJ_3 + ex.ToString(), "");
            }
        }
        //获取陈列协议数据
        public HashObject GetCommodityDisplayAgreementData(GetCommodityDisplayAgreementDataModel model)
        {
            // As in GetCommodityDisplayPlanData, a failure while creating this object is not
            // caught by the handler below.
            DispatchBillPubClass dbpc = p_utility.CreatDispatchBillPubClassObj();
            try
            {
                // Unlike the plan variant, this passes the agreement id, the requesting user id
                // and a table name read from StringTable entry 18752. The result is again not
                // checked.
                bool yesno = BLL_Interface_CommodityDisplayPlan.SetTableStatus(dbpc, model.compid, model.token, model.cdaid, model.userid, StringTable.GetString(18752));
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                Dictionary<string, object> resultobj = GetSaleReachHashObj();
                resultobj = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayAgreementData(pi, model);
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", resultobj);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18779), StringTable.GetString(18858) + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 获取陈列协议的收费单数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            try
            {
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                Dictionary<string, object> resultobj = GetSaleReachHashObj();
                // A plain pass-through: the token decides the context, and the dictionary from the
                // data layer is returned unchanged as the payload.
                resultobj = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayAgreementChargeBillData(pi, model);
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", resultobj);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(18885), StringTable.GetString(18984) + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 获取陈列协议的收费单游离明细数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetCommodityDisplayAgreementChargeBodyData(GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            try
            {
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                Dictionary<string, object> resultobj = GetSaleReachHashObj();
                // Reads the charge-bill detail rows that are not attached to a bill, as the
                // summary describes, and returns them in the same wrapping as the charge-bill
                // header call.
                resultobj = BLL_Interface_CommodityDisplayPlan.GetCommodityDisplayAgreementChargeBodyData(pi, model);
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", resultobj);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(19015), StringTable.GetString(19114) + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 提交陈列协议的收费单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitCommodityDisplayAgreementChargeBill(SubmitCommodityDisplayAgreementChargeBillModel model)
        {
            try
            {
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                bool yesno = DEFAULT_VALUE_TRUE;
                //验证当前的陈列执行编码是否已经提交过
                if (BLL_Interface_CommodityDisplayPlan.SubmitCDAChargeBillIsRepeat(pi, model))
                {
                    return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", SignAndReach.Constant.NumStr.NUM_10028_STR, SignAndReach.Constant.NumStr.NUM_10028_STR);
                }
                yesno = BLL_Interface_CommodityDisplayPlan.SubmitCommodityDisplayAgreementChargeBill(pi, model);
                if (yesno)
                {
                    // On success both detail and payload are NUM_EMPTY_STR. On failure both are
                    // NUM_ZERO_STR, which lets a caller tell the two outcomes apart from either
                    // field.
                    return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", SignAndReach.Constant.NumStr.NUM_EMPTY_STR, SignAndReach.Constant.NumStr.NUM_EMPTY_STR);
                }
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", SignAndReach.Constant.NumStr.NUM_ZERO_STR, SignAndReach.Constant.NumStr.NUM_ZERO_STR);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(19182), StringTable.GetString(19279) + ex.ToString(), "");
            }
        }
        /// <summary>
        /// 提交陈列协议的验收单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject SubmitCommodityDisplayAgreementInspectionBill(SubmitCommodityDisplayAgreementInspectionBillModel model)
        {
            try
            {
                BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
                bool yesno = DEFAULT_VALUE_TRUE;
                // Unlike the charge bill, no duplicate check runs before this write. A false
                // result returns an empty detail and NUM_ZERO_STR as the payload.
                yesno = BLL_Interface_CommodityDisplayPlan.SubmitCommodityDisplayAgreementInspectionBill(pi, model);
                if (yesno)
                {
                    return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", SignAndReach.Constant.NumStr.NUM_EMPTY_STR);
                }
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, "", "", SignAndReach.Constant.NumStr.NUM_ZERO_STR);
            }
            catch (Exception ex)
            {
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(19316), StringTable.GetString(19421) + ex.ToString(), "");
            }
        }

        /// <summary>
        /// 获得B类客户有效的陈列执行数量
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeValidDisplayAgreementCount(GetBTypeValidDisplayAgreementCountModel model)
        {
            // These objects are created before the try block, so a failure while creating them is
            // not converted into an error hash.
            BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
            DataTable dt = GetSaleReachDtObj();
            List<BackBTypeValidDisplayAgreementCountModel> backMList = new List<BackBTypeValidDisplayAgreementCountModel>();
            BackBTypeValidDisplayAgreementCountModel bm = null;
            GraspBaseData gbd = p_utility.CreateGraspBaseDataObj();
            try
            {
                // Returns one summary row per client that has valid displays, with clientcode, num
                // and name columns.
                dt = BLL_Interface_CommodityDisplayPlan.GetValidDataCount_sum(pi, model);//统计B类客户有效陈列数
                // The output list follows the order of model.clientcodes and gets one fresh entry
                // for each requested code.
                for (int i = NumConst.NUM_ZERO_INT; i < model.clientcodes.Length; i++)
                {
                    bm = new BackBTypeValidDisplayAgreementCountModel();
                    for (int j = NumConst.NUM_ZERO_INT; j < dt.Rows.Count; j++)
                    {
                        // Codes are compared as strings, so the request codes must match the
                        // stored clientcode text exactly.
                        if (model.clientcodes[i].ToString().Equals(dt.Rows[j]["clientcode"].ToString()))
                        {
                            bm.clientcode = dt.Rows[j]["clientcode"].ToString();
                            bm.num = dt.Rows[j]["num"].ToString();
                            bm.clientname = dt.Rows[j][SignAndReach.ReturnKey.NAME].ToString();
                            backMList.Add(bm);
                        }
                    }
                    // An empty clientcode means no summary row matched. The entry then gets the
                    // requested code, num "0", and a name looked up as a B-type client. For
                    // example, codes ["101","102"] with a row for 102 at num 3 give 101 with "0"
                    // and its looked-up name, then 102 with "3".
                    if (string.IsNullOrEmpty(bm.clientcode))
                    {
                        bm.clientcode = model.clientcodes[i].ToString();
                        bm.num = NumConst.NUM_ZERO_STR;
                        bm.clientname = gbd.GraspBaseDataTypeID(model.compid, model.token,
                                             GraspBaseDataEnum.GraspClient_B, Convert.ToInt32(model.clientcodes[i].ToString()));
                        backMList.Add(bm);
                    }
                }
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", backMList);
            }
            catch (Exception)
            {
                // The exception is discarded. Every failure, including null clientcodes, returns
                // the fixed code ERROR_RESULT_CODE_10146 with no exception text.
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(19504), ErrorHashObject.ERROR_CODE_OBJ_4 + ErrorConst.ERROR_RESULT_CODE_10146, "");
            }
        }
        /// <summary>
        /// 获得B类客户有效的陈列执行数量和数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeValidDisplayAgreementData(GetBTypeValidDisplayAgreementCountModel model)
        {
            BasePhoneInterface pi = p_utility.CreateBasePhoneInterface(model.token);
            // Only a placeholder; it is replaced by the array that GetValidDatas returns.
            DataTable[] dt = new DataTable[NumConst.TWO_NUM_INT];
            Dictionary<string, object> resultobj = GetSaleReachHashObj();
            GraspBaseData gbd = p_utility.CreateGraspBaseDataObj();

            // The defaults are filled before the query: the requested code, the looked-up client
            // name, num "0" and an empty page table. A client with no valid displays therefore
            // still gets a complete response.
            p_utility.AddDictionaryKeyValue(resultobj, "clientcode", model.clientcode);
            p_utility.AddDictionaryKeyValue(resultobj, SignAndReach.ReturnKey.NAME, gbd.GraspBaseDataTypeID(
                model.compid, model.token,
                GraspBaseDataEnum.GraspClient_B, Convert.ToInt32(model.clientcode)));
            p_utility.AddDictionaryKeyValue(resultobj, "num", NumConst.NUM_ZERO_STR);
            p_utility.AddDictionaryKeyValue(resultobj, SignAndReach.ReturnKey.PAGEINFO, GetSaleReachDtObj());
            try
            {
                dt = BLL_Interface_CommodityDisplayPlan.GetValidDatas(pi, model);
                // At least two tables are needed. Table 0 holds the summary row and table 1 the
                // detail rows. With fewer tables, the defaults set above are returned unchanged.
                if (dt.Count() > NumConst.ONE_NUM_INT)//得到数据
                {
                    if (dt[NumConst.NUM_ZERO_INT].Rows.Count > NumConst.NUM_ZERO_INT)
                    {
                        // Only the first summary row is read; any further rows in table 0 are
                        // ignored.
                        p_utility.UpdDictionaryKeyValue(resultobj, "clientcode", dt[NumConst.NUM_ZERO_INT].Rows[NumConst.NUM_ZERO_INT]["clientcode"].ToString());
                        p_utility.UpdDictionaryKeyValue(resultobj, SignAndReach.ReturnKey.NAME, dt[NumConst.NUM_ZERO_INT].Rows[NumConst.NUM_ZERO_INT][SignAndReach.ReturnKey.NAME].ToString());
                        p_utility.UpdDictionaryKeyValue(resultobj, "num", dt[NumConst.NUM_ZERO_INT].Rows[NumConst.NUM_ZERO_INT]["num"].ToString());
                    }
                    if (dt[NumConst.ONE_NUM_INT].Rows.Count > NumConst.NUM_ZERO_INT)
                    {
                        // The detail table replaces the empty default only when it has rows, so an
                        // empty result keeps the empty table from GetSaleReachDtObj.
                        p_utility.UpdDictionaryKeyValue(resultobj, SignAndReach.ReturnKey.PAGEINFO, dt[NumConst.ONE_NUM_INT]);
                    }
                }
                return new ErrorHashObject().GetErrorHash(StringTable.GetString(3422), "", "", resultobj);
            }
            catch (Exception)
            {
                // As in the count method, the exception is dropped and the caller gets only code
                // 10146.
                return new ErrorHashObject().GetErrorHash(ErrorHashObject.ERROR_CODE_1, StringTable.GetString(19661), ErrorHashObject.ERROR_CODE_OBJ_4 + ErrorConst.ERROR_RESULT_CODE_10146, "");
            }
        }

    }
}
