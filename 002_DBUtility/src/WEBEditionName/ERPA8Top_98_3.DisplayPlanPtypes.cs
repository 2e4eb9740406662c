/*
 * Loads display-plan store rows and attaches detail tables to each row. Both methods open one
 * database context and run a main query joining c_dp_store to c_dp_plan_platform. They then loop
 * over the result and run one more query per row, storing each child result as a DataTable inside
 * a column of the parent row. When a plan number is given, rows are filtered by that plan;
 * otherwise they are limited by an optional condition built from the caller's code and by a
 * platform_sn ceiling taken from c_dp_plan_detail joined to c_template. All per-row queries reuse
 * the open connection, so they finish before the using block disposes it.
 */
using System;
using System.Linq;
using static Model.Web_Query;
using System.Data;


namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {

        /// <summary>
        /// 获取终端排期数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable GetDisplayPlanPtypeData(GetDisplayPlanPtypeDataModel data, string DBName)
        {
            // The context is disposed when the method returns, and every nested table is filled
            // inside this block, so all reads are done before disposal.
            using (DbContext con = DB.GetCon(DBUtility.ServiceHelper.GetService().ERPA8TopConnectSingle(), DBName))
            {
                // Plan-number branch: the main query and each child query are both restricted to
                // data.plan_no. An empty or whitespace-only plan number falls through to the other
                // branch.
                if (!string.IsNullOrWhiteSpace(data.plan_no))
                {
                    var param = new { plan_no = data.plan_no };
                    string s232 = @"select d.store_code as poid_code,d.*,p.* from c_dp_store d  join c_dp_plan_platform p on d.store_code = p.poid_code
                                              where d.status = 1 and p.sn = d.sn and d.dataState in (0,10,20)
                                                    and plan_no=@plan_no 
                                              order by d.store_code,p.platform_sn";

                    var table = DapperExtensions.ExecuteReader(con, s232, param);
                    // Adding a column whose name already exists throws, so the column is added
                    // only when the select did not already return one.
                    if (!table.Columns.Contains("platform_name"))
                    {
                        table.Columns.Add("platform_name", typeof(DataTable));
                    }
                    // One query runs per store row, and the row's sn is passed as source_sn so
                    // each row gets its own platform list.
                    foreach (DataRow row in table.Rows)
                    {
                        var param1 = new { source_sn = row["sn"].ToString(), plan_no = data.plan_no };
                        string s3 = "select attrib09,plat.platform_name from c_dp_plan_platform p left join c_dp_platform plat on p.platform_code=plat.platform_code  where plan_no = @plan_no and source_type = 'store' and source_sn = @source_sn";
                        row["platform_name"] = DapperExtensions.ExecuteReader(con, s3, param1);
                    }
                    return table;
                }
                else
                {
                    string conditionString = string.Empty;
                    // The text returned by GetUserCityIdByDpla is pasted into the WHERE clause at
                    // placeholder {0}. With no code the placeholder stays empty and no extra
                    // condition applies.
                    if (!string.IsNullOrWhiteSpace(data.code))
                    {
                        conditionString = conditionString + GetUserCityIdByDpla(false, "plat.city_id", data.code);
                    }
                    // The int conversion makes MIN numeric: for platform_sn values '3' and '10' it
                    // yields 3, returned as '3', whereas a string MIN would pick '10'. With no
                    // rows MIN returns NULL, and a NULL @decrCode makes the <= test never true, so
                    // the main query then returns no rows.
                    string s24 = @"select cast(Min(convert(int,dp.platform_sn)) as varchar(100)) 
                              from c_dp_plan_detail dp inner join c_template t
                              on dp.template_code=t.template_code";
                    var decrCode = DapperExtensions.ExecuteSingle<string>(con, "", s24);
                    string s241 = string.Format(@"select d.store_code as poid_code,d.*, p.* from c_dp_store d join c_dp_plan_platform p on d.store_code =p.poid_code 
                                           where d.status =1 and p.sn = d.sn
                                           and d.dataState in (0,10,20) {0}
                                           and p.platform_sn <= @decrCode ", conditionString);

                    var table = DapperExtensions.ExecuteReader(con, s241, new { decrCode = decrCode });
                    if (!table.Columns.Contains("platform_name"))
                    {
                        table.Columns.Add("platform_name", typeof(DataTable));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        // Unlike the plan branch, this child query has no plan_no filter, so it
                        // lists platforms for the source_sn across every plan.
                        string s3 = "select attrib09,plat.platform_name from c_dp_plan_platform p left join c_dp_platform plat on p.platform_code=plat.platform_code  where source_type = 'store' and source_sn = @source_sn";
                        var param1 = new { source_sn = row["sn"].ToString() };
                        row["platform_name"] = DapperExtensions.ExecuteReader(con, s3, param1);
                    }

                    return table;
                }
            }
        }

        /// <summary>
        /// Returns the same kind of store rows as GetDisplayPlanPtypeData. In the plan branch it
        /// also adds a template_no column, and both child tables come from one stored procedure
        /// call per row.
        /// </summary>
        public override DataTable GetDisplayPlanAtypePtypeData(GetDisplayPlanAtypePtypeDataModel data, string DBName)
        {
            using (DbContext conn = DB.GetCon(DBUtility.ServiceHelper.GetService().ERPA8TopConnectSingle(), DBName))
            {
                if (!string.IsNullOrWhiteSpace(data.plan_no))
                {
                    var param3 = new { plan_no = data.plan_no };
                    string s23 = @"select cast(Min(convert(int,dp.platform_sn)) as varchar(100)) 
                              from c_dp_plan_detail dp inner join c_template t
                              on dp.template_code=t.template_code
                              where plan_no=@plan_no";

                    // Writes the plan's lowest platform_sn back onto the request model, so the
                    // caller's data object is changed by this call.
                    data.template_index = DapperExtensions.ExecuteSingle<string>(conn, "", s23, param3);

                    string s24 = @"select cast(Min(convert(int,dp.platform_sn)) as varchar(100)) 
                              from c_dp_plan_detail dp inner join c_template t
                              on dp.template_code=t.template_code
                              where t.platform_code = @platform_code";
                    // platformSn is the lowest platform_sn among details whose template belongs to
                    // data.platform_code, and the same value is passed to the procedure for every
                    // row.
                    var platformSn = DapperExtensions.ExecuteSingle<string>(conn, "", s24, new { platform_code = data.platform_code });

                    string s231 = @"select d.store_code as poid_code,d.*, p.* from c_dp_store d join c_dp_plan_platform p on d.store_code =p.poid_code 
                                           where d.status =1 and p.sn = d.sn
                                           and d.dataState in (0,10,20) and plan_no = @plan_no";
                    var table = DapperExtensions.ExecuteReader(conn, s231, param3);
                    if (!table.Columns.Contains("platform_name"))
                    {
                        table.Columns.Add("platform_name", typeof(DataTable));
                    }
                    // template_no is typed as DataTable because it receives the procedure's second
                    // result set, not a scalar.
                    if (!table.Columns.Contains("template_no"))
                    {
                        table.Columns.Add("template_no", typeof(DataTable));
                    }

                    foreach (DataRow row in table.Rows)
                    {
                        var param5 = new { source_sn = row["sn"].ToString(), platform_sn = platformSn, plan_no = data.plan_no };
                        string s3 = "exec erp_dp.s1616 @plan_no=@plan_no,@platform_sn=@platform_sn,@source_sn=@source_sn";
                        // The procedure is read as multiple result sets: the first fills
                        // platform_name and the second fills template_no. It must return at least
                        // two sets, or the indexing throws.
                        DataTable[] tables = DapperExtensions.ExecuteReaderMultiple(conn, s3, param5);
                        row["platform_name"] = tables[0];
                        row["template_no"] = tables[1];
                    }
                    return table;
                }
                else
                {
                    // Non-plan branch: platformSn caps each row's child query, while decrCode caps
                    // the main query. The two minimums come from different filters, platform_code
                    // versus all plan details.
                    string s24 = @"select cast(Min(convert(int,dp.platform_sn)) as varchar(100)) 
                              from c_dp_plan_detail dp inner join c_template t
                              on dp.template_code=t.template_code
                              where t.platform_code = @platform_code";
                    var platformSn = DapperExtensions.ExecuteSingle<string>(conn, "", s24, new { platform_code = data.platform_code });

                    string conditionString = string.Empty;
                    if (!string.IsNullOrWhiteSpace(data.code))
                    {
                        conditionString = conditionString + GetUserCityIdByDpla(false, "plat.city_id", data.code);
                    }
                    string s23 = @"select cast(Min(convert(int,dp.platform_sn)) as varchar(100)) 
                              from c_dp_plan_detail dp inner join c_template t
                              on dp.template_code=t.template_code";
                    var decrCode = DapperExtensions.ExecuteSingle<string>(conn, "", s23);

                    string s231 = string.Format(@"select d.store_code as poid_code,d.*, p.* from c_dp_store d join c_dp_plan_platform p on d.store_code =p.poid_code 
                                           where d.status =1 and p.sn = d.sn
                                           and d.dataState in (0,10,20) {0}
                                           and p.platform_sn <= @decrCode ", conditionString);
                    // decrCode is a string holding the numeric minimum, so the <= comparison
                    // against p.platform_sn is left to SQL Server's type conversion.
                    var table = DapperExtensions.ExecuteReader(conn, s231, new { decrCode = decrCode });
                    if (!table.Columns.Contains("platform_name"))
                    {
                        table.Columns.Add("platform_name", typeof(DataTable));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        var param71 = new { source_sn = row["sn"].ToString(), platform_sn = platformSn };
                        // The condition p.platform_sn <= @platform_sn keeps only platforms at or
                        // below the minimum for data.platform_code. If that platform code has no
                        // templates, platformSn is NULL and the comparison matches nothing.
                        string s3 = "select attrib09,plat.platform_name from c_dp_plan_platform p left join c_dp_platform plat on p.platform_code=plat.platform_code  where source_type = 'store' and source_sn = @source_sn and p.platform_sn <= @platform_sn";
                        row["platform_name"] = DapperExtensions.ExecuteReader(conn, s3, param71);
                    }

                    return table;
                }
            }
        }
    }
}
