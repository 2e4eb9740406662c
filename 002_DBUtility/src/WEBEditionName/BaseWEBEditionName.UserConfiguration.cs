/*
 * Builds SQL text by string concatenation and runs it through DBAccess against a database located
 * by combining CMConstant.DbFolder_VersionPathList_DBName with the caller's DBName. Caller values
 * pass through EscapeSql before being quoted into statements, and the one caller-supplied column
 * name, in SaveSetting, is first checked by IsColumnName. The methods write the day-end period,
 * count a login's records, read line templates and save one interface setting as a new web-edition
 * row. None of them uses shared instance state or needs another to run first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// WEB端版本切换模块
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {
        #region 通用方法类

        /// <summary>
        /// 判断是否为有效的栏位名(仅字母、数字、下划线)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool IsColumnName(string name)
        {
            // char.IsLetterOrDigit accepts any Unicode letter or digit, so a name like 栏位1 passes
            // as well as Wystms013, while null or empty is rejected. SaveSetting depends on this
            // because the name goes into its SQL unquoted.
            return !string.IsNullOrEmpty(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }
        #endregion

        #region 抽象方法
        #endregion

        #region 日结时间
        /// <summary>
        /// 编辑日结时间
        /// </summary>
        /// <param name="begindate">日结日期</param>
        /// <param name="enddate">结束日</param>
        /// <param name="weeks">日结周期(天)</param>
        /// <param name="DBName">数据库名</param>
        /// <returns></returns>
        public int updatedata(string begindate, string enddate, string weeks, string DBName)
        {
            #region  SQL
            StringBuilder strSql = new StringBuilder("");
            // The statement sets the type, the period fields, the creation timestamp and the
            // release flag 'Y' together. begindate, enddate and weeks are escaped but their format
            // is not checked, so the stored text is exactly what the caller sends.
            strSql.Append(" UPDATE " + CMConstant.Container_WystmS_Name + "  set    ");
            strSql.Append("" + CMConstant.TableField_Type + "='" + CMConstant.VersionRecord_WEBEditionName + "',");
            strSql.Append("" + CMConstant.TableField_BeginTime + "='" + EscapeSql(begindate) + "',");
            strSql.Append("" + CMConstant.TableField_EndTime + "='" + EscapeSql(enddate) + "',  ");
            strSql.Append("" + CMConstant.TableField_Weeks + "='" + EscapeSql(weeks) + "' ,");
            // The timestamp is stored as text on a 24-hour clock, so 2:05 pm becomes 14:05:00.
            strSql.Append("" + CMConstant.TableField_CreateDate + "='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");
            strSql.Append("" + CMConstant.TableField_IssueRelease + "='Y'");
            #endregion
            // Returns whatever ExecCommandByDBName returns for the statement, unchanged.
            return DBAccess.ExecCommandByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DBName), strSql.ToString());
        }
        #endregion


        #region 判断版本库中是否存在记录
        /// <summary>
        /// 判断版本库中是否存在记录
        /// </summary>
        /// <param name="LoginID">登入者ID</param>
        /// <param name="DBName">数据库名</param>
        /// <returns>记录数</returns>
        public int isrecord(string LoginID, string DBName)
        {
            #region Sql
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT " + CMConstant.TableField_Servername + ",");
            strSql.Append("" + CMConstant.TableField_BeginTime + "," + CMConstant.TableField_EndTime + "," + CMConstant.TableField_Weeks + "," + CMConstant.TableField_CreateDate + "");
            strSql.Append(" FROM " + CMConstant.Container_WystmS_Name + " ");
            // LoginID is escaped and compared as a quoted string.
            strSql.Append(" where LoginID='" + EscapeSql(LoginID) + "'");
            #endregion

            // Only the row count of the first result table is used and the selected columns are
            // never read, so 0 means the login has no record.
            return DBAccess.GetDataSetByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DBName), strSql.ToString()).Tables[0].Rows.Count;
        }
        #endregion

        #region WEB端 部分
        /// <summary>
        /// web端 获取线体模板
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="ConfigurationName"></param>
        /// <returns></returns>
        public DataTable GetUserConfigurationByHtml(string DBName, string ConfigurationName, string EditionName)
        {
            string lineTempTable = string.Empty;
            // Substring(0, 3) needs an EditionName of at least three characters. A shorter one
            // throws ArgumentOutOfRangeException, and null throws NullReferenceException.
            if (EditionName.Substring(0, 3) == CMConstant.VersionRecord_WEBEditionName)
            {
                lineTempTable = "TmpMslinetemplateForWeb";
            }
            // When the prefix matches, the table name is TmpMslinetemplateForWeb followed by
            // TableLabel_Mslinetemplate. Otherwise it is just TableLabel_Mslinetemplate.
            lineTempTable = lineTempTable + CMConstant.TableLabel_Mslinetemplate;
            #region SQL
            // Only the first seven slots are filled, and string.Concat treats the remaining null
            // entries as empty strings.
            string[] arrSqlCondition = new string[10];
            arrSqlCondition[0] = "select * from ";
            arrSqlCondition[1] = lineTempTable;
            arrSqlCondition[2] = " where ";
            arrSqlCondition[3] = CMConstant.TableField_Name;
            arrSqlCondition[4] = " = '";
            arrSqlCondition[5] = EscapeSql(ConfigurationName);
            arrSqlCondition[6] = "'";
            StringBuilder strSql = new StringBuilder(string.Concat(arrSqlCondition));
            #endregion
            // Returns the first result table, which is empty when no template has that name.
            return DBAccess.GetDataSetByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DBName), strSql.ToString()).Tables[0];
        }
        #endregion

        #region 保存 界面设置
        /// <summary>
        /// 保存 界面设置
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="TypeName">栏位名</param>
        /// <param name="TypeValues">栏位值</param>
        /// <returns></returns>
        public bool SaveSetting(string DBName, string TypeName, string TypeValues)
        {
            // A rejected name returns false before any database call is made.
            if (!IsColumnName(TypeName))
                return false;
            string sql = string.Empty;
            string BackgroundColor = "white";
            string rt = string.Empty;
            #region
            // Translates display values into stored codes. The comparisons are case-sensitive, and
            // a value that matches none of a column's cases is stored as given.
            if (TypeName == "isEditor")
            {
                // Only the exact string True maps to the can code. Anything else, including true,
                // maps to the no code.
                TypeValues = TypeValues == "True" ? CMConstant.VersionRecord_canStr : CMConstant.VersionRecord_noStr;
            }
            else if (TypeName == "isReview")
            {
                TypeValues = TypeValues == "True" ? CMConstant.VersionRecord_yesStr : CMConstant.VersionRecord_NoStr;
            }
            else if (TypeName == "Wystms013")
            {
                if (TypeValues == "否")
                {
                    TypeValues = "0";
                }
                else if (TypeValues == "是")
                {
                    TypeValues = "1";
                }
                else if (TypeValues == "默认")
                {
                    TypeValues = "2";
                }
            }
            else if (TypeName == "Wystms012")
            {
                if (TypeValues == "打勾")
                {
                    TypeValues = "0";
                }
                else if (TypeValues == "打叉")
                {
                    TypeValues = "1";
                }
            }
            else if (TypeName == "Wystms015")
            {
                if (TypeValues == "Top")
                {
                    TypeValues = "0";
                }
                else if (TypeValues == "Bottom")
                {
                    TypeValues = "1";
                }
            }
            else if (TypeName == "Wystms016")
            {
                if (TypeValues == "否")
                {
                    TypeValues = "0";
                }
                else if (TypeValues == "是")
                {
                    TypeValues = "1";
                }
                else if (TypeValues == "影像")
                {
                    TypeValues = "2";
                }
            }
            else if (TypeName == "Wystms017")
            {
                // Separate ifs give the same result as else-if here, because the codes 0, 1 and 2
                // never match a later label.
                if (TypeValues == "显示")
                {
                    TypeValues = "0";
                }
                if (TypeValues == "隐藏")
                {
                    TypeValues = "1";
                }
                if (TypeValues == "不可设置")
                {
                    TypeValues = "2";
                }
            }
            #endregion
            // Escaping comes after the mapping, so the comparisons above see the raw text.
            TypeValues = EscapeSql(TypeValues);
            StringBuilder strSql = new StringBuilder();
            // For the background-color setting the batch first updates that column and CreateDate
            // on the table. The same color is then written into the inserted row.
            if (TypeName == CMConstant.VersionRecord_BackgroundColor)
            {
                BackgroundColor = TypeValues;

                // Only the exact form rgb(255,255,255), with no spaces, becomes White. For every
                // other setting the row keeps the default white.
                if (BackgroundColor == "rgb(255,255,255)")
                {
                    BackgroundColor = "White";
                }
                #region 更新背景
                string[] arrSqlCondition2 = new string[7];
                arrSqlCondition2[0] = "update ";
                arrSqlCondition2[1] = CMConstant.Container_WystmS_Name + " ";
                arrSqlCondition2[2] = " set " + TypeName + "='";
                arrSqlCondition2[3] = BackgroundColor;
                arrSqlCondition2[4] = "' ";
                arrSqlCondition2[5] = ", " + CMConstant.TableField_CreateDate + " = '";
                arrSqlCondition2[6] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";

                strSql.Append(string.Concat(arrSqlCondition2));
                #endregion
            }
            else if (TypeName == CMConstant.TableField_Font)
            {
                // The language setting copies Wystms005 into Presettext when the value equals
                // VersionRecord_CN and Wystms007 otherwise, touching only rows where that source
                // column is not empty.
                if (TypeValues == CMConstant.VersionRecord_CN)
                {
                    sql = "UPDATE  " + CMConstant.Container_WystmS_Name + " SET Presettext= Wystms005," + CMConstant.TableField_CreateDate + "='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where Wystms005<>''";
                }
                else
                {
                    sql = "UPDATE  " + CMConstant.Container_WystmS_Name + " SET Presettext= Wystms007," + CMConstant.TableField_CreateDate + "='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where Wystms007<>''";
                }
                // This update is a separate call that runs before the batch below. Its result has
                // no effect on the return value.
                rt = DBAccess.ExecCommandByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DBName), sql.ToString()).ToString();
            }


            // Every setting adds a new web-edition row with IssueRelease 'N', filling only the
            // chosen column, the background color and the timestamp. For example, Wystms013 with 是
            // inserts '1' into Wystms013 and 'white' as the background.
            StringBuilder fg = strSql.Append(" insert into " + CMConstant.Container_WystmS_Name + " (" + CMConstant.TableField_Type + "," + TypeName + "," + CMConstant.TableField_BackgroundColor + "," + CMConstant.TableField_IssueRelease + "," + CMConstant.TableField_CreateDate + ") values ");
            fg = strSql.Append(" ('" + CMConstant.VersionRecord_WEBEditionName + "','" + TypeValues + "','" + BackgroundColor + "','N','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ')");
            // Except for the language setting, this runs after the insert and refills Presettext
            // from Wystms005 in the same batch.
            if (TypeName != CMConstant.TableField_Font)
                fg = strSql.Append(" update " + CMConstant.Container_WystmS_Name + "  set Presettext= Wystms005 where Wystms005<>''");

            // Returns true only when ExecCommandByDBName reports a value above zero for the whole
            // batch.
            if (DBAccess.ExecCommandByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DBName), strSql.ToString()) > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region 获取线体模板栏位(For Select)
        /// <summary>
        /// 获取线体模板For Select
        /// </summary>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        public DataTable GetAllLinesTemplateForSelect(string DbName, string loginUser)
        {
            #region SQL
            string[] arrSqlCondition2 = new string[8];
            // distinct collapses templates that share a name into one row.
            arrSqlCondition2[0] = "select distinct(";
            arrSqlCondition2[1] = CMConstant.TableField_Name;
            arrSqlCondition2[2] = ") from ";
            arrSqlCondition2[3] = CMConstant.TableLabel_Mslinetemplate;
            // Lists only templates with ScreenSet 2 that belong to loginUser. The condition names
            // its columns through the literal mslinetemplate, which has to match the table named
            // by TableLabel_Mslinetemplate.
            arrSqlCondition2[4] = " where  mslinetemplate.ScreenSet=2";
            arrSqlCondition2[5] = " and mslinetemplate.UserName='";
            arrSqlCondition2[6] = EscapeSql(loginUser);
            arrSqlCondition2[7] = "'";
            StringBuilder strSql = new StringBuilder(string.Concat(arrSqlCondition2));
            #endregion
            // Returns the first result table, with one template name per row.
            return DBAccess.GetDataSetByDBName(Path.Combine(CMConstant.DbFolder_VersionPathList_DBName, DbName), strSql.ToString()).Tables[0];
        }
        #endregion
    }
}
