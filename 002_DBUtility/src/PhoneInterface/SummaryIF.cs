/*
 * Extends the chain of phone-interface classes with the 3.13.0 level and several thin subclasses,
 * and adds helpers to BasePhoneInterface. ElnoRix_13_0 and the insert-job subclasses reshape the
 * inherited insertPtype list in their InsertPtype overrides before calling up the chain.
 * BasePhoneInterface gains a routine that uses a list of option strings to choose how price-type
 * basic data is written to SQLite: a special path or the general DataTable path. It also gains a
 * query for van-sale bills filtered by date, department, salesperson and shop. Quoted values pass
 * through SqlEscape before they go into SQL text.
 */
using DBUtility.PhoneInterface;
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using Dapper;
using System.Runtime.Caching;
using System.Linq;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
      /// <summary>
      /// 3.13.0 改变详情时要把商品名称和编码传过来
      /// 增加按单据条码提交单据接口
      /// </summary>
    partial class ElnoRix_13_0 : ElnoRix_12_9 //3.12.9
    {
        public ElnoRix_13_0()
        {
        }
        		        
        /// <summary>
        /// 按集团客户销售单 使用商品类型表过滤 (新增 3.13.0 12.9        
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetGroupSalePTypeCYList(string DbName, string strWhere, string EditionName)
        {
            // Neither strWhere nor EditionName is used; the query is a constant single row with -1
            // as the group id and 不限 as name and pinyin.
            string sql = string.Empty;
            sql = @"SELECT
                                        -1 AS PtypeGroupID,
                                        '不限' AS ptypegroupName,
                                        '不限' AS pPY";
            return new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), sql, null);
        }

        /// <summary>
        /// 按集团客户销售单 使用商品类型表过滤 明细 (新增 3.13.0 12.9
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetGroupSalePTypeDetailCYList(string DbName, string strWhere, string EditionName)
        {
            // Append returns the same builder, so every variable below refers to start. The
            // executed text is all fragments joined in order, from the GROUP BY clause through
            // MORE(CASE WHEN.
            StringBuilder start = new StringBuilder();
            StringBuilder orderby = start.Append(@"GROUP BY P.PID,P.PTypeName,PCW,P.PShortNo,P.PHelpCode,
U.UName,P.PPYCode,P.PPriceX,P.PSortNo,P.PTypeOrder,P.PStandardNo,P.PStandardNo1,p.PStandardNo2,PHSKC
ORDER BY ");
            StringBuilder orderbystr = start.Append("ORDER BY ");
            StringBuilder groupbystr = start.Append("GROUP BY ");
            StringBuilder Selectstr = start.Append("SELECT ");
            StringBuilder Opstrlist = start.Append("MORE(");
            StringBuilder Cvstrlist = start.Append("MORE(CASE WHEN ");
            return new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), start.ToString(), null);
        }

        /// <summary>
        /// 用于获取保存单据接收的数据
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            // Replaces whatever the list held with a fresh list whose only entry carries
            // IxverixMaxNumber 0, so the base InsertPtype starts from that state.
            insertPtype = new List<object>();
            insertPtype.Add(new { IxverixMaxNumber = 0 });
            return base.InsertPtype(UPback);
        }



        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null is
        /// returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
    public abstract partial class BasePhoneInterface
    {
		/// <summary>
		/// Returns true as soon as one of the special 随货同行 paths succeeds; otherwise the result
		/// comes from Belrator_PriceType_BasicInfoDataTable_FillSqlite with the same arguments.
		/// </summary>
		public virtual bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName, string connectstr, string typeid, string EditionName, string xiwamaxnumber, ArrayList TN)
        {
            // A null option list is loaded from DataMainService.GetIxverixForBillPrice, so callers
            // may pass null to use the stored settings.
            if (TN == null)
            {
                TN = DataMainService.GetIxverixForBillPrice();
            }
            bool blTrue = true;
            if (TN.Contains("不根据类别读随货同行"))
            {
                int num = TN.IndexOf("不根据类别读随货同行");
                {
                    // Only a true result ends the method here; false falls through to the van-sale
                    // and general paths.
                    if (Belrator_PriceType_SWTXData_FillSqlite(DbName, typeid, connectstr, xiwamaxnumber))
                    {
                        return true;
                    }
                }
            }
            // In this method only van-sale bills read the product search groups, and each option
            // present inserts them under its own label into the SQLite target at connectstr.
            if (typeid == DT.BILLTYPE_VANSALE)
            {
                DataTable dtPTypeSearchGroup = new DataTable();
                if (TN.Contains("不根据类别读随货同行"))
                {
                    int num = TN.IndexOf("不根据类别读随货同行");
                    {
                        dtPTypeSearchGroup = new DataDBService().GetPTypeSearchGroup(DbName, "", null, EditionName);
                        blTrue = Belrator_PriceType_InsertPtypeSearchGroup(dtPTypeSearchGroup, "不根据类别读随货同行", connectstr);
                        if (blTrue)
                        {
                            return true;
                        }
                    }
                }
                // When 不根据类别读随货副 is present its insert runs, but the method still continues to the
                // general path below.
                if (TN.Contains("不根据类别读随货副"))
                {
                    int num = TN.IndexOf("不根据类别读随货副");
                    {
                        dtPTypeSearchGroup = new DataDBService().GetPTypeSearchGroup(DbName, "", null, EditionName);
                        blTrue = Belrator_PriceType_InsertPtypeSearchGroup(dtPTypeSearchGroup, "不根据类别读随货副", connectstr);
                    }
                }
            }
            return Belrator_PriceType_BasicInfoDataTable_FillSqlite(DbName, connectstr, typeid, EditionName, xiwamaxnumber, TN);
        }
        /// <summary>
        /// 获取获取对象列表
        /// 返回打印数据
        /// 新增 经销售条码 提交销售单
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public virtual DataTable GetBillDateorPerson(GetBillDateorPersonRootObject UPback)
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataRow dr;
            // 首字段必须为GUID类型的UID
            DataColumn dcid = dt.Columns.Add("UID");
            DataColumn bdate = dt.Columns.Add("BDATE");
            DataColumn beid = dt.Columns.Add("BEID");//库管
            DataColumn drid = dt.Columns.Add("DRID");//部门
            DataColumn FSID = dt.Columns.Add("FSID");//业务
            DataColumn ILNAME = dt.Columns.Add("ILNAME");//往来商
            DataColumn kvid = dt.Columns.Add("KVID ");//往来商
            // Bills with IsValid equal to 1 are excluded; a NULL flag counts as 0 and is kept.
            string sqlclientid = " AND ISNULL(BC.IsValid,0)<>1 ";
            // 单据日期传过来了,这里就取 传过来的 时间段
            if (Utils.KillSqlWhere(UPback.beginBDate).Length > 0)
            {
                // The range is added only when beginBDate is non-empty after Utils.KillSqlWhere,
                // and endBDate goes in without that check.
                sqlclientid = sqlclientid + " and BC.BDate between '" + SqlEscape(UPback.beginBDate) + "' AND '" + SqlEscape(UPback.endBDate) + "'";
            }

            string sqlDRID = "";
            // 部门编号传过来了 
            if (Utils.KillSqlWhere(UPback.deptid).Length > 0)
            {
                // For deptid D'1 this appends AND BC.DRID='D''1', with the quote doubled by
                // SqlEscape.
                sqlDRID = sqlDRID + " AND BC.DRID='" + SqlEscape(UPback.deptid) + "' ";
            }
            string sqlFsid = "";
            // 业务员前缀传过来了 
            if (Utils.KillSqlWhere(UPback.fsid).Length > 0)
            {
                sqlFsid = sqlFsid + " and BC.FSID='" + SqlEscape(UPback.fsid) + "' ";
            }

            // The shop filter is added to the base client filter, not to the separate department
            // and salesperson strings.
            string wherestr2 = wherestr2 = Utils.KillSqlWhere(UPback.shopid);
            // 企业编码传过来了 
            if (wherestr2.Length > 0)
            {
                sqlclientid = sqlclientid + " AND BC.ILID='" + SqlEscape(UPback.shopid) + "' ";
            }
            // BillGet_GenerateSQL receives the client, department and salesperson filters as
            // separate pieces, and the query runs against the database named by
            // UPback.shopconnname.
            string sqlbc = BillGet_GenerateSQL(DT.BILLTYPE_VANSALE, sqlclientid, "", sqlDRID, sqlFsid);
            dt1 = new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(UPback.shopconnname), sqlbc, null);
            return dt1;
        }
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

    /// <summary>
    /// 3.12.9 3.13.3 (3.3.0基本一样2017-05-24)
    /// </summary>
    partial class PhoneJobBase : ElnoRix_12_8
    {
        /// <summary>
        /// Adds nothing to ElnoRix_12_8; the insert job below builds on it.
        /// </summary>
        public PhoneJobBase()
        {
        }
    }

    /// <summary>
    /// 3.12.9 3.13.3 (3.3.0基本一样2017-05-24)
    /// 保单用的总单数 
    /// </summary>
    class PhonePTypeInsertJob : PhoneJobBase
    {
        public PhonePTypeInsertJob()
        {
        }
        /// <summary>
        /// 用于获取保存单据接收的数据
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            // The current list first goes through LicenseIF.BillSigningTotal, then an empty
            // ErrMessage entry is appended before PhoneJobBase's InsertPtype runs.
            insertPtype = LicenseIF.BillSigningTotal(insertPtype);
            insertPtype.Add(new { ErrMessage = "" });
            return base.InsertPtype(UPback);
        }
    }


    /// <summary>
    /// 3.12.9 3.13.3 (3.3.0基本一样2017-05-24)
    /// 保单用的总单数 
    /// 3.13.0 
    /// 按单据条码提交单据
    /// </summary>
    class PhonePTypeInsertJobV13 : ElnoRix_13_0
    {
        public PhonePTypeInsertJobV13()
        {
        }
        /// <summary>
        /// 用于获取保存单据接收的数据
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            // ElnoRix_13_0's override replaces this seed with the same single-entry list before
            // reaching its own base.
            insertPtype = new List<object>();
            insertPtype.Add(new { IxverixMaxNumber = 0 });
            return base.InsertPtype(UPback);
        }
    }

    /// <summary>
    /// 3.13.1
    /// </summary>
    class PhoneJobExtended : HHERPH5_13_1
    {
        /// <summary>
        /// Takes all behaviour from HHERPH5_13_1 unchanged.
        /// </summary>
        public PhoneJobExtended()
        {
        }
    }

    /// <summary>
    /// 3.13.2
    /// </summary>
    class PhoneJobExtra : HHERPH5_13_2
    {
        /// <summary>
        /// Takes all behaviour from HHERPH5_13_2 unchanged.
        /// </summary>
        public PhoneJobExtra()
        {
        }
    }

    /// <summary>
    /// 3.13.3
    /// </summary>
    class PhoneJobFinal : PhoneJobExtra
    {
        /// <summary>
        /// Inherits PhoneJobExtra as it is, so it behaves like that class.
        /// </summary>
        public PhoneJobFinal()
        {
        }
    }


}
