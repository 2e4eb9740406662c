/*
 * Builds and runs a SQL Server query that lists sales per company and product type for the phone
 * interface, returning rows mapped to GetDaySalePTypeListData. GetDaySaleList assembles the query
 * from four pieces: a company-scope prefix, a product filter, a select head chosen by model.type,
 * and a join and grouping tail chosen by model.showtype. The SQL text is assembled entirely as a
 * string and only then sent through MsSqlContext. ToGuidInList cleans the comma-separated
 * category-2 ids before they are placed into an in list.
 */
using System;
using DBUtility.Common;
using static Model.JsonClass;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        //日销售
        public override List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model)
        {
            // The company scope from KcywheresToWhere becomes isWhere: the literal scopes turn
            // into " and 1=1" or " and 1=2", and any other result leaves a bare " and " for the
            // next condition to follow.
            string isWhere = string.Empty;
            string appendWhere = KcywheresToWhere(model.companyguid);
            if(appendWhere == "1=1") isWhere = " and 1=1";
            else if(appendWhere == "1=2") isWhere = " and 1=2";
            else isWhere = " and ";

            // Starting from "1=1" lets every later filter be appended uniformly with a leading "
            // and ".
            string whereStr = "1=1";
            if (!string.IsNullOrWhiteSpace(model.ptypecat))
                whereStr = whereStr + GetInStr(true, "p.PTypeCat", "and", model.ptypecat);
            string ptypecat;
            // When ptypecatids is supplied, it is replaced by the ids from
            // GetStoreProcPTypeCatIds, and the model itself is overwritten with them.
            if (!string.IsNullOrWhiteSpace(model.ptypecatids))
            {
                ptypecat = GetStoreProcPTypeCatIds(model.companyguid, model.userguid);
                model.ptypecatids = ptypecat;
            }
            // ptypecatids is concatenated directly into the in list, whatever it holds at this
            // point.
            whereStr = whereStr + " and p.PTypeCat in (" + model.ptypecatids + ")";
            // The group condition is wrapped in parentheses so any "or" inside it stays within
            // this one filter.
            string groupWhere = KcywheresToWhere4(model.companyguid);
            if (!string.IsNullOrWhiteSpace(groupWhere))
                whereStr = whereStr + " and (" + groupWhere + ") ";
            // Only entries that parse as GUIDs reach this in list, because they are filtered
            // through ToGuidInList.
            if (!string.IsNullOrWhiteSpace(model.ptypecat2ids))
                whereStr = whereStr + " and pmms.PTypeCat2GUID in (" + ToGuidInList(model.ptypecat2ids) + ")";

            string where1 = "";
            string where2 = "";
            string where3 = "";
            string storeWhere = "";
            string allWhere = "";
            // where1 to where3 stay empty, so allWhere ends up equal to the store filter alone.
            storeWhere = GetStoreWhere(model.companyguid, "c.CompanyGUID", "cp.CGroupGUID", model.userguid);
            allWhere = where1 + where2 + where3 + storeWhere;

            // Any showtype other than "2" sums sale amount; "2" sums pack count, for example
            // aliasing the total as SaleCount.
            string sumField = "LocalSaleAmt";//1金额，2数量
            string sumAlias = "SaleAmt";
            if (model.showtype == "2")
            {
                sumField = "PackCount";
                sumAlias = "SaleCount";
            }

            StringBuilder sql = new StringBuilder();
            // type "1" selects company plus product columns limited by an h_PType2SaleMonster
            // subquery, type "2" selects company columns only, and anything else selects company
            // plus product with not-null checks.
            if (model.type == "1")
            {
                string saleWhere = string.Empty;
                // saleWhere1 tests the sales subquery b and saleWhere2 tests the returns subquery
                // tkth; with showtype "2" the first yields " and isnull(b.PackCount,0)<>0 ".
                string saleWhere1 = string.Format(" and isnull(b.{0},0)<>0 {1}", sumField, model.showtype == "2" ? "" : sumField);
                string saleWhere2 = string.Format(" and isnull(tkth.{0},0)<>0 {1}", sumField, model.showtype == "2" ? "" : sumField);
                string companyWhere = appendWhere;
                // Scope "1=1" checks sales only, "1=2" checks both conditions one after the other,
                // and any other scope checks returns only.
                switch (companyWhere)
                {
                    case "1=1":
                        saleWhere = saleWhere1;
                        break;
                    case "1=2":
                        saleWhere = saleWhere1 + saleWhere2;
                        break;
                    default:
                        saleWhere = saleWhere2;
                        break;
                }
                sql.AppendFormat("select cp.CGroupName,c.*,p.PTypeCode,p.PTypeBarCode,p.PTypeName,p.PTypeGUID from b_company as c where 1=1" + isWhere
                    + " c.CompanyGUID in (select pmms.CompanyGUID from h_PType2SaleMonster as pmms where 1=1 " + allWhere
                    + ") and {0} {1} ",
                    whereStr, saleWhere, sumField, model.showtype == "2" ? "" : sumField,
                    model.showtype == "2" ? "" : ",sum(sd.CostAmt) as CostAmt", sumAlias);
            }
            else if (model.type == "2")
            {
                string saleWhere = string.Empty;
                string saleWhere1 = string.Format(" and isnull(b.{0},0)<>0 {1}", sumField, model.showtype == "2" ? "" : sumField);
                string saleWhere2 = string.Format(" and isnull(tkth.{0},0)<>0 {1}", sumField, model.showtype == "2" ? "" : sumField);
                string companyWhere = appendWhere;
                switch (companyWhere)
                {
                    case "1=1":
                        saleWhere = saleWhere1;
                        break;
                    case "1=2":
                        // Unlike type "1", type "2" joins the two conditions with " or " under
                        // scope "1=2".
                        saleWhere = saleWhere1 + " or " + saleWhere2;
                        break;
                    default:
                        saleWhere = saleWhere2;
                        break;
                }
                // Placeholders receive whereStr, saleWhere, the cost column fragment (empty for
                // counts) and sumAlias, in that order.
                sql.AppendFormat("select cp.CGroupName,c.* from b_company as c where 1=1 " + allWhere + " and {0} {1} {2} {3} ",
                    whereStr, saleWhere, model.showtype == "2" ? "" : ",sum(sd.CostAmt) as CostAmt", sumAlias);
            }
            else
            {
                sql.AppendFormat("select cp.CGroupName,c.*,p.PTypeCode,p.PTypeBarCode,p.PTypeName,p.PTypeGUID from b_company as c where {0}" + isWhere
                    + " c.CompanyGUID is not null" + isWhere
                    + " pmms.CompanyGUID is not null" + isWhere
                    + " p.PTypeGUID is not null " + allWhere
                    + " {1} {2} {3} ",
                    whereStr, sumField, model.showtype == "2" ? "" : sumField,
                    model.showtype == "2" ? "" : ",sum(sd.CostAmt) as CostAmt");
            }
            // The count tail joins sales (VouchType 200) and returns (VouchType 220) per company
            // and product. The amount tail joins only the amount and cost sales subquery.
            if (model.showtype == "2")
            {
                sql.Append("");
                sql.Append("left join (select ca.CGroupName,ca.CompanyGUID from b_CompanyGroup as ca) as cp on c.CompanyGUID=cp.CompanyGUID ");
                sql.Append("left join h_PType2SaleMonster as pmms on c.CompanyGUID=pmms.CompanyGUID ");
                sql.Append("left join b_ptype as p on p.ptypeguid=pmms.ptypeguid ");
                sql.Append("left join (select sd.CompanyGUID,sd.PTypeGUID,sum(sd.PackCount) as saleCount from h_saletypeitem as sd ");
                sql.Append("where sd.VouchType=200 group by sd.CompanyGUID,sd.PTypeGUID) as b on c.CompanyGUID=b.CompanyGUID and pmms.ptypeguid=b.ptypeguid ");
                sql.Append("left join (select pt.CompanyGUID,pt.PTypeGUID,sum(pt.ReturnCount) as num from h_saletypeitem as pt ");
                sql.Append("where pt.VouchType=220 group by pt.CompanyGUID,pt.PTypeGUID) as tkth on c.CompanyGUID=tkth.CompanyGUID ");
                sql.Append("and pmms.ptypeguid=tkth.PTypeGUID ");
                // Rows are grouped per company and product, then ordered by company and barcode.
                sql.Append("group by pmms.CompanyGUID,pmms.PTypeGUID ");
                sql.Append("order by c.CompanyGUID asc ");
                sql.Append(",p.PTypeBarCode asc");
            }
            else
            {
                sql.Append("");
                sql.Append("left join (select ca.CGroupName,ca.CompanyGUID from b_CompanyGroup as ca) as cp ");
                sql.Append("on c.CompanyGUID=cp.CompanyGUID ");
                sql.Append("left join b_ptype as p on p.ptypeguid=pmms.ptypeguid ");
                sql.Append("left join (select sum(sd.LocalSaleAmt) as saleAmt, sum(sd.CostAmt) as costAmt, sd.CompanyGUID, sd.PTypeGUID ");
                sql.Append("from h_saletypeitem as sd where sd.VouchType=200 group by sd.CompanyGUID,sd.PTypeGUID ");
                sql.Append(") as b on c.CompanyGUID=b.CompanyGUID and pmms.ptypeguid = b.ptypeguid ");
                sql.Append("group by pmms.CompanyGUID,pmms.PTypeGUID ");
                sql.Append("order by c.CompanyGUID asc");
                sql.Append(",p.PTypeBarCode asc");
            }
            List<GetDaySalePTypeListData> list = new List<GetDaySalePTypeListData>();
            // The context is built from the configured connection string and the company guid.
            // ToList reads every row before the using block disposes the connection.
            using (DbContext db = new MsSqlContext(ConfigHelper.GetConnectionString(), model.companyguid))
            {
                list = db.Query<GetDaySalePTypeListData>(sql.ToString()).ToList();
            }
            return list;
        }

        /// <summary>
        /// The caller only passes non-blank text, so the Split call always has a string to work on.
        /// </summary>
        private static string ToGuidInList(string ids)
        {
            List<string> items = new List<string>();
            foreach (string item in ids.Split(','))
            {
                // Whitespace is trimmed both before and after the quotes, so an entry such as "
                // 'guid' " reduces to the bare guid.
                string value = item.Trim().Trim('\'').Trim();
                Guid guid;
                // Non-GUID entries are dropped without an error, and each kept value is wrapped in
                // single quotes again.
                if (Guid.TryParse(value, out guid))
                    items.Add("'" + value + "'");
            }
            // With no valid ids the list becomes NULL, so "in (NULL)" matches no rows and the
            // query text remains valid.
            return items.Count > 0 ? string.Join(",", items) : "NULL";
        }
    }
}
