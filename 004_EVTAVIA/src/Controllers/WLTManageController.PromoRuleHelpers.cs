using System;
using System.Data;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The outcomes HandleGraspPay reports: rows were updated, or none were.</summary>
        private const int Tips_nUpdateFlagCount = 1;
        private const int Tips_iFailedCount = 0;

        /// <summary>The description of HandleGraspPay's outcome: the action's own success text, or the confirm-failed text.</summary>
        private static string Tips(string flag, int outcome)
        {
            return outcome == Tips_iFailedCount ? "确定失败" : flag;
        }

        /// <summary>Appended to the rule INSERT so the batch returns the new rule's id.</summary>
        private const string SelectIdentitySql = " select SCOPE_IDENTITY();";

        /// <summary>The signed-in user (rule-setting actions).</summary>
        public WebUser CurrentUserInfo { get { return CurrentUser; } }

        /// <summary>The helper of the account set's database.</summary>
        private DbHelperSQL GetDbHelperMis() { return new DbHelperSQL(ConnectionString, DbName); }

        /// <summary>A promotion rule's stored values.</summary>
        public class PromoRuleInfo
        {
            public string Name { get; set; }
        }

        /// <summary>The stored rule of that id (empty values when there is none).</summary>
        private PromoRuleInfo GetPromoerule(int ruleId)
        {
            using (DbContext db = new DbContext(ConnectionString, DbName))
                return new PromoRuleInfo { Name = db.ExecuteSingle<string>(null, "select Name from p_PromoRules where ID=@ruleId", new { ruleId }) };
        }

        /// <summary>Clears the relation rows (groups, brand limits, stores, counters) of the rule being edited.</summary>
        private void EditPromoRule(RALMEVELManageController.UpdatePromoRule_Request model)
        {
            using (DbContext db = new DbContext(ConnectionString, DbName))
                db.Execute("delete from dbo.p_PromoGroup where PID=@PID;delete from dbo.p_BrandLimit where PID=@PID;" +
                    "delete from dbo.p_PromoRulesStock where PID=@PID;delete from dbo.p_PromoRulesCounter where PID=@PID;", new { PID = model.Ruleid });
        }

        /// <summary>The success reply carrying data.</summary>
        private string ReturnData(object data)
        {
            return JsonConvert.SerializeObject(new { status = RRException.SUB_STATUS_OK, msg = "", data });
        }

        /// <summary>The failure reply: its status, text and the exception's message.</summary>
        private string GetApiReturnJsonString(int status, string text, Exception ex)
        {
            return JsonConvert.SerializeObject(new { status, msg = text, data = ex == null ? "" : ex.Message });
        }
    }
}
