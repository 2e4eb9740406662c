/*
 * Queries a per-database connection, chosen by DBName through
 * DbContext.Instance().GetDbContextByDbName, for bill field metadata, dispatch counters and a
 * part's units. The methods share no state and need no call order. Each one builds SQL, runs it
 * and returns the rows or counts to the caller.
 */
using System;

using System.Data;



using System.Data.SqlClient;

using System.Web.UI.WebControls;


using Newtonsoft.Json;


using System.Linq;








using System.Drawing.Printing;


using System.Collections.Concurrent;




using Model;

using Newtonsoft.Json.Linq;








namespace DBUtility.WEBEditionName {
    using System.Data;

    internal partial class ElnoRix_12_8 : DBUtility.WEBEditionName.BaseWEBEditionName {

        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName) {

            string billCommonBasicsFieldsSql = this.GetBillCommon1ManageFieldsSql<BillCommon1ManageMainFileField>(BillType,

                        DBName);

            // The generated field SQL fills {0}. Rows are kept if they are basic, important or the
            // tbm_para4 field, and if they either have no procid1 and are marked necessary or have
            // a procid1 in the quoted BillType list.
            string sql =

                    string.Format(

                            @"bcmf.database='{0}' and (bbf.bebasic=1 or bbf.beimportant=1 or bbf.befield='tbm_para4') and ((bbf.procid1 is null and bbf.necessaryflag=1) or bbf.procid1 in ({1}))",

                            billCommonBasicsFieldsSql, QuoteIdList(BillType));

            // This context is not wrapped in a using block, unlike the other two methods, and only
            // the first result table is returned.
            DataTable dt =

                    DbContext.Instance().GetDbContextByDbName(DBName).ExecuteDataSet(sql).Tables[0];

            return dt;

        }

        /// <summary>
        /// The counts reach the caller through the ref parameters.
        /// </summary>
        public override string GetDispatchSituation(string DBName, ref int dispatchedNum, ref int undistributedNum, ref int vehicleNum,

                ref int shippedNum, ref int unDistributionNum) {

            string jsonstr = string.Empty;

            using (DbContext mDB = DbContext.Instance().GetDbContextByDbName(DBName)) {

                //调用函数 fun_Sel_Dispatch_Car

                string sql = string.Format(@"select * from bill.fun_Sel_Dispatch_Car()");



                DataTable[] dts = mDB.ExecuteDataTableSets(sql, null);

                // With no result sets, every ref parameter keeps the value the caller passed in.
                if (dts.Count() > 0) {

                    // The columns of the first row are read by position, 0 to 4, in the order of
                    // the ref parameters.
                    dispatchedNum = Convert.ToInt32(dts[0].Rows[0][0].ToString());

                    undistributedNum = Convert.ToInt32(dts[0].Rows[0][1].ToString());

                    vehicleNum = Convert.ToInt32(dts[0].Rows[0][2].ToString());

                    shippedNum = Convert.ToInt32(dts[0].Rows[0][3].ToString());

                    unDistributionNum = Convert.ToInt32(dts[0].Rows[0][4].ToString());

                }

            }



            return jsonstr;

        }

        /// <summary>

        /// 根据配件id获取它的单位集合

        /// </summary>

        public override DataTable GetPtypeUnitList(string PtypeID, string DBName) {

            using (DbContext mDB = DbContext.Instance().GetDbContextByDbName(DBName)) {

                object PtypeId = ConvertFactory.ToDbNull(PtypeID);

                string sql = string.Format("select unit_id as value,unitname as text from ptype.ptype_units where invalid=0  and ptype_id = @ptypeId ");

                int? remote_addrHash = null;

                // The `as string` cast passes null whenever the converted id is not a string.
                DataTable dt = mDB.ExecuteDataTableSql(sql, new { ptypeId = PtypeId as string }, null, remote_addrHash, CommandType.Text);

                return dt;

            }

        }

    }

}
