/*
 * Looks up one product's day-sale unit price detail rows for the given branches by assembling a
 * multi-statement SQL batch and running it once. Fragments go into sqlList in a fixed order: a
 * sys_config lookup, a promotion filter, the shared product-list SQL, and finally the main product
 * select. Optional WHERE conditions are collected in tempSql while the model is examined and
 * appended last. The model is also filled in along the way (UserCode, Date), and the caller sees
 * those changes.
 */
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override List<GetDaySalePTypeUnitPriceDetailOutputDto> GetDaySalePTypeUnitPriceDetail(GetDaySalePTypeUnitPriceDetailInputDto model)
        {
            // Both stay null and are passed as commandTimeout and commandType, so no explicit
            // timeout or command type is set for the query.
            int? lockCount = null;
            CommandType? commandType = null;
            string connectTempBillTableName = string.Empty;
            // Fragments are joined with single spaces into one batch, so each must be complete SQL
            // on its own, and later statements run after earlier ones in the same round trip.
            List<string> sqlList = new List<string>();
            // A missing config value reads as 'N' and a missing key as an empty string.
            sqlList.Add(@"select [value]=isnull(s.value,'N'),[key]=isnull(s.key,'') from sys_config s WITH (NOLOCK) ");
            // DK selects which store table is matched to the config key: gy_store_yx by
            // branch_code when it is 1, otherwise gy_store by BranchCode.
            if (model.DK == 1)
            {
                sqlList.Add(@"inner join gy_store_yx w WITH (NOLOCK) on w.branch_code = s.key ");
                sqlList.Add(@"inner join sys_org_system s1 WITH (NOLOCK) on s1.Code = w.branch_code  and s1.IsDeleted = 0 ");

            }
            else
            {
                sqlList.Add(@"inner join gy_store w WITH (NOLOCK) on w.BranchCode = s.key ");
                sqlList.Add(@"inner join sys_org_system s1 WITH (NOLOCK) on s1.Code = w.BranchCode  and s1.IsDeleted = 0 ");
            }
            // Holds extra WHERE conditions for the main select; they are only appended at the very
            // end, after the optional union.
            StringBuilder tempSql = new StringBuilder();
            if (string.IsNullOrWhiteSpace(model.UserCode))
            {
                // Fills UserCode from the session identified by GuidId when the caller left it
                // blank; the promotion filter and the limit-show check below use this value.
                model.UserCode = BizFactory.UserBill.GetUserCode(model.GuidId);
            }
            if (!string.IsNullOrWhiteSpace(model.BranchCode))
            {
                tempSql.Append(@" and a.branchCode in @BranchCode ");
            }
            bool isLimitShow = BizFactory.FirmConfig.GetJmData(model.GuidId);
            if (!string.IsNullOrWhiteSpace(model.QueryPYM))
            {
                // Keeps products whose FirstLetter contains the search text, but drops exact
                // FirstLetter matches whose py_code differs. For QueryPYM "AB": FirstLetter "XABY"
                // stays, "AB" with py_code "AB" stays, and "AB" with py_code "AC" is removed.
                tempSql.Append(@" and p.FirstLetter like '%' + @QueryPYM + '%' and (case  when (p.FirstLetter =@QueryPYM and p.py_code !=@QueryPYM )  then 1 else 0 end)=0 ");
            }
            if (!string.IsNullOrWhiteSpace(model.PYMWithoutFormat))
            {
                StringBuilder pymSql = new StringBuilder();
                IBaseSystemViewComponent systemViewComponent = SlaveStackFactory.CreateBaseSystemViewComponent(model.GuidId);
                string isCompulsory = systemViewComponent.GetIsCompulsory(model);
                // Only the "PYMO" result adds the extra manufacturer-rule joins that are passed in
                // as {0} below.
                if (isCompulsory == "PYMO")
                {
                    pymSql.Append(@" left outer join gy_validate_rulepymdetail gvrp WITH (NOLOCK) on p.ManufacturerCode=gvrp.KeyCode  and gvrp.IsDeleted =0 and gvrp.TableName='gy_manufacturer'  ");
                    pymSql.Append(@" left outer join gy_validate_rulepym gvr WITH (NOLOCK) on gvr.Code=gvrp.PYMRuleCode and gvr.IsDeleted=0  ");
                    pymSql.Append(@" left outer join gy_manufacturer gm WITH (NOLOCK) on gm.Code=p.ManufacturerCode and gm.IsDeleted=0  ");
                }
                // Requires a manufacturer rule, linked through records whose ExpiryDate is today
                // or later, under which a slice of the input matches. Each rule gives a start
                // ([from]) and length ([len]). With from=3, len=2 and input "ABCDEF", "CD" is
                // compared with the same slice of p.PYM{2}, of p.pym, or of the manufacturer name.
                // The column suffix is KeySearchType.GetHashCode(), so a value of 2 compares
                // against p.PYM2.
                tempSql.AppendFormat(@" and exists(select  1 from (select PYMRuleCode=isnull(gvrp.PYMRuleCode,''),ManufacturerName=isnull(gm.Name,''),KeyCode=isnull(gvrp.KeyCode,'')  from  gy_wlfzrelation c with(nolock) 
                                    left join gy_manufacturer gm WITH (NOLOCK) on gm.Code = c.ManufacturerCode and gm.IsDeleted = 0  
                                    left join gy_validate_rulepymdetail gvrp WITH (NOLOCK) on c.ManufacturerCode = gvrp.KeyCode and gvrp.IsDeleted = 0 and gvrp.TableName = 'gy_manufacturer'--  and gvrp.IsScan = 1 
                                    where c.isdeleted =0 and c.PCode =@PCode and  c.ExpiryDate>='{1}' )t  
                                    Inner join gy_validate_rulepym gvr WITH (NOLOCK) on gvr.Code = t.PYMRuleCode and gvr.IsDeleted = 0 {0}
                                    where p.ManufacturerCode=t.KeyCode and  (substring(@PYMWithoutFormat,gvr.[from],gvr.[len])=substring(upper(p.PYM{2}),gvr.[from],gvr.[len]) or substring(@PYMWithoutFormat,gvr.[from],gvr.[len])=substring(p.pym,gvr.[from],gvr.[len]) or substring(upper(isnull(@ManufactureName,'')),gvr.[from],gvr.[len])=substring(upper(isnull(t.ManufacturerName,'')),gvr.[from],gvr.[len])))", pymSql.ToString(), DateTime.Now.ToString("yyyy-MM-dd"), model.KeySearchType.GetHashCode());

            }
            if (model.ConditionalQuery == "2")
            {
                tempSql.Append(@" and p.zxk_hide =0 and c.zxk_hide=0  ");

            }
            if (!string.IsNullOrWhiteSpace(model.PCode))
            {
                tempSql.Append(" and p.pcode=@PCode ");
            }
            // A date that ValueChecker.IsZeroAsNull treats as empty defaults to today as
            // yyyy-MM-dd.
            if (ValueChecker.IsZeroAsNull(model.Date))
            {
                model.Date = DateTime.Now.ToString("yyyy-MM-dd");
            }
            string promotionsFilter = BizFactory.Promotions.CreatePhonePromotionFilter(this, model.GuidId, model.BranchCode, model.UserCode);
            sqlList.Add(promotionsFilter);
            StringBuilder ssql = new StringBuilder();
            string getPTypeListAll = GetPTypeListAll(model.GuidId);
            sqlList.Add(getPTypeListAll);
            // Without a temp bill table, only products with py_sx = 3 are returned.
            if (ValueChecker.IsNull(model.ConnectTempBillTable))
            {
                tempSql.Append(" and p.py_sx=3 ");
            }
            // The two column lists are the same except that this one aliases the branch column
            // explicitly as BranchCode.
            if (!string.IsNullOrWhiteSpace(model.PYMWithoutFormat))
            {
                ssql.AppendFormat(@"select  isforceincludedisplay=cast(0 as bit),BranchCode=a.branchCode,StockNum=isnull(a.stock_num,0),a.py_per,a.py_remark,a.py_line,ptype=cast(1 as bit),unitprice=cast(0 as bit),
                                1 AS IsOwnPtype,p.PCode,P.PM,P.GG,p.Origin,p.Texture,P.JX,P.JXMode,isnull(M.MarkName,'') as MarkName,P.UnitCode,UnitName=[dbo].fn_getptypeunitcode(p.pcode,p.unitCode),p.Pm as cPName,p.py_code,
                                u.name as unitname,m.name+'['+p.gg+']' as showmc,p.is_xpc, p.is_medical,p.is_tj,m.name as YHShowMc,m.name as MC,isnull(p.sellprice,0) as price ,p.firstletter,p.medicinecode as pihao,p.firstletter as firstletterCopy");

            }
            else
            {
                ssql.AppendFormat(@" select isforceincludedisplay=cast(0 as bit),a.branchCode,StockNum=isnull(a.stock_num,0),a.py_per,a.py_remark,a.py_line,ptype=cast(1 as bit),unitprice=cast(0 as bit),
                                1 AS IsOwnPtype,p.PCode,P.PM,P.GG,p.Origin,p.Texture,P.JX,P.JXMode,isnull(M.MarkName,'') as MarkName,P.UnitCode,UnitName=[dbo].fn_getptypeunitcode(p.pcode,p.unitCode),p.Pm as cPName,p.py_code,
                                u.name as unitname,m.name+'['+p.gg+']' as showmc, p.is_xpc, p.is_medical,p.is_tj,m.name as YHShowMc,m.name as MC,isnull(p.sellprice,0) as price ,p.firstletter,p.medicinecode as pihao,p.firstletter as firstletterCopy ");
            }

            StringBuilder ptypePymSql = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(model.PYMWithoutFormat))
            {
                IBaseSystemViewComponent systemViewComponent = SlaveStackFactory.CreateBaseSystemViewComponent(model.GuidId);
                string isCompulsory = systemViewComponent.GetIsCompulsory(model);
                // These joins read from # temporary tables, so those tables have to exist in the
                // session when the batch runs.
                if (isCompulsory == "PYMO")
                {
                    ptypePymSql.Append(@" left outer join #wlfzPymRule gvrp WITH (NOLOCK) on p.ManufacturerCode=gvrp.KeyCode and gvrp.TableName='gy_manufacturer'  ");
                    ptypePymSql.Append(@" left outer join #wlfzManufacturer gvr WITH (NOLOCK) on gvr.Code=gvrp.PYMRuleCode   ");
                    ptypePymSql.Append(@" left outer join #wlfzPtypePYM gm WITH (NOLOCK) on gm.MinPCode = p.PCode ");
                }
                // showmcCopy is empty when the same manufacturer-rule slice comparison used in the
                // filter succeeds. Otherwise it is the manufacturer name followed by a bracketed
                // spec built from d.ggyx_per, d.gglimit and p.gg. PM_SaleBill is the manufacturer
                // name when the upper-cased ManufactureName occurs in the product's history-branch
                // text, otherwise p.PYM.
                ssql.AppendFormat(@" ,showmcCopy=case when Exists(select 1 from (
                                        	select PYMRuleCode=isnull(gvrp.PYMRuleCode,''),ManufacturerName=isnull(gm.Name,''),KeyCode=isnull(gvrp.KeyCode,'')
                                        		FROM wlfzPtype_Def c WITH (NOLOCK)
                                        	left join gy_manufacturer gm WITH (NOLOCK) ON gm.Code = c.ManufacturerCode
                                        	LEFT join #wlfzPymRule gvrp WITH (NOLOCK) ON c.ManufacturerCode = gvrp.KeyCode and gvrp.TableName = 'gy_manufacturer' --and gvrp.IsScan = 1
                                        	where  c.PCode =@PCode and c.ExpiryDate >= '{0}'
                                        )t 
                                        Inner join #wlfzManufacturer gvr WITH (NOLOCK) on gvr.Code = t.PYMRuleCode
                        where p.ManufacturerCode=t.KeyCode and  (substring(@PYMWithoutFormat,gvr.[from],gvr.[len])=substring(upper(p.PYM{1}),gvr.[from],gvr.[len]) or substring(@PYMWithoutFormat,gvr.[from],gvr.[len])=substring(p.pym,gvr.[from],gvr.[len]) or substring(upper(isnull(@ManufactureName,'')),gvr.[from],gvr.[len])=substring(upper(isnull(t.ManufacturerName,'')),gvr.[from],gvr.[len]))) then  '' else  m.name+'['+d.ggyx_per+d.gglimit+p.gg+']' end,
                                        PM_SaleBill=case when charindex(    upper(isnull(@ManufactureName,''))  ,upper([dbo].[fn_getptypehistorybranch](@PCode,0))     )>0 then m.Name
                                                        else p.PYM END
                                        ", DateTime.Now.ToString("yyyy-MM-dd"), model.KeySearchType.GetHashCode());
            }
            else
            {
                // Without a PYM search, showmcCopy drops the bracketed spec for related products
                // (isRelated = 1). This branch also adds unitnamepack, which shows the unit name
                // with per-item and per-box counts.
                ssql.Append(@" , showmcCopy= case when p.isRelated=1 then m.name   else  m.name+'['+d.ggyx_per+d.gglimit+p.gg+']' end,  PM_SaleBill=case when charindex(     upper(isnull(@ManufactureName,''))  ,upper([dbo].[fn_getptypehistorybranch](@PCode,0))     )>0 then  ltrim(rtrim(m.Name))
                                                        else p.PYM END, u.name+'【'+p.number_per+'支'+'/'+p.package_boxnumperbox+'盒】' as unitnamepack");
            }
            #region 特价门店权限
            StringBuilder tejiaJoin = new StringBuilder();
            // A null BranchCode becomes an empty string, which splits into one element, so it
            // takes the single-branch path. "B01" joins directly on the branch list. "B01,B02"
            // joins a DISTINCT list of product codes matched through the #branchs temp table, so a
            // product marked for several branches still joins only once.
            if ((model.BranchCode ?? string.Empty).Split(',').Length == 1)
            {
                tejiaJoin.Append(@" left outer join gy_marketingpriceptypebranch gtb WITH (NOLOCK) 
                                       ON gtb.ptypecode=p.pcode 
                                       and gtb.isdeleted=0
                                       and gtb.branchCode in @BranchCode");
            }
            else
            {
                tejiaJoin.Append($@"left outer join (select distinct pTypeCode from gy_marketingpriceptypebranch (nolock) g inner join #branchs b on g.branchCode=b.branchCode where g.isDeleted=0 ) gtb on gtb.ptypeCode=p.pcode");
            }
            #endregion

            // Main source: products joined to store stock (A) and the big-factory firm (c). It
            // excludes deleted products, products whose Close_Date is before today, and deleted
            // stock rows. The marketing price comes from a table function that receives only the
            // first branch code.
            ssql.Append($@" from gy_ptype_cl p WITH (NOLOCK)
                                INNER JOIN gy_store_spzl A WITH (NOLOCK) ON p.PCode=A.PCode --产品证照有效性校验
                                INNER JOIN gy_B_Firm c WITH (NOLOCK) ON p.BigFactoryCode=c.Code
                                left join gy_ptypeks k WITH (NOLOCK) on p.KSCODE = k.CODE and k.IsDeleted = 0
                                left outer join gy_manufacturer m WITH (NOLOCK) on m.Code=p.ManufacturerCode and m.IsDeleted=0
                                left outer join gy_uuoutbarcodeptype d WITH (NOLOCK) on d.ptypecode = p.PCode
                                left join gy_marketingptypefilter mp WITH (NOLOCK) on A.PCode = mp.PTypeCode and mp.IsDeleted = 0
                                left outer join gy_ptype_unit u WITH (NOLOCK) on u.code=p.unitCode and u.isdeleted=0 
                                 {ptypePymSql.ToString()}
                                {tejiaJoin.ToString()}
                                Left Join gy_organization gp WITH (NOLOCK) On p.xzbm1 = gp.Code And p.gycode = gp.GyCode And gp.Type = 0 And gp.IsDeleted = 0 --行政部门
                                Left Join gy_organization cc WITH (NOLOCK) On p.xzbm2 = cc.Code And p.gycode = cc.GyCode And cc.Type = 1 And cc.IsDeleted = 0 --采购部门
                                Left Join gy_organization cx WITH (NOLOCK) On p.xzbm3 = cx.Code And p.gycode = cx.GyCode And cx.Type = 2 And cx.IsDeleted = 0 --营销部门
                                --引用公共方法去取特价
                                LEFT  JOIN  [dbo].[f_getctivemarketingpriceprice](@FirstBranchCode) mPrice on mPrice.PCode=a.PCode


                                Left Join gy_organization Cx1 WITH (NOLOCK) On p.xzbm11 = Cx1.Code And p.gycode = Cx1.GyCode And Cx1.Type = 2 And Cx1.IsDeleted = 0 --营销部门

                                LEFT join S_CompanyParameter S WITH (NOLOCK) ON s.KeyCode=WFB2.FirmCode AND s.Type=1 and S.KeyResult=26   --指定关系公司库存
                                left join gy_ptypepermit gpp WITH (NOLOCK) on p.pcode = gpp.pcode and gpp.IsDeleted = 0

                                left outer join  gy_ptype_unit h WITH (NOLOCK) on h.code=p.unitCode and h.isdeleted=0 
                                where p.IsDeleted=0--产品数据状态
                                and p.Close_Date>='{DateTime.Now.ToString("yyyy-MM-dd")}'--产品停用日期过滤
                                and   p.pcode=@PCode	
                                and a.IsDelete=0 ");

            // Row restrictions are added only when firm config enables them and the limit-show
            // component reports a concrete config for this user and branch.
            if (isLimitShow)
            {
                // With UserSelect blank, the user code comes from model.UserCode, or from
                // BizFactory.User when that is also blank. With UserSelect set, model.UserCode is
                // used as is.
                string tempUserCode = string.IsNullOrWhiteSpace(model.UserSelect) ? (string.IsNullOrWhiteSpace(model.UserCode) ? BizFactory.User.GetUserCode(model.GuidId) : model.UserCode) : model.UserCode;
                IBaseLimitShowComponent limitShow = SlaveStackFactory.CreateBaseLimitShowComponent(model.GuidId);
                if (limitShow.IsHaveConcreteConfig(tempUserCode, model.BranchCode))
                {
                    string limitShowSql = limitShow.LimitShowSql(tempUserCode, model.BranchCode, isLimitShow, "p");
                    ssql.Append(limitShowSql);
                }
            }

            // Only rows with positive stock pass.
            string tempSql2 = @" and a.stock_num >0 ";

            // The table name is formatted straight into the SQL, so it is used only when made up
            // entirely of word characters, '#', '.', '[' and ']'. "#tmpBill" passes, while "x;
            // drop" fails because of the space and semicolon, and the union is then skipped.
            if (!string.IsNullOrWhiteSpace(model.ConnectTempBillTable) && Regex.IsMatch(model.ConnectTempBillTable, @"^[#\w\.\[\]]+$"))
            {
                // ssql.ToString() is evaluated before the append, so the main select so far
                // becomes subquery a. The output is the main select, then UNION ALL, then rows
                // from the temp table joined to that same select by pcode, with stock taken from
                // the temp table when it is present.
                ssql.AppendFormat(@" union all
                                select unitprice=cast(0 as bit),py_line=9999,a.ptype, branchCode=s.branchcode, StockNum=isnull(hc.stock_num,a.stock_num),a.py_per,a.py_remark, a.py_line,a.pcode,
	                                a.PM,a.GG,a.Origin,a.Texture,a.JX,a.JXMode,a.MarkName,a.UnitCode,a.UnitName,a.cPName,a.py_code,
	                                a.unitname,a.showmc, 0 AS IsOwnPtype,a.is_xpc, a.is_medical,a.is_tj,a.YHShowMc,a.mc,a.showmcCopy,a.PM_SaleBill ,
                                    a.price ,a.firstletter,a.firstletterCopy,'' as pihao,a.unitnamepack ,isforceincludedisplay=cast(0 as bit) from  {0} hc INNER JOIN ( {1} ) AS a on hc.pcode=a.pcode ", model.ConnectTempBillTable, ssql.ToString());
            }
            #region MyRegion
            // With WJ equal to 1, only rows where c.is_wj = 0 are kept.
            if (model.WJ == 1)
            {
                ssql.AppendFormat(" and c.is_wj=0");
            }
            // The collected filters and the positive-stock condition attach to whichever select
            // ends the statement. ORDER BY py_line then sorts the combined result.
            ssql.AppendFormat(@"{0} {1} order by py_line", tempSql, tempSql2, DateTime.Now.ToString("yyyy-MM-dd"));

            #endregion

            sqlList.Add(ssql.ToString());
            List<GetDaySalePTypeUnitPriceDetailOutputDto> result = new List<GetDaySalePTypeUnitPriceDetailOutputDto>();
            using (DbContext dbContext = BaseDbContextFactory.CreateBaseDbContext(DbConnectionFactory.CreateDbConnection(model.GuidId)))
            {
                // BranchCode is passed as the array from splitting on commas, which the "in
                // @BranchCode" clauses are written against. For "B01,B02", FirstBranchCode gets
                // "B01". PYMWithoutFormat is upper-cased to match the upper() comparisons in the
                // rule filters.
                result = dbContext.Query<GetDaySalePTypeUnitPriceDetailOutputDto>(sql: string.Join(" ", sqlList), param: new
                {
                    UserCode = model.UserCode,
                    PCode = model.PCode,
                    BranchCode = (model.BranchCode ?? string.Empty).Split(','),
                    FirstBranchCode = model.BranchCode?.Split(',').First(),
                    Date = model.Date,
                    ManufactureName = model.ManufacturerName,
                    ProducerCode = model.ProductorCode,
                    QueryPYM = model.QueryPYM,
                    PYMWithoutFormat = model.PYMWithoutFormat?.ToUpper()
                }, commandTimeout: lockCount, commandType: commandType).ToList();

            }

            // The list is empty when the batch returns no rows.
            return result;

        }
    }
}
