using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;




namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// 获取生产企业信息
        /// </summary>
        /// <param name="btypeid">企业类型：生产企业、合作企业、加盟企业、其他企业</param>
        /// <param name="name">企业名称</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <returns>结果集</returns>
        public override DataTable GetCustomer(string btypeid, string name, int pagesize, int page, string parid,string DBName)
        {

            #region 

            string sqlwhere = "";
        
            if (parid.Length == 9) //角色类别为国家角色
            {
                sqlwhere = string.Format("{0} where ParID='{1}' ", TableName.Customer, EscapeSqlValue(parid));
            }
            else //市级角色一下
            {
                sqlwhere = string.Format("{0} where ParID like '{1}%' ", TableName.Customer, EscapeSqlValue(parid));

            }
            if (!string.IsNullOrEmpty(name))
            {
                sqlwhere += string.Format(" and name like '%{0}%'", EscapeSqlValue(name));
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                sqlwhere += string.Format(" and cetypeid='{0}'", EscapeSqlValue(btypeid));
            }

            string strsql = string.Format(@"Select * From
	(SELECT  row_number()OVER(order by id) as num, * FROM  {0}) as t
	where t.num> {1} and t.num<={2}", sqlwhere, page + 0, page + pagesize);
            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql, null, null, CommandType.Text);
            #endregion
        }

        /// <summary>
        /// 获取生产企业信息
        /// </summary>
        /// <param name="parid">企业</param>
        /// <returns>结果集</returns>
        public override DataTable GetCustomerAdds(string parid,string DBName, string showNoneLode = "")
        {
            #region 

            string sqlwhere = "";

            string sqlwhere2 = string.Empty;

            if (parid.Length == 9) //角色类别为国家角色
            {
                if (parid.Equals("330000000"))
                {
                    sqlwhere += string.Format("Select * from " + TableName.Customer + " where isnull(isdelete,0)=0 ");
                }
                else
                {
                    sqlwhere += string.Format("Select * from " + TableName.Customer + " where isnull(isdelete,0)=0 and ParID='{0}'", EscapeSqlValue(parid));
                }

            }
            if (!string.IsNullOrEmpty(showNoneLode))
            {
                if (showNoneLode.Equals("load"))//页面初次加载
                {
                    sqlwhere2 = "and 1=2";
                }
                else if (showNoneLode.Equals("new"))
                {
                    sqlwhere2 = "and 1>2";
                }

            }
            string strsql = string.Format(@"Select CName,CAdress,CArea,btypename,TIN,isnull(tel,'') as tel,
isnull(mobile,'') as mobile,isnull(conman,'') as conman,isnull(BankCard,'') as BankCard,isnull(BankType,'') as BankType
,isnull(BankAddress,'') as BankAddress from ({0} {1}) as t", sqlwhere, sqlwhere2);
            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql, null, null, CommandType.Text);


            #endregion
        }

        /// <summary>
        /// 计算出生产企业数量
        /// </summary>
        /// <param name="btypeid">企业类型id</param>
        /// <param name="name">企业名称</param>
        /// <param name="parid">企业parid</param>
        /// <returns>结果数</returns>
        public override int GetCustomerCount(string btypeid, string name, string parid, string DBName)
        {

            #region 

            string sqlwhere = "";

            if (parid.Length == 9) //角色类别为国家角色
            {
                sqlwhere = string.Format("{0} where ParID='{1}' ", TableName.Customer, EscapeSqlValue(parid));
            }
            else //市级角色一下
            {
                sqlwhere = string.Format("{0} where ParID like '{1}%' ", TableName.Customer, EscapeSqlValue(parid));

            }
            if (!string.IsNullOrEmpty(name))
            {
                sqlwhere += string.Format(" and name like '%{0}%'", EscapeSqlValue(name));
            }
            if (!string.IsNullOrEmpty(btypeid))
            {
                sqlwhere += string.Format(" and cetypeid='{0}'", EscapeSqlValue(btypeid));
            }
            string countsql = string.Format(@"select count(*) as totalCount from Customer {0}", sqlwhere);
            return ConvertHelper.ParseInt(DbHelperSQLP.ExecuteScalar(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), countsql));
            #endregion

        }

        /// <summary>
        /// 获取补录审核信息
        /// </summary>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <returns>结果集</returns>
        public override DataTable GetCustomerBack(int pagesize, int page, string parid,string DBName)
        {

            #region 

            string strsql = string.Format(@"Select * From 
	   (SELECT  row_number()OVER(order by id) as num, * FROM " + TableName.Customer + @" 
where ParID='{0}' and BackNum is not null and isdelete=0 and BackNum like '%补录%' and BackNum not like 'N%') 
                                        as t where t.num> {1} and t.num<={2}", EscapeSqlValue(parid), page + 0, page + pagesize);

            return DbHelperSQLP.ExecuteDataTable(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), strsql,null,null,CommandType.Text);
            #endregion

        }

        /// <summary>
        /// 计算出补录审核数量
        /// </summary>
        /// <returns>结果数</returns>
        public override int GetCustomerCountBack(string parid,string DBName)
        {

            #region 

            string countsql2 = string.Format(@"select count(*) as totalCount from Customer where ParID='{0}' and BackNum is not null and isdelete=0", EscapeSqlValue(parid));

            return ConvertHelper.ParseInt(DbHelperSQLP.ExecuteScalar(DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName), countsql2));

            #endregion

        }


        /// <summary>
        /// 获取生产企业卡证信息
        /// </summary>
        /// <param name="begindate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        /// <param name="btypeid">企业类型：生产企业、合作企业、加盟企业、其他企业</param>
        /// <param name="loginid">柜台人员ID</param>
        /// <param name="pagesize">每页显示记录数</param>
        /// <param name="page">页码</param>
        /// <param name="count">总记录数</param>
        /// <returns>结果集</returns>
        public override DataTable GetCustomerCard(string begindate, string enddate, string btypeid, string loginid, int pageSize, int page, ref int count,string DBName)
        {
            DataTable result = new DataTable();
            string strsqlwhere = "";
            if (!string.IsNullOrEmpty(btypeid))
            {
                strsqlwhere += string.Format(" And b.cetypeid='{0}' ", EscapeSqlValue(btypeid));
            }
            if (!string.IsNullOrEmpty(loginid))
            {
                strsqlwhere += string.Format(" And a.loginid like '%{0}%' ", EscapeSqlValue(loginid));
            }
            if (!string.IsNullOrEmpty(begindate))
            {
                strsqlwhere += string.Format(" And written_date>='{0}' ", EscapeSqlValue(begindate));
            }
            if (!string.IsNullOrEmpty(enddate))
            {
                strsqlwhere += string.Format(" And written_date<'{0}' ", EscapeSqlValue(enddate));
            }
            var pageNo = page;

            using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
            {
                string strsql = "";
                strsql = string.Format(@"	SELECT *,
	  row_number()OVER(order by P_etpsInnerID) as num 
	  FROM [EtpsBook].[dbo].[ELcustomsBook] a,[Customer] b where [D_chgTmsCnt]='0' and a.P_etpsInnerID=b.CInnerCode {0} ", strsqlwhere);

                string contion = string.Format(@"
select  * from (
{0}
) t
where t.num>{1} and t.num<={2}", strsql, (pageNo - 1) * pageSize + 0, pageNo * pageSize);



                DataTable[] tables = DbHelperSQLP.ExecuteDataset(conn, contion, null, null, null, CommandType.Text);

                if (tables.Count() > 0)
                {
                    result = tables[0];
                    count = ConvertHelper.ParseInt(tables[1].Rows[0]["totalCount"].ToString());
                }
            }
            return result;
        }


        /// <summary>
        /// 获取生产企业卡证统计信息
        /// </summary>
        /// <param name="contion">语句</param>
        /// <param name="dtTitle">表头</param>
        /// <returns>结果集</returns>
        public override DataTable GetCustomerCardStat(string contion, ref DataTable dtTitle,string DBName)
        {
            DataTable result = new DataTable();
            string sqlwhere = string.Empty;

            try
            {
                using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
                {
                    sqlwhere = string.Format(@"Select CName,TIN,[BookType],
CASE WHEN ISNULL([BookType],'')='IN' THEN '进区'  WHEN ISNULL([BookType],'')='OT' THEN '离区'  
WHEN ISNULL([BookType],'')='WH' THEN '仓储'  WHEN ISNULL([BookType],'')='DM' THEN '内销'  
WHEN ISNULL([BookType],'')='PM' THEN '加工贸易'  END AS 业务类型
,Max(Manual_No) as 备案号,max(b.BTypeName) as  企业类别,max(CONVERT(varchar(100), written_date, 23))
AS 生效日期, case when Valid_Flag='Y' THEN '使用中' ELSE '作废' END 状态 
from  ELcustomsBook a,customer b where a.P_etpsInnerID=b.[CInnerCode] {0}", contion);

                    result = DbHelperSQLP.ExecuteDataTable(conn, sqlwhere, null, null, null, CommandType.Text);
                    dtTitle = result;
                }
            }
            catch (Exception)
            {
                throw;

            }

            return result;
        }


        /// <summary>
        /// 获取生产企业备案详细信息
        /// </summary>
        /// <returns>结果集</returns>
        public override DataTable GetDetails(string billnumberid,string DBName)
        {
            DataTable[] result = new DataTable[1];
            DataTable details = new DataTable();
            string sql = "";
            using (DbContext conn = DbHelperSQLP.GetConnection(ConfigHelper.getConnName(), DBName))
            {
                sql = string.Format(@"Select * from " + TableName.ELcustomsBook + " where P_PurchaseID='{0}';select top 10 * from " + TableName.Details + " where P_PurchaseID='{0}'", EscapeSqlValue(billnumberid));
                result = DbHelperSQLP.ExecuteDataset(conn, sql, null, null, null, CommandType.Text);
                if (result.Count() > 0)
                {
                    details = result[1];

                }
            }
            return details;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
