/*
 * Runs queries and one update against a database chosen by name. Each method opens its own
 * DbContext through DapperHelperFactory inside a using block, so the context is disposed when the
 * method returns. The two paged queries share one pattern. Optional filter fragments, each
 * starting with " and", are appended after a fixed select whose text ends in a WHERE clause. A
 * count over the same text fills the ref total, and the same text is then run again with a
 * row_number range to return one page.
 */
using System;
using System.Data;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// 【1.2.8】CRM（pda合并版）客户签收记录查询【完成】
        /// </summary>
        public override DataTable GetCusSignData(Model.Web_Query.GetCusSignDataModel data, ref int total, string DBName)
        {
            using (DbContext _IDB = DapperHelperFactory.DapperHelper(null, DBName))
            {
                string sql = "";
                // All four values are bound on every call, including those whose filter fragment
                // is not appended. A blank salesmanId is bound as an empty string.
                object obj = new
                {
                    OperateCompanyid = data.subCompanyID,
                    salesmanId = String.IsNullOrWhiteSpace(data.salesmanId) == false ? data.salesmanId : "",
                    StartTime = data.startTime,
                    EndTime = data.endTime
                };
                if (String.IsNullOrWhiteSpace(data.subCompanyID) == false)
                {
                    sql = sql + " and cus.OperateCompanyid=@OperateCompanyid";
                }
                // The salesman filter is added only when signType is not the literal "所有" and a
                // salesman id is given.
                if (data.signType != "所有" && String.IsNullOrWhiteSpace(data.salesmanId) == false)
                {
                    sql = sql + " and sa.SalesmanId=@salesmanId";
                }
                // Both ends must be present for the time range to apply; a single bound is
                // ignored. SQL BETWEEN includes both ends.
                if (String.IsNullOrWhiteSpace(data.startTime) == false && String.IsNullOrWhiteSpace(data.endTime) == false)
                {
                    sql = sql + " and q.AddTime between @StartTime and @EndTime";
                }
                // The field-id condition comes from the base-class helper GetInWhereSql, applied
                // to the cus.FieldID column.
                if (String.IsNullOrWhiteSpace(data.fieldId) == false)
                {
                    sql = sql + GetInWhereSql(true, "cus.FieldID", data.fieldId);
                }
                // The left join to CRM_CusSignQuestions yields one row per question per customer,
                // and one row with a null AddTime for a customer with no questions. The time
                // filter on q.AddTime drops those null rows. LastSignDateTime and MarkId come from
                // correlated subqueries, so they repeat the same value on every row of a customer.
                // Rows are numbered by customer id, then by newest question first.
                const string sql2 = @"select 
                   row_number() OVER(order by cus.CusAcctId asc,q.AddTime DESC) as rownumber,
                        cus.CusAcctId
                       ,cus.CusAcctName
                       ,cus.FieldID
                       ,fd.FieldName
                       ,am.Name as FieldChargeName
                       ,sa.NAME as SalesmanName
                       ,sa.SalesmanId
                       ,cus.OperateCompanyid
                       ,com.CompanyName as OperateCompanyName
                       ,(select top 1 q.AddTime from CRM_CusSignQuestions q 
                                                where q.CusAcctId=cus.CusAcctId order by q.AddTime desc
                                                ) as LastSignDateTime
                       ,(Select Top 1  m.Markid  from CRM_CusSignMark m 
                          where cus.CusAcctId=m.CusAcctId 
                          order by m.Markid desc
                        ) as MarkId
                        from  CRM_CustomerAccount cus
                left  join CRM_CusSignQuestions q on cus.CusAcctId=q.CusAcctId 
                 left join BASE_FieldInfo as fd on cus.FieldID=fd.FieldID
                 left join BASE_AreaManager as am on cus.FieldID=am.FieldID and am.IsDel=0
                 left join BASE_Salesman as sa on cus.SalesmanId=sa.SalesmanId and sa.IsDel=0
                left join BASE_Company as com on cus.OperateCompanyid=com.CompanyId and com.IsDel=0
                where cus.IsSpecial=0 and cus.IsDel=0
               ";

                // The count wraps the same select and filters in a derived table, so total matches
                // the number of rows that paging draws from.
                string sql1 = string.Format(@"select count(1) as DataCount from (" + sql2 + "{0} ) as TB", sql);
                total = _IDB.ExecuteSingle<int>(sql1, obj);
                // The page number is 1-based. For example, page 3 with 20 rows gives bounds 41 to
                // 60, which matches row_number starting at 1.
                sql = string.Format(@"select * from ( " + sql2 + "{0}) as TB where TB.rownumber>={1} and TB.rownumber<={2}", sql, (data.page - 1) * data.rows + 1, data.page * data.rows);

                return _IDB.ExecuteDataTable(sql, obj);
            }
        }


        /// <summary>
        /// 【1.2.7】获取客户签收记录所有图片【完成】
        /// </summary>
        public override DataTable GetCusSignImageData(Model.Web_Query.GetCusSignImageDataModel data, ref int total, string DBName)
        {
            using (DbContext _IDB = DapperHelperFactory.DapperHelper(null, DBName))
            {
                string sql = "";
                object obj = new
                {
                    CusAcctId = data.cusid,
                    OperateCompanyid = data.subCompanyID,
                    StartTime = data.startTime,
                    EndTime = data.endTime
                };
                // Customer-based filters test columns of the left-joined customer table. A mark
                // with no matching customer is therefore dropped whenever any of these filters is
                // applied.
                if (String.IsNullOrWhiteSpace(data.cusid) == false)
                {
                    sql = sql + " and cus.CusAcctId=@CusAcctId";
                }
                if (String.IsNullOrWhiteSpace(data.subCompanyID) == false)
                {
                    sql = sql + " and cus.OperateCompanyid=@OperateCompanyid";
                }
                if (String.IsNullOrWhiteSpace(data.startTime) == false && String.IsNullOrWhiteSpace(data.endTime) == false)
                {
                    sql = sql + " and mk.MarkTime between @StartTime and @EndTime";
                }
                if (String.IsNullOrWhiteSpace(data.fieldId) == false)
                {
                    sql = sql + GetInWhereSql(true, "cus.FieldID", data.fieldId);
                }
                // The clause "where 1=1" lets every fragment start with " and". The query gives
                // one row per mark for each matching CRM_CusSignResult row, numbered by MarkId in
                // ascending order.
                const string sql1 = @"select
                            row_number() OVER(order by mk.MarkId asc)as rownumber,
                                mk.MarkTime  as SignTime
                                ,mk.CusAcctId  as CusAcctId
                                ,cus.CusAcctName  as CusAcctName
                                ,mk.MarkType as MarkType
						    ,mk.Markid
						    ,rs.SIGNTABLETEMPFILEPATH as PicUrl1
						    ,rs.SIGNATURESJPG  as PicUrl
						     from CRM_CusSignMark as mk 
						    left join CRM_CustomerAccount cus on cus.CusAcctId=mk.CusAcctId
						    left join CRM_CusSignResult as rs on mk.Markid=rs.Markid
						   where 1=1
                                  
                ";
                // The count runs over the same select and filters so that total agrees with the
                // paged rows.
                string sqls = string.Format(@"
                       select count(1) as DataCount from (" + sql1 + " {0} ) as TB", sql);
                total = _IDB.ExecuteSingle<int>(sqls, obj);
                // The page bounds are computed the same way as in GetCusSignData: (page-1)*rows+1
                // through page*rows.
                sql = string.Format(@"select * from ( " + sql1 + " {0} ) as TB where TB.rownumber>={1} and TB.rownumber<={2}", sql, (data.page - 1) * data.rows + 1, data.page * data.rows);

                return _IDB.ExecuteDataTable(sql, obj);
            }
        }


        /// <summary>
        /// Both statements run as one Begin…End batch in a single command, for one load bill id.
        /// ISNULL turns a bill with no product rows into a Volume and Weight of 0. Product rows
        /// with BaseType 2 have their volume and weight set to Count multiplied by the unit values.
        /// </summary>
        public override void RefreshVolumeWeight(string CarLoadBillID, string DBName)
        {
            using (DbContext _IDB = DapperHelperFactory.DapperHelper(null, DBName))
            {
                //更新主表体积和重量
                string sql = @"Begin
                            Update TMS_CarLoadScheduleDetail set Volume=ISNULL((Select Sum(Volume) from TMS_CarLoadScheduleProduct where CarLoadBillID=@CarLoadBillID),0) 
							,Weight=ISNULL((Select Sum(PackageSetWeight) from TMS_CarLoadScheduleProduct where CarLoadBillID=@CarLoadBillID),0) from TMS_CarLoadScheduleDetail where CarLoadBillID=@CarLoadBillID
                            Update TMS_CarLoadScheduleProduct set Volume=Count*VolumeUnit,Weight=Count*StandardWeight where CarLoadBillID=@CarLoadBillID and BaseType=2
							End";

                int kk=_IDB.Execute(sql, new { CarLoadBillID }, commandType: CommandType.Text);
            }
        }

        /// <summary>
        /// Returns every row of TMS_MoneyBillAtype with no parameters and no filter.
        /// </summary>
        public override DataTable GetMoneyBillAtypeList(string DBName)
        {
            using (DbContext _IDB = DapperHelperFactory.DapperHelper(null, DBName))
            {
                string sql = "Select * from TMS_MoneyBillAtype";
               return _IDB.ExecuteDataTable(sql, null, commandType: CommandType.Text);
            }
        }
        /// <summary>
        /// Returns every row of TMS_CashAtype with no parameters and no filter.
        /// </summary>
        public override DataTable GetCashAtypeList(string DBName)
        {
            using (DbContext _IDB = DapperHelperFactory.DapperHelper(null, DBName))
            {
                string sql = "Select * from TMS_CashAtype";
                return _IDB.ExecuteDataTable(sql, null, commandType: CommandType.Text);
            }
        }
    }
}
