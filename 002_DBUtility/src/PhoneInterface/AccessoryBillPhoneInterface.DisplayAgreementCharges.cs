/*
 * Runs stored procedures for display-agreement charge bills, their detail lines and per-partner
 * agreement checks, and hands the result tables back to the caller. Each method opens a DbContext
 * from the shared connection string and the database name carried by its model, and takes the
 * procedure name from StringResources. It then calls the procedure with an anonymous object of
 * model fields as parameters and releases the context in a finally block. The two charge methods
 * repack the tables into a dictionary under resource-string keys, while the agreement methods
 * return the tables unchanged. The methods share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Data.Common;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
	/// <summary>
	/// 接口文档：微信公众号N7.2.6-商品陈列--N.藏免期类补充协议收费单.docx，N7.2.7-商品陈列--N.藏免期类补充协议收费单表身.docx。
	/// 描述：商品陈列--藏免期类补充协议收费单
	/// </summary>
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        /// <summary>
        /// Builds the bill-header response from one procedure call that passes P_ID and shelfnum,
        /// keeping the first header row plus the second and third result tables.
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            //收费单
            List<ChargeBillIndex> list = new List<ChargeBillIndex>();

            //货架信息
            DataTable[] tableArr = new DataTable[IntConstants.GetInt(228124)];

            string sql = string.Empty;

            // The context is released in the finally below even when the procedure throws, and the
            // exception then reaches the caller.
            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            try
            {
                sql = string.Format(StringResources.GetString(8837438));

                // The returned array replaces the preallocated one, so its length is whatever
                // number of result sets the procedure produced.
                tableArr = dbContext.GetProcToDataTableArr(sql,
                    new { model.P_ID, model.shelfnum },
                    null,
                    null,
                    System.Data.CommandType.StoredProcedure);

                // If the procedure returns only two tables, nothing is added and the caller gets
                // an empty dictionary rather than an exception.
                if (tableArr.Count() > 2)
                {
                    // With an empty header table the header key is left out entirely, while the
                    // other two keys are still added.
                    if (tableArr[0].Rows.Count > 0)
                    {
                        //改成只取第一行，不然返回数据格式不符合APP要求。
                        dic.Add(StringResources.GetString(7103733), BasePhoneInterface.GetModelFromDB<ChargeBillIndex>(tableArr[0]).FirstOrDefault());
                    }
                    // The second and third result tables are read only when the procedure returned
                    // at least three.
                    dic.Add(StringResources.GetString(7103764), tableArr[1]);
                    dic.Add(StringResources.GetString(7103803), tableArr[2]);
                }
            }
            finally
            {
                if (dbContext != null)
                    DbHelperFactory.ReleaseHelper(dbContext);
            }

            // Exceptions are not caught here, so a failing call never returns a partial
            // dictionary.
            return dic;
        }

        /// <summary>
        /// Builds the detail-lines response by passing P_ID and productlist to a procedure,
        /// following the same three-table layout as the bill query.
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(
            GetCommodityDisplayAgreementChargeBodyDataModel model)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();

            string sql = string.Empty;

            //商品费用明细
            DataTable[] tableArr = new DataTable[IntConstants.GetInt(228160)];

            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            try
            {
                sql = string.Format(StringResources.GetString(8844712));

                tableArr = dbContext.GetProcToDataTableArr(sql,
                    new { model.P_ID, model.productlist },
                    null,
                    null,
                    System.Data.CommandType.StoredProcedure);

                if (tableArr.Count() > 2)
                {
                    if (tableArr[0].Rows.Count > 0)
                    {
                        // Only the first cell of the first row is kept, converted to a string; a
                        // DBNull cell becomes an empty string.
                        dic.Add(StringResources.GetString(7112504), Convert.ToString(tableArr[0].Rows[0][0]));
                    }

                    // As in the bill query, the second and third tables are read only when three
                    // result sets came back.
                    dic.Add(StringResources.GetString(7112529), tableArr[1]);
                    dic.Add(StringResources.GetString(7112560), tableArr[2]);
                }
            }
            finally
            {
                if (dbContext != null)
                    DbHelperFactory.ReleaseHelper(dbContext);
            }

            return dic;
        }

		/// <summary>
		/// Returns the single result table of a procedure called with the model's btypeids.
		/// </summary>
		public override DataTable GetBTypeValidDisplayAgreementCount(
            GetBTypeValidDisplayAgreementCountModel model)
		{
            DataTable table = new DataTable();
				
			string sql = string.Format(StringResources.GetString(8884224));

			DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
			try
			{
				// The empty table created above is replaced by the procedure's result.
				table = dbContext.GetProcToDataTable(sql,
                    new { model.btypeids },
                    null,
                    null,
                    System.Data.CommandType.StoredProcedure);
			}
			finally
			{
				if (dbContext != null)
					DbHelperFactory.ReleaseHelper(dbContext);
			}
			return table;
		}

		/// <summary>
		/// Returns all result sets of a procedure called with one btypeid and an integer table
		/// selector, leaving their interpretation to the caller.
		/// </summary>
		public override DataTable[] GetBTypeValidDisplayAgreementData(
            GetBTypeValidDisplayAgreementCountModel model)
		{
			List<BackBTypeValidDisplayAgreementCountModel> backBTypeValidDisplayCountList
                = new List<BackBTypeValidDisplayAgreementCountModel>();

            BackBTypeValidDisplayAgreementCountModel backBTypeValidDisplayAgreementCountModel
                = new BackBTypeValidDisplayAgreementCountModel();

            GraspBaseData graspBaseData = new GraspBaseData();
				
					//数据结构加载的结果表
            DataTable[] tableArr = new DataTable[IntConstants.GetInt(229904)];

            string sql = string.Empty;

			string OperatorID = string.Empty;

			//试陈列单据对应的审批参数的表名
            int tableName = IntConstants.GetInt(229908);

            // The procedure text is joined from two resource fragments with OperatorID between
            // them and after them.
            sql = string.Format(StringResources.GetString(8885770) + OperatorID + StringResources.GetString(8887140) + OperatorID);

            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);

            try
            {
                // The tableName value sent here is the integer read from IntConstants above,
                // passed under that parameter name.
                tableArr = dbContext.GetProcToDataTableArr(sql,
                        new { model.btypeid, tableName },
                        null,
                        null,
                        System.Data.CommandType.StoredProcedure);
            }
            finally
            {
                if (dbContext != null)
                    DbHelperFactory.ReleaseHelper(dbContext);
            }

			#region 供货返回
			// The array goes back unchanged, with as many tables as the procedure returned and no
			// check on their count.
			return tableArr;
			#endregion
		}

        public partial class AuditDetail
        {
            /// <summary>
            /// Leveal, EtypeID, AuditType and OperatorType are all strings, stored exactly as set,
            /// with no parsing or validation.
            /// </summary>
            public string Leveal { get; set; }

            public string EtypeID { get; set; }

            public string AuditType { get; set; }

            public string OperatorType { get; set; }
        }
    }
}
