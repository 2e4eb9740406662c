/*
 * Saves a rebate rule as one parameterized SQL batch that inserts the rule row and then its child
 * rows (product groups, brand limits, stores and employees), all linked to the new rule ID through
 * @PID. UpdatePromoRule first settles the rule name, then collects the fixed parameters and
 * appends one INSERT per child item. Each child value gets its own generated parameter through
 * AddSqlParam, which shares the same parameter list. When a Ruleid is given, EditPromoRule runs
 * before the batch, and a fresh rule row is still inserted. Any exception, including from null
 * lists or bad IDs, becomes a failure JSON string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 规则设置
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 添加/编辑返利规则
        /// <summary>
        /// 添加/编辑规则
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string UpdatePromoRule(UpdatePromoRule_Request model) {
            // Every path ends in a string: "OK" after the batch runs, or the failure payload from
            // the catch.
            try
            {
                //保存的参数
                List<SqlParameter> parm = new List<SqlParameter>();
                //规则名称
                string Name = "";
                // The name is left as sent only when it is empty and the request edits an existing
                // rule "01", so that case can fall through to the stored name below.
                if (string.IsNullOrEmpty(model.Name) && !(model.PromoRule.Equals("01") && !string.IsNullOrEmpty(model.Ruleid)))
                {
                    // A null PromoRule throws here, and the catch returns that as a failure. An
                    // empty name stays empty for rule "00" and for an edited rule "01", and becomes
                    // "返利" for every other rule.
                    if (model.PromoRule.Equals("00"))
                    {
                        model.Name = "";
                    }
                    else
                    {
                        model.Name = "返利";
                    }
                }
                //如果是开票规则,并且规则名称为空
                if (model.PromoRule.Equals("01") && string.IsNullOrEmpty(model.Name))
                {
                    //获取规则信息
                    PromoRuleInfo pInfo = GetPromoerule(Convert.ToInt32(model.Ruleid));
                    //使用原先的规则名称
                    Name = pInfo.Name;
                }
                else
                {
                    //使用前端
                    Name = model.Name;
                }
                
                //参数
                parm.Add(new SqlParameter("@Name", Name));
                // These eighteen fixed parameters come first, so the generated names from
                // AddSqlParam start at @p20 once the two user-ID parameters are added.
                parm.Add(new SqlParameter("@MaxSum", model.MaxSum));
                // A value that Convert.ToInt32 cannot handle throws and is reported through the
                // catch.
                parm.Add(new SqlParameter("@IsUse", Convert.ToInt32(model.IsUse)));
                parm.Add(new SqlParameter("@PromoRule", model.PromoRule));
                parm.Add(new SqlParameter("@ODescription", model.ODescription));
                // @CreateDate is used in the SQL for both CreateDate and UpdateDate, so a new row
                // gets the same timestamp in both columns.
                parm.Add(new SqlParameter("@CreateDate", DateTime.Now));
                // OpeDate is sent as text formatted with timeFormat, not as a DateTime.
                parm.Add(new SqlParameter("@OpeDate", DateTime.Now.ToString(timeFormat)));
                parm.Add(new SqlParameter("@EffectEndDate", model.EffectEndDate));
                parm.Add(new SqlParameter("@EffectStartDate", model.EffectStartDate));
                parm.Add(new SqlParameter("@CustomerScope",model.CustomerScope));
                parm.Add(new SqlParameter("@ProductScope", model.ProductScope));
                parm.Add(new SqlParameter("@GiftType", model.GiftType));
                parm.Add(new SqlParameter("@SaleActivity", model.SaleActivity));
                parm.Add(new SqlParameter("@CompTaxrate", model.CompTaxrate));
                parm.Add(new SqlParameter("@MaxSum_float", model.MaxSum_float));
                // The store scope comes from the signed-in user's DistCode and is written to the
                // Stores column, not taken from the request.
                parm.Add(new SqlParameter("@DistStores", CurrentUserInfo.DistCode));
                parm.Add(new SqlParameter("@IsHVIPCustomer", model.IsHVIPCustomer));
                parm.Add(new SqlParameter("@IsOnlyEleCusResult", model.IsOnlyEleCusResult));



                //判断是否有编辑，有编辑，则清空关系表中的数据；
                if (!string.IsNullOrEmpty(model.Ruleid))
                {
                    // The cleared description reaches EditPromoRule through the model.
                    if (model.PromoRule.Equals("00"))
                    {
                        model.ODescription = "";
                    }
                    // EditPromoRule gets the model before the new row is built, so it runs as its
                    // own step ahead of the batch.
                    EditPromoRule(model);
                    // Both user-ID parameters are always added because the INSERT names both, and
                    // an edit leaves CreateUserID as NULL.
                    parm.Add(new SqlParameter("@UpdateUserID", CurrentUserInfo.ChainUID));
                    parm.Add(new SqlParameter("@CreateUserID", DBNull.Value));
                }
                else
                {
                    // A new rule records the creator and leaves UpdateUserID NULL.
                    parm.Add(new SqlParameter("@CreateUserID", CurrentUserInfo.ChainUID));
                    parm.Add(new SqlParameter("@UpdateUserID", DBNull.Value));
                }
                // Child INSERTs are appended here first, and the rule INSERT plus the @PID
                // declaration are put in front of them later, so every child row can use the new
                // ID.
                StringBuilder sbSql = new StringBuilder();
                //拼接sql
                string ssql = @"INSERT INTO [dbo].[p_PromoRules]  
                                (
                                Name,
                                MaxSum,
                                IsUse,
                                PromoRule,
                                ODescription,
                                CreateDate,
                                CreateUserID,
                                UpdateDate,
                                OpeDate,
                                UpdateUserID,
                                EffectEndDate,
                                EffectStartDate,
                                CustomerScope,
                                ProductScope,
                                GiftType,
                                SaleActivity,
                                CompTaxrate,
                                MaxSum_float,
                                Stores,
                                IsHVIPCustomer,
                                IsOnlyEleCusResult

                               )
                                VALUES
                              (
                                @Name,
                                @MaxSum,
                                @IsUse,
                                @PromoRule,
                                @ODescription,
                                @CreateDate,
                                @CreateUserID,
                                @CreateDate,
                                @OpeDate,
                                @UpdateUserID,
                                @EffectEndDate,
                                @EffectStartDate,
                                @CustomerScope,
                                @ProductScope,
                                @GiftType,
                                @SaleActivity,
                                @CompTaxrate,
                                @MaxSum_float,
                                @DistStores,
                                @IsHVIPCustomer,
                                @IsOnlyEleCusResult
                              ) " + SelectIdentitySql;

                // A null list throws here and ends in the catch, so callers must send empty lists,
                // not null.
                if (model.ptypedata.Count() > 0)
                {
                    // GroupID starts at 1400 and grows by 4 per item, so three items get 1400,
                    // 1404 and 1408.
                    int n = 1400;
                    //添加商品数量
                    foreach (var data in model.ptypedata)
                    {
                        // Only GroupID is written into the text directly, and it is an integer.
                        // Every other value is bound through a generated parameter.
                        sbSql.AppendFormat(@"
                            INSERT INTO dbo.p_PromoGroup(  PID ,Brand ,Series ,PluNo ,GroupID ,FilterType ,IsReward ,Multiple)  VALUES
                            ( @PID,{0},{1},{2},{3},{4},{5},{6});"
                        , AddSqlParam(parm, data.ptype.BrandCode), AddSqlParam(parm, data.ptype.ProductCode), AddSqlParam(parm, data.ptype.Plucode),
                        n, AddSqlParam(parm, data.filtertype), AddSqlParam(parm, data.isreward), AddSqlParam(parm, data.multiple));
                        n += 4;
                    }
                }

                //添加商品数量
                if (model.ptypedata2.Count() > 0)
                {
                    // This second group list has its own sequence. It starts at 1427 and steps by
                    // 5, giving 1427, 1432, 1437.
                    int n = 1427;
                    foreach (var data in model.ptypedata2)
                    {
                        sbSql.AppendFormat(@"
                            INSERT INTO dbo.p_PromoGroup(  PID ,Brand ,Series ,PluNo ,GroupID ,FilterType ,IsReward ,Multiple)  VALUES
                            ( @PID,{0},{1},{2},{3},{4},{5},{6});"
                        , AddSqlParam(parm, data.brandCode), AddSqlParam(parm, data.seriesCode), AddSqlParam(parm, data.pluno), n,
                        AddSqlParam(parm, data.filtertype), AddSqlParam(parm, data.isreward), AddSqlParam(parm, data.multiple));
                        n += 5;
                    }
                }

                //添加品牌数量
                if (model.btypedata.Count() > 0)
                {
                    // BrandLimitFlag depends on the quantity: 1426 when Quantity is 0, otherwise
                    // 1424.
                    foreach (var data in model.btypedata)
                    {
                        sbSql.AppendFormat("INSERT INTO dbo.p_BrandLimit( PID, BrandCode, Quantity, BrandLimitFlag) VALUES  (@PID,{0},{1},{2});",
                        AddSqlParam(parm, data.BrandCode), AddSqlParam(parm, data.Quantity), data.Quantity == 0 ? 1426 : 1424);
                    }
                }
                //添加店铺信息
                if (model.stockdata.Count() > 0)
                {
                    // One p_PromoRulesStock row is added for each store code sent, and duplicates
                    // are inserted as they come.
                    foreach (var data in model.stockdata)
                    {
                        sbSql.AppendFormat("INSERT INTO dbo.p_PromoRulesStock(  PID , Stockcode ) VALUES ( @PID,{0});", AddSqlParam(parm, data.Stockcode));
                    }
                }
                //添加人员信息
                if (model.employeedata.Count() > 0)
                {
                    // One p_PromoRulesCounter row is added for each employee ID in the list.
                    foreach (var data in model.employeedata)
                    {
                        sbSql.AppendFormat("INSERT INTO dbo.p_PromoRulesCounter( PID ,ManageEmployeeID )  VALUES  ( @PID,{0});", AddSqlParam(parm, data.EmployeeID));
                    }
                }
                //生成sql
                sbSql.Insert(0, ssql + "\r\n DECLARE @PID INT = SCOPE_IDENTITY();\r\n");

                // The list is passed by ref to ExecuteSql and is not read afterwards.
                List<SqlParameter> lstParas = null;
                // Runs the whole batch in one call: the rule INSERT with SelectIdentitySql first,
                // then the child INSERTs using its new ID as @PID.
                GetDbHelperMis().ExecuteSql(sbSql.ToString(),  parm,ref lstParas);
                return ReturnData("OK");
            }
            catch (Exception ex)
            {
                // Failures from name lookup, conversions, null lists or SQL execution are all
                // turned into the local-status failure response.
                return GetApiReturnJsonString( RRException.SUB_STATUS_LOCAL, RRException.FAILED_TEXT, ex);
            }
        }

        //添加参数并返回参数名
        private static string AddSqlParam(List<SqlParameter> parm, object value)
        {
            // The name is built from the current count and the list only grows, so each call gives
            // a new name. For example, with 20 parameters already present, the next one is @p20.
            string name = "@p" + parm.Count;
            // A null value is stored as an empty string, not as NULL, so the child column receives
            // '' instead of NULL.
            parm.Add(new SqlParameter(name, value ?? string.Empty));
            // The name goes into the INSERT text through AppendFormat, which links the placeholder
            // to the parameter just added.
            return name;
        }
        #endregion
    }
}
