/*
 * Reads product data and bill attachments from a SQL Server database selected by DBName: product
 * details with barcodes, prices, stock and extension attributes per row; a paged, filtered product
 * list; a product's units; and bill file records with optional Base64 file content. Each method
 * builds literal T-SQL text, passing caller values through SqlValue, which doubles single quotes,
 * and runs it through MSSQLHelper or a DbContext. Stock visibility restrictions come from
 * GetKCYeChangeSql as an extra WHERE fragment. Beyond inherited helpers, the methods share no
 * state.
 */
using log4net;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 商品详情
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dt">通过ref返回商品表，每行附带扩展属性列表</param>
        /// <returns>返回商品详情数据集</returns>
        public override DataSet GetPtypeInfo(GetPTypeDetailInfoObject model, ref DataTable dt)
        {
            string strSql = string.Empty;
            string subSql = "";
            DataSet ds = new DataSet();
            bool IsDepWrite = IsDepotOrDepWriteMode(model.DBName, model.LoginID);
            // The stock restriction applies when either the POS-ware check or the depot write mode
            // is true; otherwise subSql stays empty and every stock row for the product is read.
            if (IsPosWare(model.DBName, model.LoginID) || IsDepWrite == true)
            {
                //仓库条码可见数量，控制商品的可用负数量
                subSql = GetKCYeChangeSql(model.DBName, "t_Ptype", "Qty_Store", model.LoginID);
            }
            // The four SELECTs go out as one batch, so ds.Tables[0] to ds.Tables[3] follow this
            // order: product, barcodes, prices for this login, and stock.
            strSql = string.Format(" SELECT * FROM t_Ptype WITH (NOLOCK) WHERE PTypeID='{0}' ", SqlValue(model.PTypeID));
            strSql += string.Format(" SELECT * FROM t_Barcode WITH (NOLOCK) WHERE PTypeID='{0}' ", SqlValue(model.PTypeID));
            strSql += string.Format(" SELECT * FROM t_PTypePrice WITH (NOLOCK) WHERE PTypeID='{0}' AND LoginID='{1}' ", SqlValue(model.PTypeID), SqlValue(model.LoginID));
            // WHERE 1=1 keeps the statement valid when subSql is empty.
            strSql += string.Format(" SELECT * FROM t_ptypestore WITH (NOLOCK) WHERE 1=1 {0} AND PTypeID='{1}' ", subSql, SqlValue(model.PTypeID));

            ds = MSSQLHelper.Query(GetDBConnParam(model.DBName), strSql);

            if (ds.Tables.Count > 0)
            {
                // dt is the same DataTable object as ds.Tables[0], so the column added below also
                // appears in the returned DataSet.
                dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    #region 加载扩展属性

                    // Adding a column whose name already exists throws, so the column is added
                    // only when it is missing.
                    if (!dt.Columns.Contains("PTypeExtInfo"))
                    {
                        dt.Columns.Add("PTypeExtInfo", typeof(DataTable));
                    }
                    // One DbContext, built from PubConstant.ConnectionString and DBName, serves
                    // every row and is disposed after the loop.
                    using (DbContext db = new DbContext(PubConstant.ConnectionString, model.DBName))
                    {
                        // Each row gets its own SPS_PTypeExtInfo call with that row's ExtLevelID,
                        // while the PTypeID always comes from the request rather than the row.
                        foreach (DataRow dr in dt.Rows)
                        {
                            strSql = string.Format(" EXEC SPS_PTypeExtInfo @PTypeID='" + SqlValue(model.PTypeID) + "',@ExtLevelID=" + dr["ExtLevelID"].ToString());
                            // The result is stored as a whole DataTable inside the cell, which the
                            // DataTable-typed column allows.
                            dr["PTypeExtInfo"] = db.ExecuteDataTable(strSql, null, null, null, CommandType.Text);
                        }
                    }

                    #endregion 加载扩展属性
                }
            }
            return ds;
        }

        /// <summary>
        /// 商品列表
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public override DataTable GetPTypeInfoList(GetPTypeInfoListObject Model, ref int count, int pageSize, int pageIndex)
        {
            string subSql = "";
            // Unlike GetPtypeInfo, this method applies the stock restriction on every call, with
            // no mode check.
            subSql = GetKCYeChangeSql(Model.DBName, "t_Ptype", "Qty_Store", Model.LoginID);

            StringBuilder StrSql = new StringBuilder();
            string whereSql = "";
            if (!string.IsNullOrEmpty(Model.PCID))
            {
                // PCID "0" means no category filter. Any other value matches that category or any
                // PCID starting with it, so "01" matches both "01" and "0105".
                if (Model.PCID == "0")
                {
                    whereSql = "";
                }
                else
                {
                    string[] ClassArr = new string[5];
                    ClassArr[0] = " AND (v_SPoPType.PCID='";
                    ClassArr[1] = SqlValue(Model.PCID);
                    ClassArr[2] = "' OR v_SPoPType.PCID LIKE '";
                    ClassArr[3] = SqlValue(Model.PCID);
                    ClassArr[4] = "%') ";
                    whereSql = string.Concat(ClassArr);
                }
            }
            // The key is matched as a substring of the product code, name, barcode and
            // PlateNumber.
            if (!string.IsNullOrEmpty(DataParsing.ObjectToString(Model.SearchKey)))
            {
                string[] KeyArr = new string[9];
                KeyArr[0] = " AND (v_SPoPType.PTypeID LIKE '%";
                KeyArr[1] = SqlValue(Model.SearchKey);
                KeyArr[2] = "%' OR v_SPoPType.PtypeName LIKE '%";
                KeyArr[3] = SqlValue(Model.SearchKey);
                KeyArr[4] = "%' OR tb.Barcode LIKE '%";
                KeyArr[5] = SqlValue(Model.SearchKey);
                KeyArr[6] = "%' OR v_SPoPType.PlateNumber LIKE '%";
                KeyArr[7] = SqlValue(Model.SearchKey);
                KeyArr[8] = "%') ";
                // A non-empty search key is added to the category filter, so a request with both
                // PCID and SearchKey filters by category and keyword.
                whereSql += string.Concat(KeyArr);
            }
            // OUTER APPLY with TOP 1 joins at most one barcode per product, so a product with
            // several barcodes yields one row and a product with none still appears, with isnull
            // giving ''. The keyword filter only sees that one barcode. PcID and PCtName are
            // constant 0 and ''.
            StrSql.AppendFormat(" SELECT 0 as PcID,'' as PCtName ,v_SPoPType.PTypeID,v_SPoPType.PtypeName,Price,isnull(tb.Barcode,'') as Barcode,UnitID,v_SPoPType.PlateNumber,default_yjbl,jj,Purcprice FROM v_SPoPType WITH (NOLOCK) LEFT JOIN t_Ptype WITH (NOLOCK) ON v_SPoPType.PTypeID=t_Ptype.PTypeID OUTER APPLY(SELECT TOP 1 * FROM t_BarCode WITH (NOLOCK) WHERE v_SPoPType.PTypeID=t_BarCode.PTypeID)AS tb LEFT JOIN t_ptypestore WITH (NOLOCK) ON v_SPoPType.PTypeID=t_ptypestore.PTypeID and t_ptypestore.DepID=105316768  WHERE 1=1 {0} {1} ORDER BY PTypeID ", subSql, whereSql);

            // Paging is passed as parameters alongside the SQL text; PagingFields is false and the
            // page index and size come straight from the caller.
            System.Collections.Generic.Dictionary<string, object> SParams = new System.Collections.Generic.Dictionary<string, object>();
            SParams.Add("PagingFields", false);
            SParams.Add("PagingInfo.pageIndex", pageIndex);
            SParams.Add("PagingInfo.pageSize", pageSize);
            return MSSQLHelper.RunProcedure(GetDBConnParam(Model.DBName), StrSql.ToString(), new DataTable(), SParams);
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="LoginID"></param>
        /// <param name="PTypeID"></param>
        /// <returns></returns>
        public override DataTable GetPTypeUnitList(string DBName, string LoginID, string PTypeID)
        {
            string strSql = string.Empty;
            // Only rows with State 0 or 1 are returned. A tid above zero is reported as 0, so tid
            // 3 becomes 0 while tid -2 stays -2.
            strSql = string.Format(@"SELECT [ID],[PTypeID],[UnitID],[Scale],CASE WHEN tid>0 THEN 0 ELSE tid END AS tid   FROM t_PTypeUnit  WHERE  ([State]=1 or [State]=0) AND [PTypeID]= '{0}' ORDER BY tid ", SqlValue(PTypeID), "028A1C96-856C-447E-8097-E408636512F9");

            DataSet ds = MSSQLHelper.Query(GetDBConnParam(DBName), strSql);

            // The batch has a single SELECT, so Tables[0] holds the whole result.
            return ds.Tables[0];
        }
        /// <summary>
        /// 获取进销存单据附带文件信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override DataTable GetBillFileList(GraspBillFileList model)
        {
            DataTable dt = new DataTable();
            string FormWhere = string.Empty;
            string FormWhere3 = string.Empty;
            // Bill type "07" adds a fixed FEntityID filter; for other types, files of every entity
            // within the date range are returned.
            if (DataParsing.ObjectToString(model.FBillType) == "07")
            {
                FormWhere3 = string.Format(" and bf.FEntityID='F571D5EE-35EA-4DEC-AC98-AD9D5F894F6D' ");
            }
            // Both dates must be present. If either is missing, no query runs and an empty
            // DataTable with no columns is returned. The range includes both ends.
            if (!string.IsNullOrEmpty(DataParsing.ObjectToString(model.FillDate)) && !string.IsNullOrEmpty(DataParsing.ObjectToString(model.BillEndDate)))
            {
                string[] DateArr = new string[5];
                DateArr[0] = " and bf.djrq >= '";
                DateArr[1] = SqlValue(model.FillDate);
                DateArr[2] = "' and bf.djrq <= '";
                DateArr[3] = SqlValue(model.BillEndDate);
                DateArr[4] = "' ";
                FormWhere = string.Concat(DateArr);
                using (DbContext db = new DbContext(PubConstant.ConnectionString, model.DBName))
                {
                    string STRsql = string.Format(@"SELECT bf.FEntityID, bf.FileID,bf.FileName,bf.FileType,bf.FilePath, bf.FileStorage,bf.FileSize FROM ICBillFile as bf WHERE 1=1 {0} {1}", FormWhere, FormWhere3);
                    dt = db.ExecuteDataTable(STRsql, null, null, null, CommandType.Text);
                    if (dt.Rows.Count > 0)
                    {
                        // Contents are attached only when IsDownload is exactly "1"; otherwise
                        // only the file metadata is returned.
                        if (model.IsDownload == "1")
                        {
                            dt.Columns.Add("AnnexBlob", typeof(string));
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // One ICFtpFile lookup runs per file row, matching FileID to
                                // AnnexID. Only the first match's blob is used.
                                string sqlFtpFile = string.Format(@"select * from ICFtpFile WHERE AnnexID='{1}'", FormWhere, SqlValue(dt.Rows[i]["FileID"]));
                                DataTable dtStock = db.ExecuteDataTable(sqlFtpFile, null, null, null, CommandType.Text);
                                if (dtStock.Rows.Count > 0)
                                {
                                    byte[] b = dtStock.Rows[0]["AnnexBlob"] as byte[];
                                    // A missing or non-binary blob leaves the cell DBNull.
                                    if (b != null)
                                    {
                                        // Base64 lets the binary content sit in a string column.
                                        dt.Rows[i]["AnnexBlob"] = Convert.ToBase64String(b);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and each quote is doubled, so a'b
        /// becomes a''b and stays inside the quoted SQL literal.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
