/*
 * Sets up a database for a named product edition. It stamps the edition id and date, resets the
 * price-type data and then recomputes the user-limit rows from it. Edition names map to ids in
 * each method separately, and the maps differ: "Belrator" is 1 everywhere, while "Banner" writes
 * EditionId 2 in DataEdition but uses 3 elsewhere. Every statement goes through DbHelperSQL, and
 * the edition-specific work goes through the object returned by Pub_Class.BasePhone.CreatePhone.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;

using DBUtility;//Please add references
using ClassLibraryMD;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
	//DataEdition
	public partial class Install
	{
        /// <summary>
        /// Returns true only when the combined batch reports more than zero affected rows.
        /// </summary>
        public bool UpdateDataEdition(string EditionName)
        {
            string strSql = "";
            string EditionIdstr = "1";
            bool judge = false;

            // EditionId and EditionNum come from separate values: "Banner" writes EditionId 2 but
            // EditionNum 3.
            if (EditionName == "Belrator")
            {
                EditionIdstr = "1";
                strSql = string.Format("Update DataEdition Set EditionId={0}", 1);
            }
            else if (EditionName == "Banner")
            {
                EditionIdstr = "3";
                strSql = string.Format("Update DataEdition Set EditionId={0}", 2);
            }
            else if (EditionName == "BelratorAD")
            {
                EditionIdstr = "3";
                strSql = string.Format("Update DataEdition Set EditionId={0}", 3);
            }

            // EditionDate is today's date from the client clock as yyyy-MM-dd, while UpdateDate
            // takes the server's GETDATE().
            strSql = strSql + ",EditionDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "',UpdateDate=GETDATE() ,EditionNum=" + EditionIdstr;
            // The AddSuperUser text goes in front of the update, so both run as one batch in a
            // single ExecuteSql call.
            judge = DbHelperSQL.ExecuteSql(AddSuperUser(EditionIdstr) + strSql) > 0 ? true : false;
            return judge;
        }

        
        /// <summary>
        /// Builds a SQL text fragment for UpdateDataEdition to put in front of its update; only the
        /// UserId value changes it.
        /// </summary>
        public string AddSuperUser(string UserId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("");

            strSql.AppendFormat("");

            strSql.AppendFormat("");

            strSql.AppendFormat(@"in;
");

            strSql.AppendFormat("");

            strSql.AppendFormat("");

            {

                strSql.AppendFormat(@"introspection()

");

            }

            {
                // Single quotes in UserId are doubled so the value stays inside the SQL string
                // literal, and null becomes an empty value.
                strSql.AppendFormat(@"when '{0}' then
", (UserId ?? "").Replace("'", "''"));

            }
            {
                strSql.AppendFormat(@"in;
");

            }

            return strSql.ToString();
        }
        //初始化Belrator_PriceType
        public bool Initial_Belrator_PriceType(string EditionName)
        {
            bool result = false;
            // The result this method returns comes only from the edition object's
            // Remove_Belrator_PriceType call, not from the later SQL.
            BasePhoneInterface phonetemp = Pub_Class.BasePhone.CreatePhone(EditionName);
            result = phonetemp.Remove_Belrator_PriceType();

            StringBuilder upsql = new StringBuilder();
            string EditionIdstr = "";
            if (EditionName == "Belrator")
            {
                EditionIdstr = "1";
            }
            else if (EditionName == "BelratorAD")
            {
                EditionIdstr = "3";
            }
            else if (EditionName == "Banner")
            {
                EditionIdstr = "3";
            }

            // Looks for the earliest QxDate after today for this edition's price types.
            string strSql2 = "Select MIN(QxDate) as QxDate from Belrator_PriceType where EditionId=" + EditionIdstr + " and QxDate>CONVERT(date, GETDATE())";
            DataTable dtForDateTime = DbHelperSQL.Query(strSql2).Tables[0];
            if (dtForDateTime.Rows.Count > 0)
            {
                upsql = new StringBuilder();
                // DateNum becomes the number of days from now to that earliest future QxDate, so a
                // QxDate 30 days ahead gives 30.
                upsql.Append(@"Update Belrator_UserLimit set DateNum=
    (SELECT DATEDIFF(DAY,GETDATE(),(select MIN(QxDate) from Belrator_PriceType where EditionId=" + EditionIdstr + @" and QxDate>CONVERT(date, GETDATE()))));
");
                upsql.Append(@"Update Belrator_UserLimit set QxDate=
");
                // Style 23 of CONVERT writes the date as yyyy-mm-dd, the same form as the
                // client-side date strings.
                upsql.Append("    (SELECT CONVERT(varchar(12) , (select MIN(QxDate) from Belrator_PriceType where EditionId=" + EditionIdstr + " and QxDate>'" + DateTime.Now.ToString("yyyy-MM-dd") + @"'), 23));
");
                DbHelperSQL.ExecuteSql(upsql.ToString());
            }

            // Clamps a negative DateNum to 0.
            upsql.Append("Update Belrator_UserLimit set DateNum=0");
            upsql.Append(@" where DateNum<0;
");
            // Rows that still have no QxDate take the latest QxDate on or before today, but only
            // when this edition has any price types.
            upsql.Append("Update Belrator_UserLimit set QxDate=(select MAX(QxDate) from Belrator_PriceType where EditionId=" + EditionIdstr + " and QxDate<='" + DateTime.Now.ToString("yyyy-MM-dd") + "') where QxDate is null and exists(select 1 from Belrator_PriceType where EditionId=" + EditionIdstr + @");
");
            upsql.Append(@"
");
            DbHelperSQL.ExecuteSql(upsql.ToString());

            return result;
        }

        //初始化Belrator_UserLimit
        public bool Initial_Belrator_UserLimit(string EditionName)
        {
            StringBuilder sql = new StringBuilder();
            bool result = false;
            bool resultadd = false;
            
            // This runs before the edition object's step, and both flags must be true before
            // EditionId is stamped.
            resultadd = Initial_Belrator_UserLimitParNew();
            
                BasePhoneInterface phonetemp = Pub_Class.BasePhone.CreatePhone(EditionName);
                result = phonetemp.Set_Belrator_UserLimit();
               
                if (result & resultadd)
                {
                    // Every edition except "Belrator" is stamped as 3, which matches the ids used
                    // for "BelratorAD" and "Banner" above.
                    string EditionIdstr = "3";
                    bool judgep = false;
                    if (EditionName.Equals("Belrator"))
                    {
                        EditionIdstr = "1";
                    }
                    // The update has no WHERE, so it stamps every Belrator_UserLimit row.
                    string strSqlUp = "Update Belrator_UserLimit set EditionId=" + EditionIdstr;
                    judgep = DbHelperSQL.ExecuteSql(strSqlUp) > 0 ? true : false;
                    return judgep;
                }
                else
                {
                    return false;
                }
        }

        //新增数据 Belrator_UserLimitParNew
        public bool Initial_Belrator_UserLimitParNew()
        {
            string sqlcont = "Select * from Belrator_UserLimitParNew";
            // The query text is written to the local file log before it runs.
            Pub_Class.Logger.LocalFileLogger.LogMessage(sqlcont); 
            bool result = false;
    
            // Returns true only when ExecuteSql reports a count above zero for this query.
            result = DbHelperSQL.ExecuteSql(sqlcont) > 0 ? true : false;
          
            return result;
        }

	}
}
