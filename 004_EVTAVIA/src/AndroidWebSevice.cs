/*
 * Holds private helpers of a partial ASMX web service class. FilterVal strips separator and
 * punctuation characters from a string. ExecProduceColligateSaleData turns one request object into
 * daily summary records. For that, it looks up an entry value for each of several split types and
 * resolves a project name and code for each one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Net.Http;
using Newtonsoft.Json;
using Model;
using BLL;
using BLL.Data;
using BLL.Interface;
using System.Web.Mvc;
using BaseHash;
using Model.def;
using System.Collections.Generic;
using static Model.JsonClass;
using DBUtility;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        public AndroidWebSevice()
        {
        }

        /// <summary>
        /// 用于Jpush标签，屏蔽一些可能混淆的符号
        /// </summary>
        private string FilterVal(string Val)
        {
            // Null and empty input both return an empty string, so callers never receive null.
            if (Val == null)
                return string.Empty;
            if (Val.CompareTo(string.Empty) == 0)
                return string.Empty;
            // Each Replace works on the result of the previous one, so the removals add up. For
            // example, "a_b (c)" loses its underscore, space and both parentheses and becomes
            // "abc".
            string TempStr = Val;
            TempStr = TempStr.Replace("\\", "");
            TempStr = TempStr.Replace("/", "");
            TempStr = TempStr.Replace("_", "");

            TempStr = TempStr.Replace(":", ":");
            TempStr = TempStr.Replace("，", "，");
            TempStr = TempStr.Replace(",", ",");
            TempStr = TempStr.Replace(".", ".");
            TempStr = TempStr.Replace("。", "");
            TempStr = TempStr.Replace(" ", "");
            TempStr = TempStr.Replace("；", "");
            TempStr = TempStr.Replace(";", "");
            TempStr = TempStr.Replace("？", "");
            TempStr = TempStr.Replace("?", "");
            TempStr = TempStr.Replace("（", "");
            TempStr = TempStr.Replace("(", "");
            TempStr = TempStr.Replace("）", "");
            TempStr = TempStr.Replace(")", "");
            return TempStr;
        }


        /// <summary>
        /// 生产汇总当日流量数据
        /// </summary>
        private List<ColligateSaleDlyAccount> ExecProduceColligateSaleData(RootObject back)
        {
            // bi runs the scalar lookup for each type, and bl resolves the project name and code.
            Belrator_BillIndex bi = new Belrator_BillIndex();
            SubmitBill bl = new SubmitBill();
            //总数据
            List<ColligateSaleDlyAccount> ColligateSaleDlyAccountList = new List<ColligateSaleDlyAccount>();

            // Four split models are built. Each uses the same EnterValue, parsed to int from the
            // PW entry of argTran, with the type SD, GK, SC or an empty type in that order. The
            // loop adds at most one record per model, in that same order.
            List<ColligateBillSplitDataModel> CBSDM = new List<ColligateBillSplitDataModel>();

            ColligateBillSplitDataModel TempSplitModel = new ColligateBillSplitDataModel();
            TempSplitModel.EnterValue = back.argTran.ToValue(CV.AuthStr.PW).ToInt();
            TempSplitModel.Type = CV.OutDockBillKey.SD;           
            CBSDM.Add(TempSplitModel);

            TempSplitModel = new ColligateBillSplitDataModel();
            TempSplitModel.EnterValue = back.argTran.ToValue(CV.AuthStr.PW).ToInt();
            TempSplitModel.Type = CV.Oper.GK;
            CBSDM.Add(TempSplitModel);

            TempSplitModel = new ColligateBillSplitDataModel();
            TempSplitModel.EnterValue = back.argTran.ToValue(CV.AuthStr.PW).ToInt();
            TempSplitModel.Type = CV.InPutKey.SC;
            CBSDM.Add(TempSplitModel);

            TempSplitModel = new ColligateBillSplitDataModel();
            TempSplitModel.EnterValue = back.argTran.ToValue(CV.AuthStr.PW).ToInt();
            TempSplitModel.Type = string.Empty;
            CBSDM.Add(TempSplitModel);

            foreach (var CI in CBSDM)
            {
                //获取准入流量
                string InValue = bi.ExecuteScalarString(CV.OutDockBillKey.DELIVER_EnterValue, back.argTran.ToValue(CV.AuthStr.PW), CI.Type);
                // When the trimmed scalar result equals CV.NumberStr.VVV16, that type is skipped
                // and no record is added. The returned list can therefore hold anywhere from zero
                // to four entries.
                if (InValue.ValueToUseTrim() == CV.NumberStr.VVV16)
                    continue;

                string ProjectName = string.Empty;
                string ProjectCode = string.Empty;
                string EnterType = string.Empty;
                //判断流量准入方式，如果是回厂IPC则用回厂IPC否则用查询出来的入场方式
                ColligateSaleDlyAccount tempmodel = new ColligateSaleDlyAccount();

                // The lookup receives the PW string, the current type, the gbtwip value from
                // argExec, an empty Guid, the TruckLineClient equipment ID and the default system
                // parameters. It reports success through its return value and fills the three out
                // strings.
                bool IsTrue = bl.GetProjectNameAndCode(CV.OutDockBillKey.DELIVER_EnterValue, back.argTran.ToValue(CV.AuthStr.PW),
                    CI.Type, back.argExec.ToKV(CV.AuthStr.gbtwip), Guid.Empty,
                    CV.EquipID.TruckLineClient.ToGuid(),
                    CV.SystemConfigParam.DefaultSystemParam,
                    out ProjectName, out ProjectCode, out EnterType);

                if (IsTrue == true)
                {
                    // On success, the record takes the looked-up name and code, with the scalar
                    // lookup result as EnterValue.
                    tempmodel.ProjectName = ProjectName;
                    tempmodel.ProjectCode = ProjectCode;
                    tempmodel.EnterValue = InValue;
                    tempmodel.TodayProductSum = back.argExec.ToKV(CV.AuthStr.gbtwip);
                }
                else
                {
                    // Otherwise the name is fetched from SqlBasis by the PW value, the code stays
                    // empty and EnterValue falls back to the raw PW string. TodayProductSum is the
                    // gbtwip value in both branches.
                    tempmodel.ProjectName = SqlBasis.GetProjectName(back.argTran.ToValue(CV.AuthStr.PW));
                    tempmodel.ProjectCode = string.Empty;                   
                    tempmodel.EnterValue = back.argTran.ToValue(CV.AuthStr.PW);
                    tempmodel.TodayProductSum = back.argExec.ToKV(CV.AuthStr.gbtwip);
                    tempmodel.ProjectCode = string.Empty;
                }
                // A record is added whether the lookup succeeded or not. Only the VVV16 check
                // above drops a type.
                ColligateSaleDlyAccountList.Add(tempmodel);
            }
            return ColligateSaleDlyAccountList;
        }
    }
}
