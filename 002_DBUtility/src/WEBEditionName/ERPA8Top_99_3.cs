/*
 * Reads the field-definition rows for one bill type from the named database, joined with their
 * per-company add-on settings and sorted by FieldOrder. It builds fixed SQL, opens a context for
 * DBName, runs the query with the configured timeout and always disposes the context.
 */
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
        /// 获取显示客户词条
        /// </summary>
        /// <returns></returns>
        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            #region 注释sql
            // The left join keeps grasp rows that have no matching add-on row; IsCanModify,
            // DecimalPlace and DataCanEquel are then null.
            strSql.Append(@" select bg.ID,bg.Caption,bg.Field,bg.TableName,bg.FieldType,bg.FieldWidth,bg.FactoryNum,bg.RelTable,
                                   bg.RelField,bg.RelFieldPos,bg.PosFactoryNum,bg.BillTypeName,bj.IsCanModify,bj.DecimalPlace,bj.DataCanEquel
                            from CM_Grasp bg left join CM_GraspAdd bj on(bg.ID = bj.GraspID and bj.CompID= bg.CompID)");
            // BillType is passed to SqlQuery as the only value, for the {0} placeholder.
            strSql.Append("where bg.FieldFlag = 1 and bg.BillTypeName = {0} ");
            strSql.Append("and(bg.FactoryNum = '1' ");
            strSql.Append("or (bg.FactoryNum = '0' or bg.FactoryNum = '1') ");
            strSql.Append("or bg.PosFactoryNum = '1' ");
            // This branch needs both RelTable CP_WorkHour and bill type POS.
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
                // db stays null when NewDbContext throws, so only an opened context is disposed.
                if (db != null)
                {
                    db.Dispose();
                }
            }
            // A failed query throws rather than returning an empty table.
            return dt;
        }
    }
}
