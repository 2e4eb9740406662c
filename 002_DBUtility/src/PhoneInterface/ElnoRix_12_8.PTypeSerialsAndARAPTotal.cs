/*
 * Builds SQL text from resource-string templates and runs it against a database whose name is the
 * server prefix joined to the request's DbName. BillBodyGetPTypeSerial appends one clause fragment
 * per request field, chosen by whether that field is empty, and binds every field as a parameter.
 * GetBTypeAPARTotal runs up to three single-value lookups, reading each from the first returned
 * row. It uses their results to choose a filter and a select prefix, then formats from, select,
 * where and top parts into one final query.
 */
namespace DBUtility.PhoneInterface
{    
    using DBUtility;
    using Singletons;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    
    
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// For each of seven fields, an emptiness test compared against an IntConstants value
        /// decides whether that field's fragment is appended. The fragments are appended in a fixed
        /// order, so the WHERE text follows field order.
        /// </summary>
        public virtual DataTable BillBodyGetPTypeSerial(Model.JsonClass.BillBodyGetPTypeSerialObject m)
        {
            string sql = string.Empty;
            string where = string.Empty;
            if ((string.IsNullOrEmpty(m.PTypeID) ? 1 : 0) == IntConstants.GetInt(277660))
            {
                where = string.Concat(where, StringResources.GetString(10030496));
            }
            if ((string.IsNullOrEmpty(m.PTypeSerial) ? 1 : 0) == IntConstants.GetInt(277664))
            {
                where = string.Concat(where, StringResources.GetString(10030551));
            }
            if ((string.IsNullOrEmpty(m.KTypeID) ? 1 : 0) == IntConstants.GetInt(277668))
            {
                where = string.Concat(where, StringResources.GetString(10030606));
            }
            if ((string.IsNullOrEmpty(m.CargoID) ? 1 : 0) == IntConstants.GetInt(277672))
            {
                where = string.Concat(where, StringResources.GetString(11023569));
            }
            if ((string.IsNullOrEmpty(m.GoodsNumber) ? 1 : 0) == IntConstants.GetInt(277676))
            {
                where = string.Concat(where, StringResources.GetString(11023646));
            }
            if ((string.IsNullOrEmpty(m.ProduceDate) ? 1 : 0) == IntConstants.GetInt(277680))
            {
                where = string.Concat(where, StringResources.GetString(11023717));
            }
            if ((string.IsNullOrEmpty(m.ValidDate) ? 1 : 0) == IntConstants.GetInt(277684))
            {
                where = string.Concat(where, StringResources.GetString(11023784));
            }
            // The argument array is newly allocated, so each element is null, and string.Format
            // writes null as empty text for any placeholder in the combined template.
            sql = string.Format(string.Concat(StringResources.GetString(11023855), where), new object[IntConstants.GetInt(277688)]);
            // All eight parameters are built whatever fragments were appended, so the template and
            // fragments can refer to any of them by name.
            SqlParameter[] cmdParms = new System.Data.SqlClient.SqlParameter[IntConstants.GetInt(277692)];
            cmdParms[IntConstants.GetInt(277696)] = new SqlParameter(StringResources.GetString(52269), m.PTypeID);
            cmdParms[IntConstants.GetInt(277700)] = new SqlParameter(StringResources.GetString(8333751), m.PTypeSerial);
            cmdParms[IntConstants.GetInt(277704)] = new SqlParameter(StringResources.GetString(10031406), m.KTypeID);
            cmdParms[IntConstants.GetInt(277708)] = new SqlParameter(StringResources.GetString(8333768), m.CargoID);
            cmdParms[IntConstants.GetInt(277712)] = new SqlParameter(StringResources.GetString(8333793), m.GoodsNumber);
            cmdParms[IntConstants.GetInt(277716)] = new SqlParameter(StringResources.GetString(8333814), m.ProduceDate);
            cmdParms[IntConstants.GetInt(277720)] = new SqlParameter(StringResources.GetString(8333839), m.ValidDate);
            // PTypeSerial is wrapped between two copies of the same resource string, so this
            // parameter carries a different value from the plain serial parameter above.
            cmdParms[IntConstants.GetInt(277724)] = new SqlParameter(StringResources.GetString(8333862), string.Concat(StringResources.GetString(187638), m.PTypeSerial, StringResources.GetString(187638)));
            // Only the table at the IntConstants index is returned; any other result sets of the
            // query are dropped.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), sql, cmdParms).Tables[IntConstants.GetInt(277728)];

        }
        /// <summary>
        /// SumTotal is used only when the filter matches the bill type; otherwise the select part
        /// is fixed text and SumTotal is ignored.
        /// </summary>
        public virtual DataTable GetBTypeAPARTotal(Model.JsonClass.GetBTypeAPARTotalObject m, string SumTotal)
        {
            string fromPart = string.Empty;
            string selectPart = string.Empty;
            string wherePart = string.Empty;
            string sql = string.Empty;
            // Local server time is formatted once here and later placed into the WHERE template as
            // its second argument.
            DateTime srvnow = DateTime.Now;
            string dateText = srvnow.ToString(StringResources.GetString(153699));
            string filter = string.Empty;
            string query = string.Empty;
            DataTable dtResult = new DataTable();
            // This default stays in effect unless BillType matches the resource value and the
            // lookup returns enough rows.
            string balanceTotal = StringResources.GetString(629703);
            if (m.BillType == StringResources.GetString(46100))
            {
                query = StringResources.GetString(6304930);
                dtResult = FirstResultTable.Query(
                    string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), query);
                if (dtResult.Rows.Count > IntConstants.GetInt(277608))
                    balanceTotal = dtResult.Rows[IntConstants.GetInt(277612)][StringResources.GetString(467540)].ToString();
            }

            // The balance value, looked up or default, picks one of two filter strings, and that
            // filter is compared with the bill type below.
            if (string.Equals(balanceTotal, StringResources.GetString(205520)))
            {
                filter = StringResources.GetString(6305128);
            }
            else
            {
                filter = StringResources.GetString(6305237);
            }
            string firstValue = string.Empty;
            query = StringResources.GetString(6305326);
            dtResult = FirstResultTable.Query(
                string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), query);
            if (dtResult.Rows.Count > IntConstants.GetInt(277616))
                firstValue = dtResult.Rows[IntConstants.GetInt(277620)][StringResources.GetString(467540)].ToString();
            string secondValue = string.Empty;
            query = StringResources.GetString(6305530);
            dtResult = FirstResultTable.Query(
                string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), query);
            if (dtResult.Rows.Count > IntConstants.GetInt(277624))
                secondValue = dtResult.Rows[IntConstants.GetInt(277628)][StringResources.GetString(467540)].ToString();
            // Each lookup value is tested against the same resource string, giving four
            // combinations. Each combination selects its own select-prefix template, which then
            // replaces secondValue.
            if (firstValue == StringResources.GetString(205520))
            {
                if (secondValue == StringResources.GetString(205520))
                    secondValue = StringResources.GetString(11010200);
                else
                    secondValue = StringResources.GetString(11010478);
            }
            else
            {
                if (secondValue == StringResources.GetString(205520))
                    secondValue = StringResources.GetString(11010716);
                else
                    secondValue = StringResources.GetString(11010970);
            }
            int number;
            // The filter must equal BillType wrapped on both sides by the same resource string.
            // Only then are fromPart and wherePart filled; otherwise both stay empty in the final
            // query.
            if (filter == string.Concat(StringResources.GetString(102729), m.BillType, StringResources.GetString(102729)))
            {
                fromPart = string.Format(StringResources.GetString(11011184), new object[IntConstants.GetInt(277632)]);
                // The chosen prefix and a shared select template are joined, and SumTotal fills
                // their placeholder.
                selectPart = string.Format(string.Concat(secondValue, StringResources.GetString(11012850)), SumTotal);
                string whereFormat = StringResources.GetString(11013280);
                string limitText;
                // A zero BTypeRecID gives empty text, so that placeholder in the WHERE template
                // contributes nothing.
                if (m.BTypeRecID != 0)
                {
                    number = m.BTypeRecID;
                    limitText = number.ToString();
                }
                else
                {
                    limitText = "";
                }
                // The record id text fills argument 0 and the formatted date fills argument 1 of
                // the WHERE template.
                wherePart = string.Format(whereFormat, limitText, dateText);
            }
            else
            {
                selectPart = StringResources.GetString(6319687);
            }
            string sqlFormat = StringResources.GetString(11022756);
            // Slots are filled by IntConstants indexes, so the order of the outer template's
            // placeholders decides where each part lands.
            object[] sqlArgs = new object[IntConstants.GetInt(277636)];
            sqlArgs[IntConstants.GetInt(277640)] = fromPart;
            sqlArgs[IntConstants.GetInt(277644)] = selectPart;
            sqlArgs[IntConstants.GetInt(277648)] = wherePart;
            int topIndex = IntConstants.GetInt(277652);
            string topText;
            if (m.BTypeRecID != 0)
            {
                string topFormat = StringResources.GetString(11023534);
                number = m.BTypeRecID;
                // For example, BTypeRecID 42 gives topFormat, then "42", then the suffix string. A
                // zero id leaves this slot empty.
                topText = string.Concat(topFormat, number.ToString(), StringResources.GetString(168304));
            }
            else
            {
                topText = "";
            }
            sqlArgs[topIndex] = topText;
            sql = string.Format(sqlFormat, sqlArgs);
            // The final text carries no parameters, and the table at the IntConstants index is
            // returned.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), sql).Tables[IntConstants.GetInt(277656)];
        }
    }
}
