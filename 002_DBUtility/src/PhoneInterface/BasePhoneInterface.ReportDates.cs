/*
 * Helpers for reports. They join a three-column DataTable into comma-separated strings and ask
 * dataUtility whether a table exists. They also move a base date to a monthly or quarterly report
 * period. GetBillData relies on GetDay, which counts the days in a date's month, to set the end
 * date.
 */
using System;
using System.Data;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取支付方式明细
        /// </summary>
        public string[] GetPayAtype(DataTable dt)
        {
            // Each slot holds one joined column: index 0 for the first column, 1 for the second
            // and 2 for the third; an empty table leaves all three as empty strings.
            string[] strPaya = { "", "", "" };
             
            string str9_10 = string.Empty;
            string str11_12 = string.Empty;
            string strOther = "";
            foreach (DataRow dr in dt.Rows)
            {

                // Each value gets a trailing comma, so two rows with values A and B build "A,B,"
                // before trimming.
                str9_10 = str9_10 + Convert.ToString(dr[0]) + ",";
                str11_12 = str11_12 + Convert.ToString(dr[1]) + ",";
                strOther = strOther + Convert.ToString(dr[2]) + ",";


            }
            string strbi9_10 = str9_10;
            char[] trim9_10 = ",".ToCharArray();
            trim9_10[0] = ',';
            // Trim removes every leading and trailing comma, so commas left by empty values at
            // either end disappear too.
            str9_10 = strbi9_10.Trim(trim9_10);
            string strbi11_12 = str11_12;
            char[] trim11_12 = ",".ToCharArray();
            trim11_12[0] = ',';
            str11_12 = strbi11_12.Trim(trim11_12);
            string strbiother = strOther;
            char[] trimother = ",".ToCharArray();
            trimother[0] = ',';
            strOther = strbiother.Trim(trimother);

            strPaya[0] = str9_10;
            strPaya[1] = str11_12;
            strPaya[2] = Convert.ToString(strOther);
            return strPaya;

        }

        /// <summary>
        /// 获取正表还是汇总表
        /// </summary>
        public bool isCollData(string DbName, string tablename, string columns)
        {

            // The result is inverted: a true answer from QuIsTableExist makes this return false,
            // and any other answer returns true.
            if (dataUtility.QuIsTableExist(this, DbName, tablename, "", columns, ""))
            {
                return 1 == 0;
            }
            else
            {
                return 1 == 1;
            }

        }
        /// <summary>
        /// 判断DB是否有表
        /// </summary>
        public bool isTable(string DbName, string tablename)
        {
            return dataUtility.QuIsTableExist(this, DbName, tablename, "");
        }
        /// <summary>
        /// 获取报表的起止日期
        /// </summary>
        public void GetBillData(string ReportType, string Season, string Month, ref DateTime begindate, ref DateTime enddate)
        {
            // Month and Season must be numeric strings, or Convert.ToInt32 throws; any other
            // ReportType leaves both dates unchanged.
            if (ReportType == "月报表")
            {
                enddate = begindate;
                begindate = begindate.AddMonths(Convert.ToInt32(Month) - 1);
                enddate = enddate.AddMonths(Convert.ToInt32(Month) - 1);
                // Example: base Jan 1 and Month "3" move begindate to Mar 1; enddate becomes Mar 1
                // plus 31 days, which is Apr 1.
                enddate = enddate.AddDays(GetDay(enddate));

            }
            else if (ReportType == "季报表")
            {
                if (Season == "1")
                {

                    enddate = begindate.AddMonths(2);
                    enddate = enddate.AddDays(GetDay(enddate));
                }
                else
                {
                    enddate = begindate;
                    begindate = begindate.AddMonths(3 * (Convert.ToInt32(Season) - 1));
                    // Example: base Jan 1 and Season "3" give begindate Jul 1; enddate becomes Sep
                    // 1 plus 30 days, which is Oct 1.
                    enddate = enddate.AddMonths(3 * (Convert.ToInt32(Season) - 1) + 2);
                    enddate = enddate.AddDays(GetDay(enddate));
                }

            }
        }

        /// <summary>
        /// 得到时间的天数
        /// </summary>
        /// <param name="begindate">时间</param>
        public int GetDay(DateTime begindate)
        {
            int Month = begindate.Month;
            int res = 30;
            if (Month == 1 || Month == 3 || Month == 5 || Month == 7 || Month == 8 || Month == 10 || Month == 12)
            {
                res = 31;
            }
            // February uses the Gregorian leap rule, so 2000 gives 29 and 1900 gives 28.
            if (Month == 2)
            {
                int year = begindate.Year;
                if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
                {
                    res = 29;
                }
                else
                {
                    res = 28;
                }
            }
            return res;
        }

    }
}
