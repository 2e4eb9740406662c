/*
 * Builds SQL statements as strings and runs them against the database chosen by DBName. They cover
 * edition records in WEB_EditionName, mini-program users in WEB_MiniProgramUsers, a single-row
 * read of WEB_SendMessageOut, links in WEB_MessageForGoodsCommunity, an interception count on
 * VIW_StockBillInterception and a unit lookup in WEB_Belrator_Ptype. Each method gets its own
 * helper through sqlhelper.CR(DBName), so the methods share no state and need no call order. Write
 * methods return true only when the affected-row count is above zero, and read methods return the
 * first table of the filled DataSet.
 */
using System;
using System.Data; 
using System.Text;
using System.Data.SQLite; 

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 维护记录类
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {
           /// <summary>
        /// 写入小程序维护记录
        /// </summary>
        public bool updata(string DBName,string SysID,string WeChatID,string LoginID, string Mobile,string Person,string Comment)
        {
          // The VALUES list must keep the order of the 13 columns named below. Type, EditionName,
          // OutCode, IP, Flag and PointLogId are always written as '0', and only SysID, WeChatID,
          // LoginID, Mobile, Person, Data and Comment come from the caller or the clock.
          StringBuilder sb=new StringBuilder(); 
          sb.Append("INSERT INTO WEB_EditionName (SysID,Type,WeChatID,EditionName,LoginID,OutCode,Mobile,IP,Person,Data,Flag,Comment,PointLogId ) "); 
          sb.Append("values (");
            //向小程序提供的编号
            sb.Append(DBUtility.sqlhelper.constr(SysID));
              //向小程序新建的编号
            sb.Append(", '0'");
            //微信ID
            sb.Append(","+DBUtility.sqlhelper.constr(WeChatID));
           //版本
            sb.Append(", '0' ");
           //登入ID
            sb.Append(","+DBUtility.sqlhelper.constr(LoginID));
           //外码
            sb.Append(", '0' ");
           //手机
            sb.Append(","+DBUtility.sqlhelper.constr(Mobile));
           //IP
            sb.Append(", '0' ");
           //微信客户名
            sb.Append(", "+DBUtility.sqlhelper.constr(Person));
          //扫码时间
            sb.Append(", "+DBUtility.sqlhelper.constr(DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd"))); 
          //删除标记 
            sb.Append(", '0' ");
           //备注
            sb.Append(",  "+DBUtility.sqlhelper.constr(Comment));
          //这个记录 是连接 积分  保存关联ID
            sb.Append(",  '0' )"); 
            // Zero affected rows gives false rather than an exception, so callers learn of a
            // failed insert only through the return value.
            int result=sqlhelper.ExecuteNonquerysql(sqlhelper.CR(DBName),sb.ToString());  
                if(result>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                }  
        }
        /// <summary>
        /// 取小程序用户信息
        /// </summary>
        public System.Data.DataTable GetMiniProgramUsers(string DBName,string Where)
        {
               return sqlhelper.fillDataSet(sqlhelper.CR(DBName),"select *from WEB_MiniProgramUsers " + Where).Tables[0];
        }
        /// <summary>
        /// 小程序用户修改
        /// </summary>
        public bool UpdateMiniProgramUsers(string DBName, string SysID,string PassWord,  string LoginID, string Mobile, string Person,string Comment,string Operation)
        {
            // Operation "1" inserts a new user. Any other value, including null, updates the row
            // whose Person equals SysID. The parameters map across columns: SysID goes to Person,
            // PassWord to ParentPid, LoginID to WeChatID, Mobile to PhoneMobile and Person to
            // UserName.
            if(Operation=="1")
            { 
                    DbHelperSQL helper = sqlhelper.CR(DBName);
                    // The literal pieces wrap each value in single quotes, and string.Concat joins
                    // the array. Because Concat treats null as empty, a null argument is stored as
                    // '' rather than NULL. Flag is always set to 'A' and UpdateTime is given to
                    // the second.
                    string[] sqlstr={
                            @"insert into WEB_MiniProgramUsers (Person,ParentPid,WeChatID,PhoneMobile,UserName,UpdateTime,Flag,Comment) values ('", EscapeSqlQuote(SysID),"', '",
                            EscapeSqlQuote(PassWord),"', '",
                            EscapeSqlQuote(LoginID),"', '",
                            EscapeSqlQuote(Mobile),"', '",
                            EscapeSqlQuote(Person),"', '",
                           DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),"', 'A', '",
                           EscapeSqlQuote(Comment),"')",
                          } ;
                int cl=helper.ExecuteNonquerysql(string.Concat(sqlstr));  
                if(cl>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                }  
            }
            else
            {
                  // The update touches only existing rows keyed by Person = SysID. If none match,
                  // the count is 0 and false is returned, and no row is inserted.
                  DbHelperSQL helper = sqlhelper.CR(DBName);
                    string[] sqlstr={
                            @"update WEB_MiniProgramUsers set ParentPid='", EscapeSqlQuote(PassWord),
                            "', WeChatID='",EscapeSqlQuote(LoginID),
                            "', PhoneMobile='",EscapeSqlQuote(Mobile),
                            "', UserName='",EscapeSqlQuote(Person),
                           "', UpdateTime='",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                           "', Comment='",EscapeSqlQuote(Comment),
                           "', Flag='A' where Person='", EscapeSqlQuote(SysID),@"'",
                          } ;
                int cl=helper.ExecuteNonquerysql(string.Concat(sqlstr));  
                if(cl>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                } 
            }
        }
        /// <summary>
        /// 小程序用户删除
        /// </summary>
        public bool DeleteMiniProgramUsers(string DBName,string SysID)
        { 
                 // Only rows for this Person whose Flag is '0' or 'A' are removed. Rows with any
                 // other flag are kept, and if they are the only ones, the result is false.
                 int sl=sqlhelper.ExecuteNonquerysql(sqlhelper.CR(DBName),DBUtility.sqlhelper.forDel("WEB_MiniProgramUsers","Person='"+EscapeSqlQuote(SysID)+"' and (Flag='0' or Flag='A')")); 
                if(sl>0)
                {
                    return true;
                }
                else
                {
                    return false ; 
                } 
        } 
        /// <summary>
        /// 取数据
        /// </summary>
        public System.Data.DataTable getdatatable(string DBName,string where)
        {
              StringBuilder sb =new StringBuilder(); 
               // The where text is appended after a space, so it must carry its own WHERE keyword.
               // An empty string returns every row.
               sb.Append("select * from WEB_EditionName "+where);  
            return  sqlhelper.fillDataSet(sqlhelper.CR(DBName),sb.ToString()).Tables[0]; 
        }
        /// <summary>
        /// 删除小程序调用数据
        /// </summary>
        public bool deletedata(string DBName,string SysID)
        {       
              StringBuilder sb =new StringBuilder();  
              // Only rows with type 0 are deleted, which is the Type value updata always writes.
              sb.Append(DBUtility.sqlhelper.forDel("WEB_EditionName","SysID='"+EscapeSqlQuote(SysID)+"' and type=0"));
                    int sl=sqlhelper.ExecuteNonquerysql(sqlhelper.CR(DBName),sb.ToString());
                if(sl>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                } 
        } 
         /// <summary>
        /// 取数据
        /// </summary>
        public System.Data.DataTable getdataSendtable(string DBName,string where)
        {
              StringBuilder sb =new StringBuilder(); 
               // The statement returns at most one row, so the table has zero or one row. Which
               // row is returned depends entirely on the caller's where text.
               sb.Append("select top 1 * from WEB_SendMessageOut "+where);   
            return  sqlhelper.fillDataSet(sqlhelper.CR(DBName),sb.ToString()).Tables[0];  
        }
        /// <summary>
        /// 保存记录
        /// </summary>
        public bool saveretypeuserdata(string DBName,string Sysid,string SendID,string UserSysID)
        { 
              StringBuilder sb =new StringBuilder();  
              // Only the source id, send id and user id are written. deleteretypeuserdata later
              // removes these links by UserSysID where Flag=0.
              sb.Append("INSERT INTO WEB_MessageForGoodsCommunity (sysidSource,SendID,UserSysID) "); 
              sb.Append("values ('"+EscapeSqlQuote(Sysid)+"', '"+EscapeSqlQuote(SendID)+"', '"+EscapeSqlQuote(UserSysID)+"')");
              int cl=sqlhelper.ExecuteNonquerysql(sqlhelper.CR(DBName),sb.ToString());
                if(cl>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                }  
        }
              /// <summary>
        /// 删除销售商和消费者记录
        /// </summary>
        public bool deleteretypeuserdata(string DBName,string wxuserid)
        {    
              StringBuilder sb =new StringBuilder();  
              // The delete is keyed on UserSysID alone plus Flag=0, so every such link for that
              // user goes at once, whatever its sysidSource or SendID.
              sb.Append(DBUtility.sqlhelper.forDel("WEB_MessageForGoodsCommunity","UserSysID='"+EscapeSqlQuote(wxuserid)+"' and Flag=0"));  
              int sl=sqlhelper.ExecuteNonquerysql(sqlhelper.CR(DBName),sb.ToString());
                if(sl>0)
                {
                    return true;
                }
                else
                {
                    return false ;
                } 
        }
        /// <summary>
        /// 检查是否截取
        /// </summary>
        public bool VerificationUnit(string DBName,string billNumberId,string billType,string TypeUseruuID)
        {            
            // Counts interception rows that match all three ids together. For example, bill "B1"
            // of type "2" for user "U9" counts only rows that carry all three values.
            string sqlstr=string.Format(@"SELECT     COUNT(SysID) AS Counts
            FROM         VIW_StockBillInterception where BillNumber_id='{0}' and BillType_id='{1}' and TypeUser_id='{2}'",EscapeSqlQuote(billNumberId),EscapeSqlQuote(billType),EscapeSqlQuote(TypeUseruuID));   
            // Any count of 1 or more gives true, and 0 gives false.
            return (int)sqlhelper.ExecuteScalar(sqlhelper.CR(DBName),sqlstr)>0;
        }
              /// <summary>
        /// 取商品单位数据
        /// </summary>
        public System.Data.DataTable GetBelrator_PtypeUnitsId(string DBName,string ptypeid,string unitsid)
        {            
            // Both the product id and the unit id must match. If either does not, an empty table
            // is returned rather than null.
            string sqlstr=string.Format(@"SELECT     *  FROM         WEB_Belrator_Ptype where PtypeID_id ='{0}' and Units_id ='{1}'",EscapeSqlQuote(ptypeid),EscapeSqlQuote(unitsid)); 
             return sqlhelper.fillDataSet(sqlhelper.CR(DBName),sqlstr).Tables[0];
        }
        /// <summary>
        /// Doubles every single quote so a value stays inside its quoted SQL literal, so "a'b"
        /// becomes "a''b". Null is passed through as null.
        /// </summary>
        private static string EscapeSqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
