/*
 * Runs lookups against the database at connection index 1 of ServerConfig.ConnectionConfigG and
 * asks the mobile API to recalculate product costs. Each private helper makes its own DbBase
 * through DbFactory, runs one parameterized query and returns the scalar, row or list straight
 * back. No state is kept between calls, so they may run in any order. CalcPTypeCost instead builds
 * a CMGraspApiClient from configuration and the current SystemInfo session and sends one request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using DBUtility;
using CMAPIHelper;
using Dapper;
using System.Web.Services.Description;
using DBUtility.Common;


namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {
        /// <summary>
        /// Joins one BaseBType row's settings into a single dash-separated string, with a dash
        /// after every segment. COALESCE turns each null into an empty segment, so positions stay
        /// fixed: values 5, null and 30 for the first three columns start the string as "5--30-".
        /// If no row matches, Dapper's ExecuteScalar gives null.
        /// </summary>
        private string GetGatheringDate(string BTypeID, string BillDate)
        {
            string strDate = string.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Numeric columns go through convert(int) and then varchar, so they appear as whole
            // numbers. TopLimit and ResetLimitDate are cast straight to varchar and keep their own
            // text form.
            strSql.Append("COALESCE(cast(convert(int,SalAssignDate) as varchar),'') +'-'+	");
            strSql.Append("COALESCE(cast(convert(int,AssignDate)	as varchar),'')	+'-'+ ");
            strSql.Append("COALESCE(cast(convert(int,FixedDate)	as varchar),'')	+'-'+");
            strSql.Append("COALESCE(PayMode,'')	+'-'+");
            strSql.Append("COALESCE(AppFlag,'')	+'-'+");
            strSql.Append("COALESCE(cast(convert(int,TopDays)	as varchar),'')	+'-'+");
            strSql.Append("COALESCE(SupplyName,'')	+'-'+");
            strSql.Append("COALESCE(BType,'')	+'-'+");
            strSql.Append("COALESCE(cast(TopLimit	as varchar),'')	+'-'+");
            strSql.Append("COALESCE(cast(ResetLimitDate	as varchar),'')	+'-'+");
            strSql.Append("COALESCE(ResetLimit,'')	+'-'+");
            strSql.Append("COALESCE(cast(convert(int,BClosed)	as varchar),'')	+'-'+");
            strSql.Append("COALESCE(cast(convert(int,BarCodeFreeBillFlag)	as varchar),'')	+'-' ");
            strSql.Append("as var from BaseBType where BTypeID=@BTypeID");


            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);

            strDate = dbHelper.ExecuteScalar<string>(strSql.ToString(), new { BTypeID = BTypeID, BillDate = BillDate });
            return strDate;
        }

        //查询差异单模板信息
        private BasicTemplateModel GetDifTypeInfo(string VchType, string RecID)
        {
            BasicTemplateModel model = new BasicTemplateModel();
            // The RecID argument is matched against the Area column, together with VchType. When
            // no template matches, QueryFirstOrDefault returns null and replaces the empty model
            // created above.
            string strSql = "SELECT TOP 1 * from NLT_DifBillTemplate where VchType=@VchType and Area=@RecID";

            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
            model = dbHelper.QueryFirstOrDefault<BasicTemplateModel>(strSql, new { VchType = VchType, RecID=RecID });

            return model;
        }

        private string GetDifATypeNameByBillTypeID(string BillTypeID)
        {
            string BTypeName = string.Empty;
            // Only Area is filtered, so if several templates share an Area, ExecuteScalar returns
            // the BTypeName from the first row read.
            string strSql = "select BTypeName from NLT_DifBillTemplate where Area=@BillTypeID";

            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
            BTypeName = dbHelper.ExecuteScalar<string>(strSql, new { BillTypeID = BillTypeID });
           
            return BTypeName;
        }

        //查询客户结算ID
        private string GetSettlementBTypeID(int RecID)
        {
            // The integer RecID is compared with the BType column. When there is no extension row,
            // the result is null.
            string strSql = "select SettlementBTypeID from CGMCUBTypeExtend where BType=@RecID";
            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
            return dbHelper.ExecuteScalar<string>(strSql, new { RecID = RecID });
        }

        //查询模板头信息
        private BasicTemplateModel GetBasicInfoFirstData(string Type, int RecID)
        {
            BasicTemplateModel model = new BasicTemplateModel();
            string StrTableBody = string.Empty,StrSql=string.Empty;
            // Picks the head table from the template type. Any unmatched Type falls back to the
            // accounting-collection head, so only these fixed names can reach the formatted SQL,
            // and RecID stays a parameter.
            if(Type== AttributeSetting.AccountingCollection)
            {
                StrTableBody = "NLT_AccountingCollectionHead";
            }else if(Type== AttributeSetting.ClaimAssignment)
            {
                StrTableBody = "NLT_ClaimAssignmentHead";
            }else if(Type== AttributeSetting.AccountAssignment)
            {
                StrTableBody = "NLT_AccountAssignmentHead";
            }else if(Type== AttributeSetting.StatementAssignmentNumber)
            {
                StrTableBody = "NLT_StatementAssignmentHead";
            }else if(Type== AttributeSetting.StatementsNumber)
            {
                StrTableBody = "NLT_StatementsHead";
            }else
            {
                StrTableBody = "NLT_AccountingCollectionHead";
            }

            StrSql = string.Format(" SELECT TOP 1 * from {0} where RecID=@RecID", StrTableBody);

            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
            model = dbHelper.QueryFirstOrDefault<BasicTemplateModel>(StrSql, new { RecID = RecID });

            return model;
        }

        /// <summary>
        /// 判断启用了外币
        /// </summary>
        /// <returns></returns>
        private bool UseForeignCurrency()
        {
            bool UseForeignCurrency = false;
            // A single currency whose ID is not '000' is enough to make the method return true.
            string StrSql = "select Count(*) from CurrencyType where CurrencyID<>'000' ";
            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);

            if (dbHelper.ExecuteScalar<int>(StrSql) > 0)
                UseForeignCurrency = true;
            else
                UseForeignCurrency = false;

            return UseForeignCurrency;
        }

        /// <summary>
        /// 判断使用了保质期管理
        /// </summary>
        /// <returns></returns>
        private bool UseShelfLifeManage()
        {
            bool UseShelfLifeManage = false;
            // Counts BaseGroup rows of type 10702. A count above zero is read as shelf-life
            // management being in use.
            string StrSql = "select Count(*) from BaseGroup where Type=10702 ";
            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
   
            if (dbHelper.ExecuteScalar<int>(StrSql) > 0)
                UseShelfLifeManage = true;//已经分配到基础档案，判断使用保质期
            else
                UseShelfLifeManage = false;//没有分配到保质期则判断未使用

            return UseShelfLifeManage;
        }
     
        //查询商品保质期
        private List<PTypeShelfLife> QueryPTypeShelfLife(IEnumerable<string> PTypeIDs)
        {
            List<PTypeShelfLife> ListPData = new List<PTypeShelfLife>();

            // Keeps only shelf-life rows of the given products whose PTypeID+BatchNo string also
            // occurs in StockTake with qty above zero, and whose ExpiredDate is null.
            string StrSql = @"SELECT * from  PTypeShelfLife WHERE  PTypeID in(@PTypeIDs) 
                and PTypeID+BatchNo in (select PTypeID+BatchNo from StockTake where PTypeID in(@PTypeIDs) and qty>0) and ExpiredDate is null";

            DbBase dbHelper = DbFactory.CreateDbHelper(ServerConfig.ConnectionConfigG[1]);
            // The rows are materialized into a list, which is empty rather than null when nothing
            // matches.
            ListPData = dbHelper.Query<PTypeShelfLife>(StrSql, new { PTypeIDs = PTypeIDs }).ToList();

            return ListPData;
        }

        /// <summary>
        /// Builds the client from the configured mobile connection name and the session's user,
        /// group and machine fields, with the machine name passed in two positions. It then sends a
        /// cost-calculation request and returns the API's response unchanged.
        /// </summary>
        public CMGraspBaseInfoResponse CalcPTypeCost()
        {
            CMGraspApiClient client = new CMGraspApiClient(
    string.Format("{0}", CacheHelper.GetConfigString(CGMAPIConstValueConfig.MobileConNameString)),
    SystemInfo.UserID,
    SystemInfo.UserLoginName,
    SystemInfo.UserGroup,
    SystemInfo.MachineName,
    string.Format("{0}", SystemInfo.MachineName),
    GRASP.CMAS.API.Universal.ConstValue._SC_LoginUnitId);

            // No fields are set on the request before it is sent.
            CMGraspCalccostRequest request = new CMGraspCalccostRequest();

            CMGraspBaseInfoResponse resp = new CMGraspBaseInfoResponse();


            // The response from Process replaces the empty placeholder created above.
            resp = client.Process<CMGraspBaseInfoResponse>(request);

            return resp;
        }

    }
}
