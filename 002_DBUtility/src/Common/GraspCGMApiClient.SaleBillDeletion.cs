/*
 * Deletes a sale bill's plug detail rows and marks its API record deleted, and loads a bill header
 * by VchCode together with its detail lines and settlement payments. DeleteSaleBill runs two
 * statements on one context: the delete, then the soft-delete update. GetGraspCGMBillData builds
 * three queries that share one parameter set. It reads the header first and loads details and
 * payments only when a header is found.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.Caching;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;

namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {
        public void DeleteSaleBill(string VchCode)
        {
            var sb = new StringBuilder();
            var sb1 = sb.Append("DELETE FROM DlyBillPlugDtl");
            // Every row whose VchCode matches is removed, whatever its BillID.
            var sb2 = sb.Append(" WHERE VchCode=@VchCode");
            // The API record is flagged, not removed, and only for rows with the sale bill type
            // and ServiceID 1.
            var sql = ";Update H_CGMAPI SET IsDeleted=1 WHERE BillTypeID=@BillTypeID AND VchCode=@VchCode AND ServiceID=1";
            using (var db = new DbContext(SysHelper.DBContext, GetType()))
            {
                // The delete runs first and the update second, both through the same context.
                db.Execute(sb.ToString(), new { VchCode = VchCode }, null, null, CommandType.Text);
                db.Execute(sql, new { VchCode = VchCode, BillTypeID = BillTypeIDDefine.BILL_TYPE_SALE }, null, null, CommandType.Text);
            }
        }

        /// <summary>
        /// 根据小票号获取单据
        /// </summary>
        /// <param name="VchCode">小票号</param>
        /// <param name="BillTypeID">1.销售；2.退货；5.满赠；</param>
        /// <returns></returns>
        private DlyNdxModel GetGraspCGMBillData(string VchCode, int BillTypeID)
        {
            var exp = new
            {
                VchCode = VchCode,
                BillTypeID = BillTypeID,
            };
            DlyNdxModel ndxModel = null;
            // This one parameter set feeds all three queries, although the gift header query reads
            // only VchCode from it.
            var param = new SqlDbParameters();
            param.Add("VchCode", exp.VchCode);
            param.Add("BillTypeID", exp.BillTypeID);
            var sbndx = new StringBuilder();
            var sbbak = new StringBuilder();
            var sbSettle = new StringBuilder();
            if (exp.BillTypeID == BillTypeIDDefine.BILL_TYPE_GIFT)
            {
                // The gift header joins the gift rule columns, with BillType matched against the
                // numeric BillTypeID written straight into the SQL text. It filters on VchCode
                // alone, not on BillTypeID.
                sbndx.Append(string.Join(" ", "SELECT a.*,b.GiftRuleType,b.FreeQty,b.FreeRuleQty,b.ActDiscSumBaseBal,b.GiftRuleSum FROM", BillTypeIDDefine.BILL_TABLE_NDX,
                    " a LEFT JOIN ", BillTypeIDDefine.BILL_TABLE_GIFT_BILL_INFO, " b ON a.VchCode=b.VchCode AND b.BillType=", exp.BillTypeID,
                    " WHERE a.VchCode=@VchCode"));
            }
            else
            {
                // For other types the header comes straight from the index table, filtered by both
                // VchCode and BillTypeID.
                var ndx = sbndx.Append("SELECT");
                var ndx1 = sbndx.Append(" a.*");
                ndx1 = sbndx.Append(" FROM ");
                ndx1 = sbndx.Append(BillTypeIDDefine.BILL_TABLE_NDX);
                var ndx2 = sbndx.Append(" a");
                ndx2 = sbndx.Append(" WHERE a.VchCode=@VchCode AND a.BillTypeID=@BillTypeID");
            }
            // Detail lines are tied to the header by a.ID = b.SourceUID, and every column of the
            // detail table is returned.
            var sb = sbbak.Append("SELECT").Append(" b.*");
            var sb1 = sb.Append(" FROM ");
            sb1 = sb.Append(BillTypeIDDefine.BILL_TABLE_NDX);
            var sb2 = sb.Append(" a Inner Join ");
            sb1 = sb.Append(BillTypeIDDefine.BILL_TABLE_NDX_Detail);
            sb2 = sb.Append(" b ON a.ID=b.SourceUID WHERE a.VchCode=@VchCode AND a.BillTypeID=@BillTypeID");
            // The settlement query is joined the same way but returns only the payment method,
            // amount and card number of each payment row.
            var sb3 = sbSettle.Append("SELECT").Append(" c.PayMethodID,c.SettlePayAmt,c.PayCardNo");
            var sb4 = sb3.Append(" FROM ");
            sb4 = sb3.Append(BillTypeIDDefine.BILL_TABLE_NDX);
            var sb5 = sb3.Append(" a Inner Join ");
            sb4 = sb3.Append(BillTypeIDDefine.BILL_TABLE_NDX_Detail_Settle);
            var sb6 = sb3.Append(" c ON a.ID=c.SourceUID WHERE a.VchCode=@VchCode AND a.BillTypeID=@BillTypeID");
            using (var db = new DbContext(SysHelper.DBContext, GetType()))
            {
                //2020年4月16日 支持赠品
                if (exp.BillTypeID == BillTypeIDDefine.BILL_TYPE_GIFT)
                {
                    // Takes the first matching header, or null when there is none.
                    ndxModel = db.QueryFirstOrDefault<DlyNdxModel>(sbndx.ToString(), param, null, null, CommandType.Text);
                }
                else
                {
                    ndxModel = db.QueryFirstOrDefault<DlyNdxModel>(sbndx.ToString(), param, null, null, CommandType.Text);
                }
                // When no header is found, details and payments are never queried and null is
                // returned.
                if (ndxModel != null)
                {
                    ndxModel.bakDlyDetailList = db.Query<BakDlyModel>(sbbak.ToString(), param, null, true, null, CommandType.Text).ToList();
                    ndxModel.SettleModelList = db.Query<SettleModel>(sbSettle.ToString(), param, null, true, null, CommandType.Text).ToList();
                    // Each detail line is passed to InitBakDlyStatusFlow2Model only when the count
                    // is strictly greater than BILL_COUNT_DEFINE. At exactly that count, no line
                    // is processed.
                    if (ndxModel?.bakDlyDetailList?.Count() > BillTypeIDDefine.BILL_COUNT_DEFINE)
                    {
                        ndxModel?.bakDlyDetailList.ForEach(x => InitBakDlyStatusFlow2Model(x));
                    }
                }
            }
            return ndxModel;
        }
    }
}
