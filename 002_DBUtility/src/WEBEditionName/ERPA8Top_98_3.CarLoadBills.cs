/*
 * Builds and runs SQL for car-load bills: bill-image lookups grouped by a chosen column, a
 * permission-filtered export query, INSERT scripts for car-load bills and their send records, load
 * and capacity rates, and source-bill status through a stored procedure. Each query method opens
 * its own DbContext from the database name and runs a text command through DapperExtensions with
 * an anonymous parameter object. The two insert methods only build SQL text and return it for a
 * caller to run. A bill type of "cls" chooses between T_DS_CarLoadBill and T_DS_CarLoadBillSend,
 * and the methods do not all map it the same way.
 */
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// Returns distinct department and purpose pairs for bill images, where purpose is the
        /// column chosen by pagetype. The literal string "null" means a date or bill filter is
        /// absent.
        /// </summary>
        public override DataTable GetPhotoUrl(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, string billID, string DBName)
        {
            string strWhere = "";
            // Both branches append the same date clauses, so billID changes the query only through
            // the FID filter added further down.
            if (billID != "null")
            {
                if (beginDate != "null")
                    strWhere += " and convert(nvarchar(10),bi.FCreateTime,120)>=convert(nvarchar(10),@beginDate,120) ";
                if (endDate != "null")
                    strWhere += " and convert(nvarchar(10),bi.FCreateTime,120) <= convert(nvarchar(10),@endDate,120) ";
            }
            else
            {
                if (beginDate != "null")
                    strWhere += " and convert(nvarchar(10),bi.FCreateTime,120)>=convert(nvarchar(10),@beginDate,120) ";
                if (endDate != "null")
                    strWhere += " and convert(nvarchar(10),bi.FCreateTime,120) <= convert(nvarchar(10),@endDate,120) ";
            }

            // These three filters are always added, so a "null" value here is sent as text and
            // compared against the column.
            strWhere += " and fbill.btype=@btypeID ";
            strWhere += " and fbill.imgType=@imgType ";
            strWhere += " and fu.FID=@userID ";

            if (billID != "null")
            {
                strWhere += " and bi.FID=@billID ";
            }
            string strSql = "";
            string field = "";
            string pt = pagetype;
            // Only these four values set field. It is spliced into the select list as the purpose
            // column.
            switch (pt)
            {
                case "btype":
                    field = " fbill.btype ";
                    break;
                case "imgType":
                     field = " fbill.imgType ";
                    break;
                case "user":
                    field = " fu.FName ";
                    break;
                case "bill":
                    field = " bi.FID ";
                    break;
            }
            // REPLACE turns ',2,' into ',1,' inside the department list. The fbill subquery
            // flattens project bills, their detail images and image groups. Images match it on
            // project mode, image type and group, limited to image types mapped for the bill's
            // FUse. {0} follows "where 1=1", so every added clause can start with "and".
            strSql = string.Format(@"select distinct(REPLACE(fu.FDepartmentID,',2,',',1,'))as FDepartmentID , {1} as purpose from T_DS_BillImage bi
            left join T_DS_BillImagAttachment iat on bi.FID=iat.FParentID
            left join T_DS_BillImageType bt on bt.FID=bi.FBillImageTypeID
            left join (select pb.FID,pb.FUse,pbi.FImageType as imgType , pb.FProjectMode as btype,pgroup.FBillImageGroupID as groupid from T_DS_ProjectBill pb
            LEFT join T_DS_ProjectBillDetail pd on pb.FID=pd.FParentID
            left join T_DS_ProjectBillImage pbi on pbi.FParentID= pd.FID
            LEFT JOIN (select distinct FParentID,FBillImageGroupID from T_DS_ProjectBillImgGroup) as pgroup on pgroup.FParentID= pb.FID
            ) fbill
            on fbill.btype=bi.FProjectMode and fbill.imgType=bi.FImageType and fbill.groupid=bi.FBillImageGroupID
            and bi.FBillImageTypeID in(select FSCBillImageTypeID from T_PM_BillImageTypeMap where FWrapTypeID=fbill.FUse)
            left join T_Base_User fu on fu.FID=bi.FCreatorID where 1=1 {0}", strWhere, field);

            using (DbContext context = DbContext.Create(DBName))
            {
                // Property names match the @ placeholders in the SQL. Values the chosen clauses
                // don't use are passed as well.
                object obb = new
                {
                    beginDate = beginDate,
                    endDate = endDate,
                    btypeID = btypeID,
                    imgType = imgType,
                    userID = userID,
                    billID = billID
                };
                return DapperExtensions.ExecuteDataTable(context, strSql, obb, null, null, CommandType.Text);
            }

        }

        /// <summary>
        /// Two steps on one context: fetch the login user's permission where-fragment from
        /// f_GetFeeldWhereSqlForDepAndCom, then run a command built from it with carloadbillid
        /// wrapped in ParameterList&lt;string&gt;.
        /// </summary>
        public override DataTable GetCarLoadBillInfoExcel(string carloadbillid, string LoginID, string DBName)
        {
            using (DbContext context = DbContext.Create(DBName))
            {
                string sql = @"select sql from (select dbo.f_GetFeeldWhereSqlForDepAndCom('め',FID,'',1)as sql from T_Base_User where fid=@LoginID)a";

                string permissionWhereStr = DapperExtensions.ExecuteSingle<string>(context, "", sql, new { LoginID = LoginID }, null, null, CommandType.Text);
                // string.Format writes a null fragment as empty, so the text becomes "1=1 " when
                // the user has no permission clause.
                sql = string.Format(@"1=1 {0}", permissionWhereStr);
                ParameterList<string> parameters = new ParameterList<string>(carloadbillid);
                return DapperExtensions.ExecuteDataTable(context, sql, parameters, null, null, CommandType.Text);
            }
        }

        /// <summary>
        /// Only returns INSERT text. "cls" targets T_DS_CarLoadBill and any other type targets
        /// T_DS_CarLoadBillSend. String values go through EscapeSqlValue and are quoted, while
        /// priority and rowNum are written as bare integers.
        /// </summary>
        public override string InsertIntoCLSBS(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight)
        {
            string sql = "";
            string tableName = "";
            if (billType.Equals("cls"))
            {
                tableName = "T_DS_CarLoadBill";
            }
            else
            {
                tableName = "T_DS_CarLoadBillSend";
            }
            string sqlStr = string.Format(@"INSERT INTO {0}(FBillType,FBillID,FBill,FForeignID,FPriority,FRowNum,Fvolume,Fweight) 
            VALUES ('{1}','{2}','{3}','{4}',{5},{6},'{7}','{8}')", tableName, EscapeSqlValue(billType), EscapeSqlValue(accountBill), EscapeSqlValue(billID), EscapeSqlValue(guid), priority, rowNum, EscapeSqlValue(volume), EscapeSqlValue(weight));
            // Formatting with "{0}" returns sqlStr unchanged.
            sql = string.Format(@"{0}", sqlStr);
            return sql;
        }

        /// <summary>
        /// Returns two statements in one string: the bill insert, then a T_DS_BillAction row. The
        /// table mapping here is the reverse of InsertIntoCLSBS: "cls" targets
        /// T_DS_CarLoadBillSend.
        /// </summary>
        public override string InsertIntoCLSBSN(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight, string loginid, string billcode)
        {
            string sql = "";
            string tableName = "";
            string sqlStr = "";
            if (billType.Equals("cls"))
            {
                tableName = "T_DS_CarLoadBillSend";
            }
            else
            {
                tableName = "T_DS_CarLoadBill";
            }
             sqlStr = string.Format(@"INSERT INTO {0}(FBillType,FBillID,FBill,FForeignID,FPriority,FRowNum,Fvolume,Fweight) 
            VALUES ('{1}','{2}','{3}','{4}',{5},{6},'{7}','{8}')", tableName, EscapeSqlValue(billType), EscapeSqlValue(accountBill), EscapeSqlValue(billID), EscapeSqlValue(guid), priority, rowNum, EscapeSqlValue(volume), EscapeSqlValue(weight));

            sql = string.Format(@"{0}", sqlStr);

            // Only arguments 0, 3, 4, 12, 13, 15 and 16 are referenced, and the rest of the list
            // is ignored. The row's FBillType fills both FBillType and FActionType, and the time
            // is the local clock when the text is built. The SELECT adds one action row for each
            // row in tableName with this FBillID, including the one inserted just before it when
            // the batch runs in order.
            sqlStr = string.Format(@" INSERT INTO T_DS_BillAction(FBillID,FBillType,FSCBillcode,FActionType,FCreateUser,FCreateTime,FPriority)
             SELECT '{0}',tbs.FBillType,'{3}',tbs.FBillType,'{12}','{13}',{4} FROM {15} tbs where tbs.FBillID='{16}' ",
                EscapeSqlValue(billID), billType, guid, EscapeSqlValue(billcode), priority, billID, billType, billType, accountBill, billID, guid, priority, EscapeSqlValue(loginid),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), billcode, tableName, EscapeSqlValue(billID));

            // No separator is added. The second statement starts with a space, and T-SQL accepts
            // consecutive statements in one batch.
            sql = sql + sqlStr;


            return sql;
        }

        /// <summary>
        /// Percent rates for one bill: volume over cubages×10⁹ and weight over load×1000, each
        /// ×100. For example, fvolume 2,000,000,000 with cubages 4 gives 50.
        /// </summary>
        public override DataTable GetCarLoadLode(string billType, string billID, string DBName)
        {
            string tableName = "";
            if (billType.Equals("cls"))
            {
                tableName = "T_DS_CarLoadBill";
            }
            else
            {
                tableName = "T_DS_CarLoadBillSend";
            }

            // The caillN subquery is joined on 1=1, so every matching row receives its capacity
            // values. If it returns several rows, the result rows multiply.
            string sql = string.Format(@"select (fvolume/(caillN.cubages*1000*1000*1000) *100)as capacityRate ,
                            (fweight/(caillN.weight*1000)*100) as weightRate,
                            (fvolume) as volume,(fweight)as weight 
                             from {0}
                             left join (select  cl.FVolume as cubages,cl.FLoad as weight from T_DS_CarLoadBill cl LEFT JOIN T_DS_CarLoadBillSend cls on cl.FCarLoadTemBillNum=CAST(cls.FBillID as NVARCHAR)
                            WHERE cls.FBillID=@billID) caillN on 1=1
                             where FBillID=@billID", tableName);

            using (DbContext context = DbContext.Create(DBName))
            {
                object obb = new
                {
                    billID = billID
                };
                return DapperExtensions.ExecuteDataTable(context, sql, obb, null, null, CommandType.Text);
            }
        }

        /// <summary>
        /// Sets BillTypeID through ref as well as returning rates. The "cls" branch reads from
        /// T_DS_CarLoadBillSend, and ISNULL prefers the '城内配送' vehicle values over the '配送' ones.
        /// The other branch uses only '配送'.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillTypeID(string BillID, string BillType, ref string BillTypeID, string DBName)
        {
            string sql = "";
            string tableName = "";
            string strSql = "";
            if (BillType.Equals("cls"))
            {
                // Example: FVolume 3,000,000,000 becomes 3 after dividing by 10⁹. With Fcubages 6
                // that is 50. FLoad 1500 over 1000×3 gives 50 as well.
                sql = @"((cast( cl.FVolume as decimal(24,6)) / 1000000000)/ISNULL(netrvsjc.Fcubages,rvsjc.Fcubages)) * 100  as capacityRate,   
                        (cast( cl.FLoad as decimal(24,6))/(1000 * ISNULL(netrvsjc.FLoad,rvsjc.FLoad)))*100 as weightRate";
                tableName = "T_DS_CarLoadBillSend";
                BillTypeID = "46032";
            }
            else
            {
                sql = @" ((cast(cls.FVolume as decimal(24,6)) / 1000000000)/rvsjc.Fcubages) * 100  as capacityRate,   
                        (cast(cls.FLoad as decimal(24,6))/(1000 * rvsjc.FLoad))*100 as weightRate";
                tableName = "T_DS_CarLoadBill";
                BillTypeID = "46100";
            }
            // An empty or null BillID returns an empty table, but BillTypeID has already been set.
            if (!string.IsNullOrEmpty(BillID))
            {
                string[] parameters = new string[5];
                parameters[0] = "SELECT cls.FVolume AS volume,cls.FLoad AS weight,rates.capacityRate,rates.weightRate FROM ";
                parameters[1] = tableName;
                // Both vehicle lookups are cross-joined on 1=1. OUTER APPLY aliases each row's own
                // volume and load as cl, so the "cls" expression, which refers to cl.*, can be
                // computed per row.
                parameters[2] = " cls " +
                    "LEFT JOIN (select rv.FCubages,rv.FLoad  FROM T_Base_Rvsbottom rv LEFT JOIN T_Base_Rvcategory rvc ON rv.FRvsCategoryID=rvc.FID WHERE rvc.FName='配送') AS rvsjc ON 1=1 " +
                    "LEFT JOIN (select rv.FCubages,rv.FLoad FROM T_Base_Rvsbottom rv LEFT JOIN T_Base_Rvcategory rvc ON rv.FRvsCategoryID=rvc.FID WHERE rvc.FName='城内配送') AS netrvsjc ON 1=1 " +
                    "OUTER APPLY (SELECT ";
                parameters[3] = sql;
                parameters[4] = " FROM (SELECT cls.FVolume AS FVolume,cls.FLoad AS FLoad) AS cl) AS rates WHERE cls.FBillID=@BillID";
                strSql = string.Concat(parameters);

                using (DbContext context = DbContext.Create(DBName))
                {
                    object obb = new
                    {
                        BillID = BillID
                    };
                    return DapperExtensions.ExecuteDataTable(context, strSql, obb, null, null, CommandType.Text);
                }
            }
            else return new DataTable();
        }

        /// <summary>
        /// Runs sp_SheetStateView for the given car-load bill and returns its result set.
        /// </summary>
        public override DataTable GetCarLoadSourceBillStatusInfo(string CarLoadBillID, string DBName)
        {
            using (DbContext context = DbContext.Create(DBName))
            {
                object obb = new
                {
                    CarLoadBillID = CarLoadBillID
                };
                // Format with no arguments returns the text unchanged, and @CarLoadBillID is bound
                // from obb.
                string strSql = string.Format("exec sp_SheetStateView @CarLoadBillID");

                return DapperExtensions.ExecuteDataTable(context, strSql, obb, null, null, CommandType.Text);
            }
        }
    }
}
