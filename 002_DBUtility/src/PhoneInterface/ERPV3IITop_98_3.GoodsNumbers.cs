/*
 * Builds and runs inventory queries over rpt_inventory_details_sum that list stock rows matching
 * optional filters from a request model. Each method appends one SQL condition per non-blank field
 * and passes the user values as named parameters. It then opens a database context chosen by the
 * request's DbName and returns the first table of the result. The two GetGoodsNumber variants
 * first look up the product type for EaNumber in bas_products, and drop every filter when that
 * type is "1". The methods are virtual on the shared base class, and the empty ERPV3IITop_98_3
 * part adds nothing to them here.
 */
using DBUtility;
using static Model.JsonClass;
using System;
using System.Data;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 接口对象
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {


    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 质量单校验商品数量
        /// </summary>
        public virtual DataTable BillPTypeCheckGoodsNumber(BillPTypeCheckGoodsNumber Model)
        {
            // Filter text is collected first and attached to the base query afterwards; with no
            // field set it stays empty, and every row with nonzero quantity is returned.
            var strSql = "";
            DataTable dataTable = new DataTable();
            // Convert.ToInt16 of the bool gives 1 only when the field has non-whitespace text, so
            // each block runs only for a supplied field. The braces insert just a constant column
            // name, and the value travels as @Ptnumber.
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(Model.Ptnumber)) == 1)
            {
                strSql += $" AND r.{"p_type"} = @Ptnumber ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(Model.EaNumber)) == 1)
            {
                strSql += $" AND r.{"pt_number"} = @EaNumber ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(Model.EquipmentCode)) == 1)
            {
                // Matches the code anywhere in pro_equipment. Example: EquipmentCode "X" with
                // Ptnumber "A" gives where r.qty <> 0 AND r.p_type = @Ptnumber AND p.pro_equipment
                // LIKE '%' + @EquipmentCode + '%'.
                strSql += $" AND p.{"pro_equipment"} LIKE '%' + @EquipmentCode + '%' ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(Model.ProModel)) == 1)
            {
                strSql += $" AND p.{"pro_sales_model"} LIKE '%' + @ProModel + '%' ";
            }
            // The filters are concatenated after the fixed where clause, which is why each one
            // starts with AND. Rows with negative quantity are kept because the test is <> 0.
            strSql = @"
            select p.pro_center, s1.sto_name, r.p_type, r.inv_code, p.pro_equipment, p.pro_sales_model, p.batch_number, r.pt_number, 
                   p.pt_name, r.color, r.sa_id, s1.sa_name, b.sto_name, p.kuli_days, qityxllongdays
            from rpt_inventory_details_sum r 
            left join bas_stockarea s1 on r.sa_id = s1.sa_id 
            left join bas_stockarea s2 on r.sto_id = s2.sa_id
            left join rpt_inventory_records p on r.pt_number = p.pt_number and r.inv_code = p.relation_code
            left join bas_stover b on b.sto_id = s1.sto_id 
            where r.qty <> 0 " + strSql;
            using (var cnn = this.GetDbContext(Model.DbName))
            {
                // The anonymous object supplies every named parameter that the filters can
                // reference.
                dataTable = cnn.Query(strSql,new { Ptnumber = Model.Ptnumber,EaNumber = Model.EaNumber,EquipmentCode = Model.EquipmentCode,ProModel = Model.ProModel}).Tables[0];
            }
            return dataTable;
        }
        /// <summary>
        /// 查询商品数量
        /// </summary>
        public virtual DataTable GetGoodsNumber(GetGoodsNumberRootObject back)
        {
            DataTable dt = new DataTable();
            var strSql = "";
            var ptNum = string.Empty;
            string col = "";
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.Ptnumber)) == 1)
            {
                strSql += $" and r.{"p_type"}=@Ptnumber ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.EaNumber)) == 1)
            {
                // Unlike the exact match in BillPTypeCheckGoodsNumber, EaNumber is matched here as
                // a substring.
                strSql += $"and r.{"pt_number"} like '%' + @EaNumber + '%' ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.StockName)) == 1)
            {
                strSql += $"and (s1.{"sa_name"} like '%' + @StockName + '%' or s1.{"sa_number"} like '%' + @StockName + '%') ";
            }
            using (var cnn = this.GetDbContext(back.DbName))
            {
                var cus = "select p_type from " + "bas_products" + " where PT_NUMBER=@Number";
                // Reads the p_type of the product whose PT_NUMBER equals EaNumber; this lookup
                // runs even when EaNumber is blank.
                ptNum = cnn.ExecuteSingle<string>(col, cus, new { Number = back.EaNumber }, null, null, CommandType.Text);
                // A product type of "1" clears all filters, so the result becomes every stock row
                // with positive quantity. Any other value, or no match, keeps the filters.
                if (String.Equals(ptNum, "1"))
                {
                    strSql = "";
                }
                // Only rows with qty > 0 are listed, so negative balances are left out, unlike the
                // <> 0 test in the other two queries.
                var strSqlv = $@"select r.pt_number,r.{"p_type"} from {"rpt_inventory_details_sum"}  as r
                                 left join {"inv_stockarea"} as s1 
                                 on r.{"sa_id"}=s1.{"sa_id"}
                                 where r.{"qty"} >0 {strSql} ";
                dt = cnn.Query(strSqlv, new { Ptnumber = back.Ptnumber, EaNumber = back.EaNumber, StockName = back.StockName }).Tables[0];
            }
            return dt;
        }
        /// <summary>
        /// 库存专用查询商品数量
        /// </summary>
        public virtual DataTable GetPtypeGoodsNumberStockQty(GetGoodsNumberRootObject back)
        {
            DataTable dt = new DataTable();
            var strSql = "";
            var ptNum = string.Empty;
            var col = "";
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.Ptnumber)) == 1)
            {
                strSql += $" and r.{"p_type"}=@Ptnumber ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.EaNumber)) == 1)
            {
                strSql += $"and r.{"pt_number"} like '%' + @EaNumber + '%' ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.StockName)) == 1)
            {
                strSql += $"and (s1.{"sa_name"} like '%' + @StockName + '%' or s1.{"sa_number"} like '%' + @StockName + '%') ";
            }
            // Restricts rows to one warehouse id on r.sto_id.
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.StoverId)) == 1)
            {
                strSql += $"and r.{"sto_id"}=@StoverId ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.BeginTime)) == 1)
            {
                // BeginTime is compared for equality with p.checkout_state, not with a date
                // column.
                strSql += $"and p.{"checkout_state"}=@BeginTime ";
            }
            if (Convert.ToInt16(!string.IsNullOrWhiteSpace(back.EquipmentCode)) == 1)
            {
                strSql += $"and p.{"pro_equipment"} like '%' + @EquipmentCode + '%' ";
            }
            using (var cnn = this.GetDbContext(back.DbName))
            {
                var cus = "select p_type from " + "bas_products" + " where PT_NUMBER=@Number";
                ptNum = cnn.ExecuteSingle<string>(col, cus, new { Number = back.EaNumber }, null, null, CommandType.Text);
                // This is the same reset as in GetGoodsNumber: a product type of "1" discards
                // every filter above, including StoverId and EquipmentCode.
                if (String.Equals(ptNum, "1"))
                {
                    strSql = "";
                }
                // The column names are constant strings, so the text equals a plain select list.
                // s2 joins on r.sto_id to supply sto_name, and b gives the warehouse of s1.
                // qityxllongdays is a quoted literal, so each row carries that text.
                var strSqlv = $@"select p.{         "pro_summary"} as {  "pro_center"  } ,s2.{"sa_name"} as {"sto_name"},r.{          "p_type"} ,{ "inv_code   "} ,p.{             "pro_equipment"} ,p.{       "pro_sales_model"} 
                                 ,{     "batch_number"} ,r.{  "pt_number"} ,p.{  "pt_name"}   ,r.{"color"},r.{"sa_id"},s1.{"sa_name"} ,b.{"sto_name"} ,p.{"kuli_days"},r.{"qty"} ,p.{  "pro_seq"} ,p.{"pro_summary_remark"}
                                 ,p.{"warehousing_date"} ,'qityxllongdays' as {  "qityxllongdays"}
                                 from {"rpt_inventory_details_sum"} as r 
                                 left join {"inv_stockarea"} as s1 
                                 on r.{"sa_id"}=s1.{"sa_id"}
                                left join {"inv_stockarea"} as s2 
                                on r.{"sto_id"}=s2.{"sa_id"}
                                left join {"inv_stover"} as b 
                                on b.{"sto_id"}=s1.{"sto_id"}
                                left join {"rpt_inventory_records"} as p 
                                on r.{"pt_number"}=p.{"pt_number"} and r.{"inv_code"}=p.{"relation_code"}
                  where r.{"qty"} <>0   {strSql} ";
                // The six parameters match the six optional filters built above.
                dt = cnn.Query(strSqlv, new { Ptnumber = back.Ptnumber, EaNumber = back.EaNumber, StockName = back.StockName, StoverId = back.StoverId, BeginTime = back.BeginTime, EquipmentCode = back.EquipmentCode }).Tables[0];
            }
            return dt;
        }
    }
}
