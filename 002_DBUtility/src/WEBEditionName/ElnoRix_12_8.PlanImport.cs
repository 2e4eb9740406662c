/*
 * Nested helpers for a plan import: a mapper reads fields from files, import rows, data rows and
 * plan objects and resets plan fields from configuration; a row matcher filters rows by a
 * comma-delimited mobile list; an upserter swaps a plan in a list for one with the same BillNo.
 */
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        internal sealed partial class PlanFieldMapper
        {
            internal bool HasFileFlag(FileData T) => T.FileName == "现场施工照片.zip";

            internal string GetFileName(FileData T) => T.FileName;

            internal GroupKey3<string, string, string> BuildPlanKeys(CallPlanningExcelDataModel T)
            {
                // Plans sharing date, user code and user name fall under the same key.
                return new GroupKey3<string, string, string>(T.CusPlanDate, T.UserCode, T.UserName);
            }

            internal string GetRowValue(DataRow T) => DataRowExtensions.Field<string>(T, "CusKeyMtrCode");

            internal void ResetPlanFields(PTypePlanData x)
            {
                // NeedDeliver follows the app setting each reset, while both info codes are
                // cleared.
                x.NeedDeliver = ConvertUtil.ObjectToBoolean((object)ConfigurationManager.AppSettings["ElnoRix12_8UploadPlanStatus"]);
                x.InfoCode = string.Empty;
                x.InfoClassCode = string.Empty;
            }

            internal string GetPlanCode(PTypePlanData n) => n.InfoCode;

            internal string GetPlanName(PTypePlanData n) => n.InfoClassCode;
        }

        internal sealed class MobileRowMatcher
        {
            public string mobile;

            internal bool MatchesMobile(DataRow T)
            {
                string dbString = StringUtils.GetDbString(T["Mobile"]);
                // True when the row's mobile is absent: with mobile ",138,139," a row "139" forms
                // ",139,", is found, and returns false, so mobile needs leading and trailing
                // commas.
                return !this.mobile.Contains(string.Concat(",", dbString, ","));
            }
        }

        internal sealed class CusPlanRecord
        {
            public string CusPlanDate;
            public string UserCode;
            public string UserName;
        }

        internal sealed class PlanEntityUpserter
        {
            public List<PTypePlanData> entity2;

            internal void UpsertEntity(PTypePlanData x)
            {
                PlanMatchContext context = new PlanMatchContext();
                context.Plan = x;
                // Only the first plan with the same BillNo is replaced; if none matches, nothing
                // is added.
                PTypePlanData x1 = ((IEnumerable<PTypePlanData>)this.entity2).FirstOrDefault<PTypePlanData>(new Func<PTypePlanData, bool>(context.MatchesPlan));
                if (x1 == null)
                    return;
                this.entity2.Remove(x1);
                // The replacement goes to the list's end, so the order changes.
                this.entity2.Add(context.Plan);
            }
        }

        internal sealed class PlanMatchContext
        {
            public PTypePlanData Plan;

            internal bool MatchesPlan(PTypePlanData d) => d.BillNo == this.Plan.BillNo;
        }
    }
}
