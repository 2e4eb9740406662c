using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// A8 顶级企业版（新72版）20151202
    /// </summary>
    class ERPA8Top_99_3 : ERPA8Top_99_2
    {
        /// <summary>
        /// 获取所有显示配置字段
        /// </summary>
        /// <returns></returns>
        public override DataTable GetAllGraspFieldByBillType(string type, string DBName)
        {
            DataTable dt = new DataTable();
            string factory = GetBillType(type, DBName);
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            strSql.Append(@" select bg.ID,bg.Caption,bg.Field,bg.TableName,bg.FieldType,bg.FieldWidth,bg.FactoryNum,bg.RelTable,
                                   bg.RelField,bg.RelFieldPos,bg.PosFactoryNum,bg.BillTypeName,bj.IsCanModify,bj.DecimalPlace,bj.DataCanEquel
                            from CM_Grasp bg left join CM_GraspAdd bj on bg.ID = bj.GraspID ");
            strSql.Append(" Where bg.ChooseActive = 1 ");
            // Because FactoryNum = '1' is one of the ORs, a field with FactoryNum '1' is returned
            // for every bill type, not only for the current plant value.
            strSql.Append(" and(bg.FactoryNum = '1' ");
            strSql.Append(" or (bg.FactoryNum = '0' or bg.FactoryNum = @factory)");
            strSql.Append(" or bg.PosFactoryNum = '1' ");
            // The CP_WorkHour branch adds a field only when its PosFactoryNum is '0' or matches
            // @factory and its BillTypeName is 'POS'; other POS fields qualify only through the
            // FactoryNum or PosFactoryNum = '1' conditions above.
            strSql.Append(" or ((bg.PosFactoryNum = '0' or bg.PosFactoryNum = @factory) and bg.RelTable = 'CP_WorkHour' and bg.BillTypeName = 'POS') )");
            strSql.Append(" order by bg.FieldOrder"); 
            #endregion
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                // The SQL uses @factory but never @type, so the "type" parameter is passed without
                // being used; a change to the type filter has to go through the factory value from
                // GetBillType.
                dt = db.Database.SqlQuery(sql, new KeyValueParams<string, string> { { "type", type }, { "factory", factory } }, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return dt;
        }
        /// <summary>
        /// 第十次修改-商业企业标准版-20150121-构建C#查询数据库方式
        /// </summary>
        public override string GetDifBillUserField(string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            // In SQL, AND binds tighter than OR, so IsActive = 1 only limits the bdcgGoodsDefine
            // match; inactive poDefine, GoodsDefine and SupplyDefine columns are also selected.
            strSql.Append(@"select ColumnName,
                                  'select ' + ColumnName + ' from BD_GoodsDUserDef where GoodsID = @GoodsID' as SQL,
                                  Caption,
                                  '' as [values],
                                  'select ' + ColumnName + ' from BD_SupplyDUserDef where BDSupplyID = @BDSupplyID' as SQL1
                                from CM_Column
                                where ColumnName like '%poDefine%'
                                or ColumnName like '%GoodsDefine%'
                                or ColumnName like '%SupplyDefine%'
                                or ColumnName like '%bdcgGoodsDefine%'
                                and IsActive = 1"); 
            #endregion
            //在采购模块-业务参数-商品信息，当未开启用户自定义时则sql语句执行不默认字段
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                dt = db.Database.SqlQuery(sql, null, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }

            //插入数据
            StringBuilder strSql1 = new StringBuilder();
            SqlDbParameters parameters = new SqlDbParameters();
            if (dt != null && dt.Rows.Count > 0)
            {
                // The counter makes each row's parameter names unique, for example
                // @ColumnName1/@SQL1 and then @ColumnName2/@SQL2, so every UPDATE in the batch can
                // share one parameter set.
                int k = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    parameters.Add(new SqlDbParameter("ColumnName" + k, dr["ColumnName"].ToString()));
                    // The check is case-sensitive, so names containing "Goods" (GoodsDefine,
                    // bdcgGoodsDefine) get the BD_GoodsDUserDef query; poDefine and SupplyDefine
                    // names get the BD_SupplyDUserDef query.
                    if (dr["ColumnName"].ToString().Contains("Goods"))
                    {
                        parameters.Add(new SqlDbParameter("SQL" + k, dr["SQL"].ToString()));
                        strSql1.Append("update CM_Column set SQL = @SQL" + k + " where ColumnName = @ColumnName" + k + ";");
                    }
                    else
                    {
                        parameters.Add(new SqlDbParameter("SQL" + k, dr["SQL1"].ToString()));
                        strSql1.Append("update CM_Column set SQL = @SQL" + k + " where ColumnName = @ColumnName" + k + ";");
                    }
                    k++;
                }
                // This holds the total row count from the batch; when no CM_Column row matches, it
                // is 0 and the failure message is returned, even though nothing was rolled back.
                decimal aa;
                db = DbContext.NewDbContext(DBName);
                try
                {
                    // All of the UPDATEs run in one transaction, so either every lookup query is
                    // refreshed or, once the rollback below runs, none of them are.
                    IDbTransaction txn = db.BeginTrans();
                    string sql = strSql1.ToString();
                    int? commandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                    CommandType? type = null;
                    aa = db.ExecuteSqlCommand(sql, parameters, txn, commandTimeout, type);
                    db.CommitTrans();
                }
                catch (Exception ex)
                {
                    // The check lets the original exception be rethrown even when the error
                    // happened before or after the transaction was open.
                    if (db.IsOpenTransaction)
                    {
                        db.RollbackTrans();
                    }
                    throw;
                }
                finally
                {
                    if (db != null)
                    {
                        db.Dispose();
                    }
                }

                if (aa > 0)
                    return "保存自定义字段成功";
                else
                    return "保存自定义字段失败";


            }
            else
                return "保存自定义字段成功";
        }
        /// <summary>
        /// A8顶级企业版-20150121-销售开票模块新增选单字段
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <param name="DBName">数据库名</param>
        public override List<string[]> GetBillSaleSelect(string billType, string DBName)
        {
            DataTable dt = new DataTable();
            List<string[]> list = new List<string[]>();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            // Adding 10000 to the ID gives fixed-width names, for example ID 5 becomes
            // "CM_Grasp.Caption_10005,CM_Grasp.Field_10005", which ltrim turns back into text for
            // concatenation.
            strSql.Append(@"select
                                  distinct 'CM_Grasp.Caption_'+ltrim((CM_Address.ID + 10000))+','+'CM_Grasp.Field_'+ltrim((CM_Address.ID + 10000)) as columnx,
                                  CM_Address.Name,
                                  'A.'+CM_Address.Code,
                                  CM_Address.Caption
                                from CM_Address ");
            // {0} is filled from the single billType item passed below; the same value filters
            // both the join and CM_Address.Name.
            strSql.Append("left join CM_Grasp on (CM_Grasp.BillTypeName = {0} and CM_Grasp.Field = CM_Address.Code) ");
            strSql.Append("where (CM_Address.FactoryNum = '1' or (CM_Address.FactoryNum = '2' or CM_Address.FactoryNum = '3' or CM_Address.FactoryNum = '11')) and CM_Address.Name = {0} and CM_Address.IsActive = '1'"); 
            #endregion
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                dt = db.Database.SqlQuery(sql, new StringList<string> { billType }, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Only the first two slots are filled, column names and the caption; the other
                // three stay null and callers must allow for that.
                string[] arr = new string[5];
                arr[0] = dr["columnx"].ToString();
                arr[1] = dr["Caption"].ToString();
                list.Add(arr);
            }
            return list;
        }

        /// <summary>
        /// 获取显示客户词条
        /// </summary>
        /// <returns></returns>
        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            strSql.Append(@" select bg.ID,bg.Caption,bg.Field,bg.TableName,bg.FieldType,bg.FieldWidth,bg.FactoryNum,bg.RelTable,
                                   bg.RelField,bg.RelFieldPos,bg.PosFactoryNum,bg.BillTypeName,bj.IsCanModify,bj.DecimalPlace,bj.DataCanEquel
                            from CM_Grasp bg left join CM_GraspAdd bj on(bg.ID = bj.GraspID and bj.CompID= bg.CompID)");
            // These appended fragments have no leading spaces, so the SQL relies on the trailing
            // space or closing parenthesis of the previous fragment; keep that when editing.
            strSql.Append("where bg.FieldFlag = 1 and bg.BillTypeName = {0}");
            strSql.Append("and(bg.FactoryNum = '1' ");
            // Because FactoryNum '0' or '1' is already accepted here, every row that passes
            // FieldFlag and BillTypeName is returned; the PosFactoryNum branches add nothing.
            strSql.Append("or (bg.FactoryNum = '0' or bg.FactoryNum = '1') ");
            strSql.Append("or bg.PosFactoryNum = '1' ");
            strSql.Append("or ((bg.PosFactoryNum = '0' or bg.PosFactoryNum = '1') and bg.RelTable = 'CP_WorkHour' and bg.BillTypeName = 'POS') )");
            strSql.Append("order by bg.FieldOrder"); 
            #endregion
            DbContext db = null;
            int? CommandTimeout = null;
            try
            {
                db = DbContext.NewDbContext(DBName);
                string sql = strSql.ToString();
                CommandTimeout = ToCommandTimeout(SysConfigService.RecordSqlTimeOut);
                dt = db.Database.SqlQuery(sql, new StringList<string> { BillType }, null, CommandTimeout, System.Data.CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return dt;
        }
    }
}
