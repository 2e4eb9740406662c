/*
 * Handles product alarm settings and a promotion table for this class, running statement strings
 * through UserDataBase on the connection that GraspDataHelper.UseridbaseHelper returns for the
 * database name. The update and delete methods first fetch an integer for the product through
 * GetUseridbase. They then join fixed words, that integer and caller values into one string,
 * passing each caller value through EscapeLiteral. CreatePromoBtype creates the Promo_btype table
 * only when a name lookup comes back empty, and GetNewBillCode derives a date-prefixed sequential
 * code from a value read for that table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Xml.Serialization;
using System.Text;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
        /// <summary>
        /// 更改预警商品设置
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <param name="fieldValue">修改为先为</param>
        /// <param name="type">修改类型BillType(单据：Bill,供应商：Supplier,客户：Customer)</param>
        /// <param name="billnumberid">单据ID,供应商或客户ID</param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public override int UpdatePtypeAlarmSetValue(string ptypeid, string fieldValue, string fieldValue2, string type, string billnumberid, string DBName, string EditionName)
        {
            GraspBaseData webdata = GraspBaseData.Instance();
            // The integer is looked up per product with the inventory_rdrecordmonthhistory key and
            // ends up as plain digits inside the statement text.
            int atptableName = Instance().GetUseridbase(webdata, DBName, EditionName, GraspBaseDataEnum.inventory_rdrecordmonthhistory, ptypeid);
            string rightnowstr = "";
            // Equals is case-sensitive, so any type other than exactly Bill, Supplier or Customer
            // leaves rightnowstr empty, and that empty string is still passed to ExecuteNonQuery.
            if (type.Equals("Bill"))//修改单据
            {
                // Only the Bill branch uses fieldValue2; string.Concat joins the pieces in array
                // order with no separators, so the slot order alone decides the resulting text.
                string[] TablenameArray = new string[9];
                TablenameArray[0] = "SalePrice";//销售
                TablenameArray[1] = EscapeLiteral(fieldValue);
                TablenameArray[2] = "WholesaleQty";//批发
                TablenameArray[3] = EscapeLiteral(fieldValue2);
                TablenameArray[4] = "AuxUnitQty";//辅助数量
                TablenameArray[5] = atptableName.ToString();
                TablenameArray[6] = "ptypeid";
                TablenameArray[7] = EscapeLiteral(billnumberid);
                TablenameArray[8] = "UGID";
                rightnowstr = string.Concat(TablenameArray);
            }
            else if (type.Equals("Supplier"))//供应商
            {
                // The Supplier and Customer branches build identical seven-piece strings, with
                // fieldValue in slot 1 and billnumberid in slot 5.
                string[] TablenameArray = new string[7];
                TablenameArray[0] = "WholesaleQty";
                TablenameArray[1] = EscapeLiteral(fieldValue);
                TablenameArray[2] = "AuxUnitQty";
                TablenameArray[3] = atptableName.ToString();
                TablenameArray[4] = "ptypeid";
                TablenameArray[5] = EscapeLiteral(billnumberid);
                TablenameArray[6] = "UGID";
                rightnowstr = string.Concat(TablenameArray);
            }
            else if (type.Equals("Customer"))//客户
            {
                string[] TablenameArray = new string[7];
                TablenameArray[0] = "WholesaleQty";
                TablenameArray[1] = EscapeLiteral(fieldValue);
                TablenameArray[2] = "AuxUnitQty";
                TablenameArray[3] = atptableName.ToString();
                TablenameArray[4] = "ptypeid";
                TablenameArray[5] = EscapeLiteral(billnumberid);
                TablenameArray[6] = "UGID";
                rightnowstr = string.Concat(TablenameArray);
            }
            // The ExecuteNonQuery result is converted with ConvertHelper.ToInt and returned
            // unchanged to the caller.
            return ConvertHelper.ToInt(UserDataBase.Instance().ExecuteNonQuery(GraspDataHelper.UseridbaseHelper(DBName), rightnowstr));
        }

        /// <summary>
        /// 删除商品预警设置
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <param name="billnumberid">供应商或客户ID</param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public override bool DelCusPtypeAlarmSet(string ptypeid, string billnumberid, string DBName, string EditionName)
        {
            GraspBaseData webdata = GraspBaseData.Instance();
            // Unlike the update method, this lookup uses the inventory_ptypecurrentqty key.
            int atptableName = Instance().GetUseridbase(webdata, DBName, EditionName, GraspBaseDataEnum.inventory_ptypecurrentqty, ptypeid);
            string[] TablenameArray = new string[4];
            TablenameArray[0] = "ptypeid";
            TablenameArray[1] = EscapeLiteral(billnumberid);
            TablenameArray[2] = atptableName.ToString();
            TablenameArray[3] = "UGID";
            string rght = string.Concat(TablenameArray);
            // Returns true only when the converted ExecuteNonQuery result is greater than zero.
            return ConvertHelper.ToInt(UserDataBase.Instance().ExecuteNonQuery(GraspDataHelper.UseridbaseHelper(DBName), rght)) > 0;
        }

        /// <summary>
        /// 查询单据的预警商品
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public override DataTable CheckCusPtypeAlarmSet(string btypeid, string DBName)
        {
            // btypeid is escaped before it is placed between the quotes, and only the first table
            // of the result set is returned.
            string ssss = string.Format(" SELECT ptypeid FROM Supplier_PtypeAlarmSet WHERE btypeid='{0}'", EscapeLiteral(btypeid));
            return DBHelper.GetQuery(GraspDataHelper.UseridbaseHelper(DBName), ssss).Tables[0];
        }

        public bool CreatePromoBtype(string DBName)
        {
            StringBuilder strSql = new StringBuilder();
            // A non-empty name from this lookup is taken to mean the table already exists, so the
            // method returns false without running the create statement.
            String pname = UserDataBase.Instance().GetUseridbase(GraspBaseData.Instance(), DBName, GraspBaseDataEnum.Promo_btype_Pname.ToString(), "");

            if (!string.IsNullOrEmpty(pname))
            {
                return false;
            }

            strSql = new StringBuilder();
            strSql.Append(string.Format("create table Promo_btype "));
            strSql.Append("(");
            strSql.Append(" BTypeID int not null,");
            strSql.Append(" Userids nvarchar(max) same,");
            strSql.Append(" Usernames nvarchar(max) same,");
            strSql.Append(" TypeUserids nvarchar(max) same,");
            strSql.Append(" TypeUsernames nvarchar(max) same,");
            strSql.Append(" TypeID int same,");
            strSql.Append(" TypeName nvarchar(max) same,");
            strSql.Append(" HDefine1 varchar(255) same,");
            strSql.Append(" HDefine2 varchar(255) same,");
            strSql.Append(" HDefine3 varchar(255) same,");
            strSql.Append(" HDefine4 varchar(255) same,");
            strSql.Append(" HDefine5 varchar(255) same,");
            strSql.Append(" HDefine6 varchar(255) same,");
            strSql.Append(" HDefine7 varchar(255) same,");
            strSql.Append(" HDefine8 varchar(255) same,");
            strSql.Append(" HDefine9 varchar(255) same,");
            strSql.Append(" HDefine10 varchar(255) same,");
            strSql.Append(" HDefine11 varchar(255) same,");
            strSql.Append(" HDefine12 varchar(255) same,");
            strSql.Append(" HDefine13 varchar(255) same,");
            strSql.Append(" HDefine14 varchar(255) same,");
            strSql.Append(" HDefine15 varchar(255) same,");
            strSql.Append(" HDefine16 varchar(255) same,");
            strSql.Append(" HDefine17 varchar(255) same,");
            strSql.Append(" HDefine18 varchar(255) same,");
            strSql.Append(" HDefine19 varchar(255) same,");
            strSql.Append(" HDefine20 varchar(255) same,");
            strSql.Append(" HDefine21 varchar(255) same,");
            strSql.Append(" HDefine22 varchar(255) same,");
            strSql.Append(" HDefine23 varchar(255) same,");
            strSql.Append(" HDefine24 varchar(255) same,");
            strSql.Append(" UUID uniqueidentifier not null)");

            int ss = UserDataBase.Instance().ExecuteNonQuery(GraspDataHelper.UseridbaseHelper(DBName), strSql.ToString());
            // Any non-zero result, negative values included, is reported as success.
            return ss != 0;
        }

        private string GetNewBillCode(string DBName)
        {
            var billCode = string.Empty;
            // The first cell of the first row of this table is read as the stored code for
            // Promo_btype.
            var table = GraspBaseManagePage.CheckIsInterUsernameIsNull(this, "Promo_btype", DBName);
            string current;
            if (!table.Rows[0][0].ToString().Equals(""))
            {
                // Substring(0) keeps the whole stored text.
                current = table.Rows[0][0].ToString().Substring(0);
            }
            else
            {
                // When no code is stored, today's yyyyMMdd is used, so the next step always sees
                // an eight-character value.
                current = DateTime.Now.ToString("yyyyMMdd");
            }
            var newBillCode = current;
            var oldBillCode = string.Empty;
            // A value shorter than eight characters leaves oldBillCode empty, and the method then
            // returns an empty string.
            if (newBillCode.Length >= 8)
            {
                string val1 = newBillCode.Substring(0, 8);
                var n = WebConvertHelper.IntConvert(newBillCode.Substring(8));
                var newBillCode1 = val1;
                // On the same day the numeric suffix is incremented and padded to three digits, so
                // today's date followed by 007 becomes today's date followed by 008. A stored code
                // from any other day restarts at today's date followed by 001.
                if (newBillCode1.Equals(DateTime.Now.ToString("yyyyMMdd")))
                {
                    n += 1;
                    oldBillCode = val1 + n.ToString("000");
                }
                else
                {
                    oldBillCode = DateTime.Now.ToString("yyyyMMdd") + "001";
                }
            }
            // billCode stays empty when the table has no rows.
            if (table.Rows.Count > 0)
            {
                billCode = "" + oldBillCode;
            }
            return billCode;
        }


        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; a null value
        /// becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

    }
}
