/*
 * Builds and runs one SQL query that lists products as unit-and-price rows for a store, filtered
 * by search text, brands, kind, date, price area and plugin tags, and ranked by how the search
 * text matched. The method first picks plugin tag ids from the DelID result for the store. It then
 * writes defaults for kind and usertime back into the caller's model. Next it joins several SELECT
 * branches, chosen by model.aea, with union all and wraps them in one outer filter. Last it runs
 * the query through Dapper on a connection opened for model.storeId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DBUtility;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 商品销售单位售价明细查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual List<GetDaySalePTypeUnitPriceDetailOutputDto> GetDaySalePTypeUnitPriceDetail(GetDaySalePTypeUnitPriceDetailInputDto model)
        {
            // These ids feed @tagList in the not-in subquery near the end, so products tagged with
            // any of them are left out of the result.
            List<string> tagList = new List<string>();

            String DelStoreId = DelID(model.storeId);
            // DelID returns a value wrapped in single quotes. '2' adds one tag, '3' adds two tags,
            // and any other value adds only the dbo_relation_table_3 tag. Each enum value is cast
            // to int and joined with "" to get its numeric text.
            if (DelStoreId == "'2'")
            {
                tagList.Add((int)插件名称枚举.dbo_relation_table_1cw.是 + "");
            }
            else if (DelStoreId == "'3'")
            {
                tagList.Add((int)插件名称枚举.dbo_relation_table_3.是 + "");
                tagList.Add((int)插件名称枚举.dbo_relation_table_1cw.是 + "");
            }
            else
            {
                tagList.Add((int)插件名称枚举.dbo_relation_table_3.是 + "");
            }
            StringBuilder cateWhere = new StringBuilder();
            // Kind is filled in only when it is null or empty, and it is written into the model,
            // so the caller's object changes too.
            if (string.IsNullOrEmpty(model.kind))
            {
                model.kind = GetKind(model.storeId, model.hostfilcode);
            }
            // cateWhere is added to the where clause of every union branch, so one search term is
            // matched against product code, name, id or bar code in all of them.
            if (!string.IsNullOrWhiteSpace(model.ptype))
            {
                cateWhere.AppendLine(" and (p.f_ptype like '%' + @ptype + '%' or p.f_name like '%' + @ptype + '%' or p.f_id like '%' + @ptype + '%' or pb.f_bar like '%' + @ptype + '%')");
            }
            // The brand list is pasted straight into the SQL inside in (...), so it must already
            // be a comma-separated list of SQL literals.
            string brandss = GetPPPP(model.storeId);
            if (!string.IsNullOrWhiteSpace(brandss))
            {
                cateWhere.AppendLine(" and p.f_ppid in (" + brandss + ")");
            }
            // With no usertime, today in yyyy-MM-dd is used. The outer filter adds one day to it,
            // so rows changed any time on that day still pass.
            if (string.IsNullOrEmpty(model.usertime))
            {
                model.usertime = DateTime.Now.ToString("yyyy-MM-dd");
            }
            // This fragment follows "where 1 = 1" in the outer subquery, so it must be empty or
            // start with a connective such as and.
            string pricearea = GetPriceArea(model.storeId, "", "", model.hostfilcode);

            // The two select heads differ only in where f_changetime comes from: product rows use
            // the product table, and store rows use the store table.
            string selectPtype = " select p.f_id,p.f_ptype,p.f_name,p.f_smallunit,p.f_cate,p.f_changetime,p.f_statid,p.f_pipflag,p.f_ptypeproperty,p.f_kind, ";
            string selectStore = " select p.f_id,p.f_ptype,p.f_name,p.f_smallunit,p.f_cate,s.f_changetime,p.f_statid,p.f_pipflag,p.f_ptypeproperty,p.f_kind, ";
            string barColumn = " pb.f_bar, ";
            string barColumnOrEmpty = " isnull(pb.f_bar,'') as f_bar, ";
            // Each unit fragment aliases its columns to f_unit and f_price. That keeps every union
            // branch at the same thirteen columns in the same order.
            string smallUnit = " p.f_smallunit as f_unit, p.f_bztprice as f_price ";
            string middleUnit = " p.f_middleunit as f_unit, p.f_middleprice as f_price ";
            string bigUnit = " p.f_bigunit as f_unit, p.f_bigprice as f_price ";
            string retailUnit = " p.f_smallunit as f_unit, p.f_retailprice as f_price ";
            string memberUnit = " p.f_smallunit as f_unit, p.f_memberprice as f_price ";
            string tradeUnit = " p.f_smallunit as f_unit, p.f_tradeprice as f_price ";
            string storeUnit = " s.f_unit as f_unit, s.f_price as f_price ";
            string fromPtype = " from t_pos_base_ptype p left join t_pos_ptype_bar pb on p.f_id = pb.f_id ";
            string fromStore = " from t_pos_base_store s inner join t_pos_base_ptype p on s.f_ptype = p.f_id left join t_pos_ptype_bar pb on p.f_id = pb.f_id ";
            string fromQyStore = " from t_pos_qy_base_store s inner join t_pos_base_ptype p on s.f_ptype = p.f_id left join t_pos_ptype_bar pb on p.f_id = pb.f_id ";
            // These are appended to the left join's on clause, so only the bar code for that unit
            // joins. Without them each product row would repeat once per bar code.
            string joinSmall = " and pb.f_unit = p.f_smallunit ";
            string joinMiddle = " and pb.f_unit = p.f_middleunit ";
            string joinBig = " and pb.f_unit = p.f_bigunit ";
            string wherePtype = " where p.f_appflag = '1' ";
            string whereStore = " where p.f_appflag = '1' and s.f_inmark = 'F' ";
            // Both clauses are omitted when model.pricearea is empty. The big-unit clause also
            // drops products with no big unit.
            string priceAreaWhere = string.IsNullOrEmpty(model.pricearea) ? "" : " and p.f_pricearea in @pricearea ";
            string bigAreaWhere = string.IsNullOrEmpty(model.pricearea) ? "" : " and isnull(p.f_bigunit,'') <> '' and p.f_pricearea in @pricearea ";
            string closePtype = " and isnull(p.f_pflag,'0') = '0' ";
            string closeBar = " and isnull(pb.f_bar,'') <> '' ";
            string closeStore = " and isnull(s.f_price,0) <> 0 ";
            string directOut = " and p.f_statid <> 'K' ";
            string unionAll = " union all ";

            StringBuilder sql = new StringBuilder();
            // The result is capped at 35000 rows. bz4 ranks each row by where @ptype matched:
            // product code -1, bar code 0, name 1, otherwise 2. The final order by uses this rank.
            sql.Append(" select top 35000 f_z.f_id,f_z.f_ptype,f_z.f_name,f_z.f_smallunit,f_z.f_cate,f_z.f_bar,f_z.f_unit,f_z.f_price, ");
            sql.Append(" case when f_z.f_ptype like '%' + @ptype + '%' then -1 when f_z.f_bar like '%' + @ptype + '%' then 0 ");
            sql.Append(" when f_z.f_name like '%' + @ptype + '%' then 1 else 2 end as bz4, ");
            // f_cate '1' and '3' get text labels, and every other value becomes '0'.
            sql.Append(" case when f_z.f_cate = '1' then '商品' ");
            sql.Append(" when f_z.f_cate = '3' then '变价商品' else '0' end as f_type ");
            sql.Append(" from ( ");
            // Three branches give the standard small, middle and big unit prices, each with its
            // own unit's bar code.
            if (model.aea == "1")
            {
                sql.Append(selectPtype + barColumn + smallUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closePtype);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumn + middleUnit);
                sql.Append(fromPtype + joinMiddle);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closePtype);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumn + bigUnit);
                sql.Append(fromPtype + joinBig);
                sql.Append(wherePtype + cateWhere);
                sql.Append(bigAreaWhere + closePtype);
            }
            else if (model.aea == "2")
            {
                // In this mode a missing bar code becomes '', but closeBar then keeps only rows
                // that have one. Store price rows come from t_pos_qy_base_store. One big-unit
                // branch joins the small unit's bar code. The next joins the big unit's own bar
                // code and excludes statid K.
                sql.Append(selectPtype + barColumnOrEmpty + retailUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + smallUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + middleUnit);
                sql.Append(fromPtype + joinMiddle);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + memberUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + tradeUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + bigUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(bigAreaWhere + closeBar);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumnOrEmpty + bigUnit);
                sql.Append(fromPtype + joinBig);
                sql.Append(wherePtype + cateWhere);
                sql.Append(bigAreaWhere + closeBar + directOut);
                sql.Append(unionAll);
                sql.Append(selectStore + barColumnOrEmpty + storeUnit);
                sql.Append(fromQyStore);
                sql.Append(whereStore + cateWhere);
                sql.Append(priceAreaWhere + closeStore);
                sql.Append(unionAll);
                sql.Append(selectStore + barColumnOrEmpty + tradeUnit);
                sql.Append(fromQyStore);
                sql.Append(whereStore + cateWhere);
                sql.Append(priceAreaWhere + closeStore);
            }
            else
            {
                // The default mode has six branches. They cover retail, member, trade and big-unit
                // prices from the product table, plus store price and trade price from
                // t_pos_base_store, where rows with a zero store price are dropped.
                sql.Append(selectPtype + barColumn + retailUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closePtype);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumn + memberUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closePtype);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumn + tradeUnit);
                sql.Append(fromPtype + joinSmall);
                sql.Append(wherePtype + cateWhere);
                sql.Append(priceAreaWhere + closePtype);
                sql.Append(unionAll);
                sql.Append(selectPtype + barColumn + bigUnit);
                sql.Append(fromPtype + joinBig);
                sql.Append(wherePtype + cateWhere);
                sql.Append(bigAreaWhere + closePtype + directOut);
                sql.Append(unionAll);
                sql.Append(selectStore + barColumn + storeUnit);
                sql.Append(fromStore);
                sql.Append(whereStore + cateWhere);
                sql.Append(priceAreaWhere + closeStore);
                sql.Append(unionAll);
                sql.Append(selectStore + barColumn + tradeUnit);
                sql.Append(fromStore);
                sql.Append(whereStore + cateWhere);
                sql.Append(priceAreaWhere + closeStore);
            }
            // Every outer condition below applies to the union result aliased f_z.
            sql.Append(" ) f_z ");
            sql.Append(" where f_z.f_kind = @kind ");
            // Only product ids that also pass the price-area fragment from GetPriceArea remain.
            sql.Append(" and f_z.f_id in (select f_id from t_pos_base_ptype where 1 = 1 " + pricearea);
            sql.Append(" ) ");
            // A null or empty onlyhead turns off the category filter. Otherwise f_cate must
            // contain it as a substring.
            sql.Append(" and f_z.f_changetime < dateadd(d, 1, convert(datetime, @usertime, 111)) and (isnull(@onlyhead,'') = '' or f_z.f_cate like '%' + @onlyhead + '%') ");
            sql.Append(" and f_z.f_id not in (select f_ptype from t_pos_ptype_plugin where f_plugin in @tagList) ");
            // Each optional filter is added only when its model field is non-empty. When a field
            // is empty, AppendLine adds just a line break.
            sql.AppendLine(string.IsNullOrEmpty(model.statid) ? "" : " and f_z.f_statid = @statid ");
            sql.AppendLine(string.IsNullOrEmpty(model.UponFlag) ? "" : " and f_z.f_pipflag = @UponFlag ");
            sql.AppendLine(string.IsNullOrEmpty(model.PtypeProperty) ? "" : " and f_z.f_ptypeproperty = @PtypeProperty ");
            sql.Append(" order by bz4, f_z.f_changetime ");
            List<GetDaySalePTypeUnitPriceDetailOutputDto> list = new List<GetDaySalePTypeUnitPriceDetailOutputDto>();
            // The connection is chosen for model.storeId and is disposed when the using block
            // ends.
            using (DbContext db = DapperHelper.CreateCurrConnection(ConnectionStringHelper.ConnectionString(), model.storeId))
            {
                // Dapper expands the list parameters tagList and pricearea for in. pricearea is
                // split on commas, so "A,B" becomes two values.
                list = db.Query<GetDaySalePTypeUnitPriceDetailOutputDto>(sql.ToString(), new
                {
                    tagList = tagList,
                    ptype = model.ptype,
                    kind = model.kind,
                    usertime = model.usertime,
                    onlyhead = model.onlyhead,
                    pricearea = string.IsNullOrEmpty(model.pricearea) ? new string[0] : model.pricearea.Split(','),
                    statid = model.statid,
                    UponFlag = model.UponFlag,
                    PtypeProperty = model.PtypeProperty,
                }).ToList();
            }
            // An empty list is returned when no row matches.
            return list;
        }
    }
}
