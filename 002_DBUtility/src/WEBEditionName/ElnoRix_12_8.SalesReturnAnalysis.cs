/*
 * Builds the sales-return analysis report for the logged-in user. It reads several TS_SysInfo
 * settings and turns them into filter strings for leaders, company, departments and main stock
 * units, then works out the user's CSIDM scope. Next it clears and drops the per-user TB_ZTNNSQ
 * table, may rebuild it, and reads config values through P_GetConfig. When no assembly list
 * applies, it reruns P_KCKSDYSQLS; otherwise it queries TB_KCJGQKD_ZT directly. The return-order
 * counts become HTML summary rows, the detail and total queries go to P_GetRptHtml, and
 * CreateResult merges both into the returned table.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {

        public override DataTable GetSalesReturnAnalysisList(string type, string DBName)
        {
            // Every later ad-hoc query is prefixed with this string, so all settings reads go
            // through the same DBName context.
            string str = btomainkc(DBName);

            DataTable sysFlag = GetSQLDataSet(str + "Select ItemValue from TS_SysInfo where ItemCode='_LeaderList'");

            // Early exit: when a _LeaderList setting exists and IsHasLeaderList rejects the
            // current user, an empty result from GetDataTable is returned and no report is built.
            // Past this point, either the setting is absent or the user passed the check.
            if (sysFlag.Rows.Count > 0 && (IsHasLeaderList(sysFlag.Rows[0]["ItemValue"].ToString(), LoginUserInfo.UserCode) == false))
            {
                return GetDataTable();
            }

            string strLeaderID = "";
            if (sysFlag.Rows.Count > 0)
            {
                // Each semicolon-separated entry that equals the user's code adds the ClientID of
                // every department GetDeptList returns for that user. For example, ItemValue
                // "u1;u2" for user u2, with departments whose ClientIDs are A and B, gives "A;B;".
                // A code listed twice adds those IDs twice.
                string[] arrDept = sysFlag.Rows[0]["ItemValue"].ToString().Split(';');
                foreach (string dept in arrDept)
                {
                    if (dept == LoginUserInfo.UserCode)
                    {
                        DataTable myDeptDt = GetDeptList("", "", LoginUserInfo.UserCode, DBName);
                        foreach (DataRow dr in myDeptDt.Rows)
                        {
                            strLeaderID += dr.Field<string>("ClientID") + ";";
                        }
                    }

                }
                if (strLeaderID != "")
                {
                    // The trailing semicolon is cut only when something was collected, because
                    // Substring with length -1 on an empty string would throw.
                    strLeaderID = strLeaderID.Substring(0, strLeaderID.Length - 1);
                    strLeaderID = Uttily.ConvertCondition(strLeaderID);
                }
            }



            DataTable deptData = GetSQLDataSet(str + "Select ItemValue from TS_SysInfo where ItemCode='_DeptList'");
            string blNoQueryCompany = "";
            // blNoQueryCompany stays empty unless a _DeptList setting exists and the user is not
            // accepted by IsHasLeaderList. In that case it holds the user's own code in converted
            // form.
            if (deptData.Rows.Count > 0 && IsHasLeaderList(deptData.Rows[0]["ItemValue"].ToString(), LoginUserInfo.UserCode) == false)
            {
                blNoQueryCompany = Uttily.ConvertCondition(LoginUserInfo.UserCode);
            }



            //部门条件
            DataTable deptWhereData = GetSQLDataSet(str + "Select ItemValue from TS_SysInfo where ItemCode='_DeptList'");
            string blNoQueryDept = "";
            if (deptWhereData.Rows.Count > 0)
            {
                // Collects every _DeptList entry except the user's own code. For example,
                // "u1;u2;u3" for user u2 gives "u1;u3" before conversion. Empty entries from
                // doubled semicolons are kept.
                string[] arrDept = deptWhereData.Rows[0]["ItemValue"].ToString().Split(';');
                foreach (string dept in arrDept)
                {
                    if (LoginUserInfo.UserCode != dept)
                    {
                        blNoQueryDept += dept + ";";
                    }
                }
                if (blNoQueryDept != "")
                {
                    blNoQueryDept = blNoQueryDept.Substring(0, blNoQueryDept.Length - 1);
                    blNoQueryDept = Uttily.ConvertCondition(blNoQueryDept);
                }
            }




            DataTable dtMainKC = GetSQLDataSet(str + "Select ItemValue from TS_SysInfo where ItemCode='_MainKCList'");
            string blMainKC = "";
            if (dtMainKC.Rows.Count > 0)
            {
                string[] arrDept = dtMainKC.Rows[0]["ItemValue"].ToString().Split(';');
                // Only the first ten entries of _MainKCList are kept. With twelve entries, indexes
                // 0 to 9 are joined and the last two are dropped. The result later limits A.kcckdw
                // in the detail and total queries.
                for (int i = 0; i < arrDept.Length; i++)
                {
                    if (i < 10)
                    {
                        blMainKC += arrDept[i] + ";";
                    }
                }
                if (blMainKC != "")
                {
                    blMainKC = blMainKC.Substring(0, blMainKC.Length - 1);
                    blMainKC = Uttily.ConvertCondition(blMainKC);
                }
            }



            // strGropu is the default group scope. It becomes _CodeCode only when the two edition
            // codes match and IsClient is true. It is replaced again below for multi-member roles.
            string strGropu = DescribeThe._MemID_Group;

            string CSIDM = DescribeThe._Acess_ID_Code;
            if (DescribeThe._WEBEditionCode == DescribeThe._WEBFromEditionCode && IsClient())
            {
                strGropu = DescribeThe._CodeCode;
            }

            //获取当前用户数据权限
            DataTable PrivilegeDt = GetSQLDataSet(str + "SELECT MemberID FROM TB_Member WHERE UserID='" + SqlText(LoginUserInfo.UserCode) + "'");
            // When the user has a non-empty MemberID, CSIDM becomes the part before its first
            // semicolon. For example, "S01;S02" gives "S01". Otherwise the _Acess_ID_Code default
            // stays.
            if (PrivilegeDt.Rows.Count > 0 && PrivilegeDt.Rows[0][0].ToString() != "")
            {
                string[] PrivilegeStr = PrivilegeDt.Rows[0][0].ToString().Split(';');
                CSIDM = PrivilegeStr[0];
            }



            // The organisation lookup runs only when more than one member shares the user's role
            // code, and only for intranet access from source type _1 or for the matching edition
            // code.
            if (GetSQLDataList(str + "select MemberID from TB_Member where UserRoleCode='" + SqlText(LoginUserInfo.UserRoleCode) + "'").Count > 1)
            {
                //公司内部本地访问，需要判断访问组织机构
                if (DescribeThe._WEBSourceType == DescribeThe._1 && IsIntraNet() || DescribeThe._WEBEditionCode == DescribeThe._WEBMatchEditionCode)
                {
                    //网点用户登录
                    if (GetDeptList("", "", CSIDM, DBName).Rows.Count == 0)
                    {
                        // Applies when CSIDM has no departments of its own. The union gathers shop
                        // codes linked to the first department of blLoginUserCode, plus the first
                        // shop of the user's field of type 2 when that code exists in TB_Code with
                        // CodeType 3.
                        string _SQL = "";
                        DataTable _l_MyDeptDt = GetDeptList("", "", blLoginUserCode, DBName);
                        if (_l_MyDeptDt.Rows.Count > 0)
                        {
                            _SQL = @"select ShopsDM from TB_ShopsDept where ShopsDM is not null and DeptDM ='" + SqlText(_l_MyDeptDt.Rows[0]["DeptDM"].ToString()) + "'";
                        }
                        _SQL += " union select CodeCode from TB_Code where CodeType=3 and CodeCode =(" + @"SELECT top 1 ShopsDM from TB_DeptField
inner join V_Users on V_DeptFieldDM=FieldDM
where FieldType=2 and UserID='" + SqlText(LoginUserInfo.UserCode) + "')";
                        DataTable _l_CSIDtl = GetSQLDataSet(str + _SQL);
                        string _strGropu = "";
                        foreach (DataRow _Rows in _l_CSIDtl.Rows)
                        {
                            _strGropu += _Rows[0] + ";";
                        }
                        // strGropu is replaced by the semicolon-joined shop codes only when at
                        // least one row came back; otherwise the earlier scope stays.
                        if (_strGropu != "")
                        {
                            strGropu = _strGropu.Substring(0, _strGropu.Length - 1);
                        }
                    }
                }
            }

            // The converted group list is later placed inside IN clauses. When it equals the
            // quoted literal '2', both the order counts and the detail queries skip the CSIDM
            // filter.
            string strGropuId = Uttily.ConvertCondition(strGropu);

            //删除临时表数据
            DataTable dDt = GetSQLDataSet(str + @"SELECT [name] FROM sysobjects WHERE type='U' AND [name] = '" + SqlText("TB_ZTNNSQ" + LoginUserInfo.UserCode) + "'");
            // The per-user table name is TB_ZTNNSQ plus the user code. It goes through SqlText
            // when matched as a string value and through SqlName when used as an identifier. Its
            // rows are deleted and the table is dropped here, so the check at the rebuild step
            // normally finds no table and recreates it.
            if (dDt != null && dDt.Rows.Count > 0)
            {
                GetSalesSQLDataSet(str + @"delete from " + SqlName("TB_ZTNNSQ" + LoginUserInfo.UserCode) + "");
            }
            GetSalesSQLDataSet(str + @"Drop table " + SqlName("TB_ZTNNSQ" + LoginUserInfo.UserCode) + "");

            string HHZTStr = "";
            DataTable HHDt = GetHHLoginAssembly();
            // Joins each AssemblyCode from GetHHLoginAssembly with semicolons. For example, codes
            // X and Y give "X;Y".
            if (HHDt.Rows.Count > 0)
            {
                for (int i = 0; i < HHDt.Rows.Count; i++)
                {
                    HHZTStr += HHDt.Rows[i]["AssemblyCode"].ToString() + ";";
                }
                if (HHZTStr != "")
                {
                    HHZTStr = HHZTStr.Substring(0, HHZTStr.Length - 1);
                }
            }

            DataTable _l_ztDt = GetHHLoginLest();
            // The inner check runs only when GetHHLoginLest returns rows and the first row's ZT
            // differs from DBName. That ZT is then added in front of the list only if CheckZT
            // passes and no member outside role '000' has the user's role.
            if (!(_l_ztDt.Rows.Count == 0 || (_l_ztDt.Rows.Count >= 1 && _l_ztDt.Rows[0]["ZT"].ToString() == DBName)))
            {
                if (CheckZT() && GetSQLDataList(str + "select memberid from TB_Member where UserRoleCode<>'000' and UserRoleCode='" + SqlText(LoginUserInfo.UserRoleCode) + "'").Count == 0)
                {
                    HHZTStr = Uttily.ConvertJoin(_l_ztDt.Rows[0]["ZT"].ToString(), "'") + ";" + HHZTStr;
                }
            }
            // Splits on semicolons, removes duplicates, and turns any commas in removeDuplicate's
            // result into semicolons before the final conversion. The outcome decides later which
            // data source the queries use.
            HHZTStr = Uttily.ConvertCondition(Uttily.removeDuplicate(HHZTStr.Split(';')).Replace(",", ";"));

            string joinStr = "";
            // GetZTNN returns a count and, through joinStr, the SQL used to fill the per-user
            // table. str is rebuilt by ConvertStr only after this call, so the earlier queries
            // used the original prefix.
            var blIsHasZTNN = GetZTNN(DBName, out joinStr);
            str = ConvertStr(DBName, str);
            var mTableSql = "";
            // The per-user table is used only when GetZTNN found something, GetZTNNLogin is true
            // and joinStr is non-empty. Otherwise mTableSql points at TB_KCKSDYSQLS in DBName.
            if (blIsHasZTNN > 0 && GetZTNNLogin() == true && joinStr != "")
            {
                if (IsExistTable("" + DBName + "", "TB_ZTNNSQ" + LoginUserInfo.UserCode + "") == false)
                {
                    // SELECT INTO creates the per-user table from joinStr's rows, aliased as A
                    // inside the statement.
                    GetSalesSQLDataSet(str + @"select * INTO " + SqlName("TB_ZTNNSQ" + LoginUserInfo.UserCode) + @" from (" + joinStr + @") as A");
                }
                if (GetSQLDataList(str + "select MemberID from TB_Member where UserRoleCode='" + SqlText(LoginUserInfo.UserRoleCode) + "'").Count <= 1 && (PrivilegeDt.Rows.Count == 0 || PrivilegeDt.Rows[0][0].ToString() == ""))
                {
                    mTableSql = "(select * from " + SqlName("TB_ZTNNSQ" + LoginUserInfo.UserCode) + ") as A";
                }
                else
                {
                    mTableSql = "(select * from " + SqlName("TB_ZTNNSQ" + LoginUserInfo.UserCode) + ") as A";
                }
            }
            else
            {
                mTableSql = "" + SqlName(DBName) + ".dbo.TB_KCKSDYSQLS";
            }





            string mCompanyType = CheckCompanyType();


            // @Period is today's value from GetToDateTime with "13:00" appended. The procedure's
            // rows are read as key/value pairs from columns 0 and 1.
            var param = new SqlParameter[] { new SqlParameter("@Period", SqlDbType.NVarChar) };
            var dt = new DataTable();
            param[0].Value = Uttily.GetToDateTime() + "13:00";
            dt = RunProcedure(ConvertStr(DescribeThe._Statistics_DBName, "P_GetConfig"), param);
            Dictionary<string, string> dtInfo = new Dictionary<string, string>();
            foreach (DataRow _l_DtRow in dt.Rows)
            {
                // Rows with an empty key or value are skipped. A key that repeats among the kept
                // rows makes Dictionary.Add throw an ArgumentException.
                if (_l_DtRow[0].ToString() != "" && _l_DtRow[1].ToString() != "")
                {
                    dtInfo.Add(_l_DtRow[0].ToString(), _l_DtRow[1].ToString());
                }
            }

            // strZXKC is "1" only when _ZTKCJG is exactly "3"; a missing key or any other value
            // gives "0". It is passed to P_KCKSDYSQLS and also appears in the detail query as the
            // KCBJFS column.
            string strZXKC = "0";
            if (dtInfo.ContainsKey("_ZTKCJG"))
            {
                if (dtInfo["_ZTKCJG"] == "3")
                {
                    strZXKC = "1";
                }
            }


            //重新统计
            if (HHZTStr == "")
            {
                var spSql = "";
                spSql = "exec P_KCKSDYSQLS '" + SqlText(LoginUserInfo.UserCode) + "'," +
                    "'" + SqlText(DBName) + "',~" + mTableSql + "~,~" + joinStr + "~" +
                    ",'" + SqlText(LoginUserInfo.UserCode) + "'" + ",'1','2'" +
                    ",'" + SqlText(DBName) + "','" + SqlText(LoginUserInfo.UserCode) + "'" +
                    ",'" + mCompanyType + "','" + strZXKC + "','" + blWeekly + "'" +
                    ",'" + HHZTStr + "'" +
                    ",'" + SqlText(strLeaderID) + "'" +
                    ",'" + SqlText(blNoQueryCompany) + "'" +
                    ",'" + SqlText(blNoQueryDept) + "'" +
                    ",'" + SqlText(blMainKC) + "'";
                GetSalesSQLDataSet(ConvertStr(DescribeThe._Statistics_DBName, spSql));
            }



            string _l_blCondition = "";
            if (strGropuId != "'2'")
            {
                _l_blCondition = "and BB.CSIDM in (" + strGropuId + ")";
            }

            //本期未完成的退款单数量
            DataTable BQXSDtblCount = GetSQLDataSet(str + @"
select count(*) from
(select DJBH
from ~TB_Welcome~ as A
inner join (select CompanyCode,FieldName,Sort from TB_ListtemConfig where LocalCode='" + SqlText(LoginUserInfo.LocalCode) + @"' and FormCaption='退款分析' and Display=1) fMs on A.CSIDMC=fMs.FieldName
where SalTypeDM='1' and (A.HairCount<A.SaleCount or (HairCount-KHZSL)>0) and A.KSRQ='" + Uttily.ConvertData(blSTime) + @"' and A.JSRQ='" + Uttily.ConvertData(blETime) + @"'
" + _l_blCondition + @"
GROUP BY A.kcckdw,DJBH
) as a");
            //退货分析订单数
            DataTable BQXSDtbl = GetSQLDataSet(str + @"
select count(*) from
(select DJBH
from ~TB_Welcome~ as A
inner join (select CompanyCode,FieldName,Sort from TB_ListtemConfig where LocalCode='" + SqlText(LoginUserInfo.LocalCode) + @"' and FormCaption='退款分析' and Display=1) fMs on A.CSIDMC=fMs.FieldName
where SalTypeDM='1' and A.KSRQ='" + Uttily.ConvertData(blSTime) + @"' and A.JSRQ='" + Uttily.ConvertData(blETime) + @"'
" + _l_blCondition + @"
GROUP BY A.kcckdw,DJBH
) as a");

            string _l_cls = "";
            // Each summary row gets an empty value cell when its count query returns null or no
            // rows. The first row has the shaded background.
            if (BQXSDtbl != null && BQXSDtbl.Rows.Count > 0)
            {
                _l_cls += @"<tr style='background-color:#e7eff6'><td align='center' style='width:400px'>本期退货订单</td><td align='center' style='width:400px'>" + BQXSDtbl.Rows[0][0].ToString() + @"</td></tr>";
            }
            else
            {
                _l_cls += @"<tr style='background-color:#e7eff6'><td align='center' style='width:400px'>本期退货订单</td><td align='center' style='width:400px'></td></tr>";
            }
            if (BQXSDtblCount != null && BQXSDtblCount.Rows.Count > 0)
            {
                _l_cls += @"<tr><td align='center' style='width:400px'>本期未完成(本期扣库存)的退款单数量</td><td align='center' style='width:400px'>" + BQXSDtblCount.Rows[0][0].ToString() + @"</td></tr>";
            }
            else
            {
                _l_cls += @"<tr><td align='center' style='width:400px'>本期未完成(本期扣库存)的退款单数量</td><td align='center' style='width:400px'></td></tr>";
            }

            // Builds the report header from an empty DataTable with the title, two columns, the
            // description lines and the two summary rows. The third label depends on whether
            // _blBizSource is "1".
            string _l_ResultTable = CreateListHtmlTable(new DataTable(), "退货分析", "", 2,
                    @"说明[" + DescribeThe._FJEDY + "]，",
                    @"客户编号[" + DescribeThe._KCBH + "]，",
                    "" + (DescribeThe._blBizSource == "1" ? "客户/供应商" : "网点") + "[" + DescribeThe._ZTMC + "]，",
                    "同比性与环比性均为环比统计，此处供参考",
                    _l_cls, "");

            // Default queries read mTableSql within blSTime to blETime. The main query keeps
            // SoaTypeDM '0' rows and the detail query keeps SoaTypeDM '1' rows.
            string str_Query = "select * from " + mTableSql + " where SoaTypeDM='0' and KSRQ>='" + Uttily.ConvertData(blSTime) + "' and KSRQ<='" + Uttily.ConvertData(blETime) + "'";
            string str_QueryMX = "select * from " + mTableSql + "　where　SoaTypeDM='1' and KSRQ>='" + Uttily.ConvertData(blSTime) + "'　and KSRQ<='" + Uttily.ConvertData(blETime) + "'";
            // With an assembly list, both queries read TB_KCJGQKD_ZT limited to ZTBH in that list.
            // For SoaTypeDM '0' rows, the joined TB_CGHTZB record must have FPBS null or 0, DHSL
            // at least FPSL, or DHSL or FPSL equal to zero. SoaTypeDM '1' rows need only the date
            // range.
            if (HHZTStr != "")
            {
                str_Query = @"select A.* ~ from TB_KCJGQKD_ZT as A 
                              left join TB_CGHTZB as B on A.ZDYS=B.DJBH and A.ZTBH=B.CSIDM
                              where 1=1 " + Uttily.ConvertCondition(" and A.ZTBH in(", HHZTStr, ")") +
                 @" and ((A.SoaTypeDM ='0' and A.KSRQ>= '" + Uttily.ConvertData(blSTime) + "' and A.KSRQ<= '" + Uttily.ConvertData(blETime) + "' and  (isnull(B.FPBS,'0') =0 or (B.DHSL >= B.FPSL) or B.DHSL =0 or B.FPSL =0)) " +
                 @" or (A.SoaTypeDM='1' and SoaTypeDM=1 and A.KSRQ>='" + Uttily.ConvertData(blSTime) + "'　and A.KSRQ<='" + Uttily.ConvertData(blETime) + @"')
                              )";

                str_QueryMX = @"select A.* ~ 
                                from TB_KCJGQKD_ZT as A 
                                left join TB_CGHTZB as B on A.ZDYS=B.DJBH and A.ZTBH=B.CSIDM
                                where 1=1 and SoaTypeDM='1'  and A.KSRQ>='" + Uttily.ConvertData(blSTime) + "'　and A.KSRQ<='" + Uttily.ConvertData(blETime) + @"'
                                " + Uttily.ConvertCondition(" and A.ZTBH in(", HHZTStr, ")"); ;
            }
            // The filters are added to the detail and total queries only. A.kcckdw is limited by
            // the first ten main stock units, and A.CSIDM is limited by the group scope unless
            // that scope is '2'.
            string _l_strWhere = "";
            if (blMainKC != "")
            {
                _l_strWhere += @" and A.kcckdw in (" + blMainKC + ")";
            }

            if (strGropuId != "'2'")
            {
                _l_strWhere += "  and A.CSIDM in (" + strGropuId + ")";
            }

            string _l_strData = "";
            // With _blBizSource "1", A.ZTBH is matched to TB_Shops and the company chain starts
            // from the shop's CSIDM. Otherwise it is matched to TB_Customer, V_Customer is joined
            // too, and GetFees is returned as Login_cmpddm. Money sums are rounded to _SJJE
            // decimals and SaleCost to 4.
            if (DescribeThe._blBizSource == "1")
            {
                _l_strData = @"select TransportRoute, A.SaleReturnDM,YSYE,Login_cmpddm,A.CSIDM,A.ckdw,A.ZTBH,
                                                         DeptName,A.KSRQ,max(JSRQ) as JSRQ,A.kcckdw,CKBS,MS,Login_dptdbm AS FHQZ,Login_dptmc AS FHQZMC,Login_ddm AS FHQY,Login_dmc AS FHQYMC,A.ZDYS,
                                                         mainName,max(Company) as Company,
                        ShopsCode," + strZXKC + " as KCBJFS,round(sum(SaleCost),4) as SaleCost," +
                                                    "SUM(SaleCount) as SaleCount," +
                                                    "round(SUM(SaleTaxMoney)," + DescribeThe._SJJE + ") as SaleTaxMoney," +
                                                    "round(SUM(TAXAMOUNT)," + DescribeThe._SJJE + ") as TAXAMOUNT, max(Remark) as Remark,min(DJRQ) as DJRQ from (" + str_Query + ") as A" + " LEFT JOIN TB_Shops ON A.ZTBH = TB_Shops.ShopsDM left join Users as Q on Q.UserID=A.SellMan left join SF_DataTable as D on A.SoaTypeDM=D." + DescribeThe._ConssoaTypeDM + @" and D.DataNumber='XX0021' and A.kcckdw=D.CompanyCode" + " left join V_Users on A.SellMan=V_Users.V_UserID left join (SELECT BulkRemark as main,BulkName as mainName,CompanyCode as mainCompanyCode FROM SF_DataTable WHERE DataNumber='WB0010' AND SoaTypeDM='1') as U on A.mainCompanyCode=U.mainCompanyCode and U.main=A.FinanceTypeDM left join (SELECT BulkName,CompanyCode FROM SF_DataTable WHERE DataNumber='VVVVVV' AND SoaTypeDM='1') as Z on A.kcckdw=Z.CompanyCode left join V_DeptField as F on A.SellManCreditFieldDM=F.FieldDM" + @" LEFT JOIN TB_CustomerCompany as Login_cm on Login_cm.CompanyDM= Login_dptdbm INNER JOIN TB_CustomerCompany as Login_cmp ON Login_cmp.CompanyDM = TB_Shops.CSIDM and Login_cmp.ZTFlag=1 INNER JOIN TB_CustomerCompany as Login_cmpd ON Login_cmp.ParentID = Login_cmpd.CompanyDM and Login_cmpd.TypeFlag=0" + @" where 1=1" + _l_strWhere
                                                    + @" group by A.SaleReturnDM,YSYE,Login_cmpddm,A.CSIDM,A.ckdw,A.ZTBH,
                                                        DeptName,KSRQ,A.kcckdw,CKBS,MS,Login_dptdbm,Login_dptmc,Login_ddm,Login_dmc,A.ZDYS,mainName,TransportRoute
                                                        ,arrLvID,arrLvMC,Z.BulkName,ShopsCode,VehicleName,RowID
                                                        order by arrLvID,A.SaleReturnDM
                                                        ";
            }
            else
            {
                _l_strData = @"select TransportRoute, A.SaleReturnDM,YSYE,convert(nvarchar(200),A.GetFees) as Login_cmpddm,A.CSIDM,A.ckdw,A.ZTBH,
                                                         DeptName,A.KSRQ,max(JSRQ) as JSRQ,A.kcckdw,CKBS,MS,Login_dptdbm AS FHQZ,Login_dptmc AS FHQZMC,Login_ddm AS FHQY,Login_dmc AS FHQYMC,A.ZDYS,
                                                         mainName,max(Company) as Company,
                        ShopsCode," + strZXKC + " as KCBJFS,round(sum(SaleCost),4) as SaleCost," +
                                                    "SUM(SaleCount) as SaleCount," +
                                                    "round(SUM(SaleTaxMoney)," + DescribeThe._SJJE + ") as SaleTaxMoney," +
                                                    "round(SUM(TAXAMOUNT)," + DescribeThe._SJJE + ") as TAXAMOUNT, max(Remark) as Remark,min(DJRQ) as DJRQ from (" + str_Query + ") as A" + " LEFT JOIN TB_Customer ON A.ZTBH = TB_Customer.CustomerDM left join Users as Q on Q.UserID=A.SellMan left join SF_DataTable as D on A.SoaTypeDM=D." + DescribeThe._ConssoaTypeDM + @" and D.DataNumber='XX0021' and A.kcckdw=D.CompanyCode" + " left join V_Users on A.SellMan=V_Users.V_UserID left join (SELECT BulkRemark as main,BulkName as mainName,CompanyCode as mainCompanyCode FROM SF_DataTable WHERE DataNumber='WB0010' and SoaTypeDM=1) as U on A.mainCompanyCode=U.mainCompanyCode and U.main=A.FinanceTypeDM left join (SELECT BulkName,CompanyCode FROM SF_DataTable WHERE DataNumber='VVVVVV' and SoaTypeDM='1') as Z on A.kcckdw=Z.CompanyCode  LEFT JOIN V_DeptField as F on A.SellManCreditFieldDM=F.FieldDM left join V_Customer on A.SellManCreditFieldDM=V_Customer.CustomerFieldDM" +
                                                    @" LEFT JOIN TB_CustomerCompany as Login_cm on Login_cm.CompanyDM= Login_dptdbm INNER JOIN TB_CustomerCompany as Login_cmp ON Login_cmp.CompanyDM = TB_Customer.CSIDM and Login_cmp.ZTFlag=1 INNER JOIN TB_CustomerCompany as Login_cmpd ON Login_cmp.ParentID = Login_cmpd.CompanyDM and Login_cmpd.TypeFlag=0" + @" where 1=1" + _l_strWhere
                                                    + @" group by A.SaleReturnDM,YSYE,A.CSIDM,A.ckdw,A.ZTBH,
                                                        DeptName,KSRQ,A.kcckdw,CKBS,MS,Login_dptdbm,Login_dptmc,Login_ddm,Login_dmc,A.ZDYS,mainName,TransportRoute
                                                        ,arrLvID,arrLvMC,Z.BulkName,ShopsCode,VehicleName,RowID,A.GetFees
                                                        order by arrLvID,A.SaleReturnDM
                                                        ";
            }
            // Grand totals of count and money over the same main query and filters, rounded the
            // same way as the detail query.
            string str_QueryAll = @"select sum(A.SaleCount) as SaleCount," +
                                               "round(SUM(SaleTaxMoney)," + DescribeThe._SJJE + ") as SaleTaxMoney," +
                                               "round(SUM(TAXAMOUNT)," + DescribeThe._SJJE + ") as TAXAMOUNT " + " FROM (" + str_Query + ") as A" +
                                               " LEFT JOIN V_Commodity as B ON A.CommodityCode=B.CommodityCode LEFT JOIN V_CommodityBrand as C ON B.BrandCode=C.BrandCode LEFT JOIN V_CommodityType as D ON B.CommodityType=D.TypeCode LEFT JOIN V_CommodityClass as E ON B.CommodityClass=E.ClassCode left join V_DeptField as F on A.SellManCreditFieldDM=F.FieldDM LEFT JOIN (SELECT BulkName,CompanyCode FROM SF_DataTable WHERE DataNumber='VVVVVV' and SoaTypeDM='1') as Z on A.kcckdw=Z.CompanyCode" + " where 1=1" + _l_strWhere;
            var p2 = new[] {
                new SqlParameter("@cTable", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cTableYSK", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cTableDealingsInformation", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cTableDHD", SqlDbType.NVarChar, 1000),
                new SqlParameter("@cTableYSZK", SqlDbType.NVarChar, 1000),
                new SqlParameter("@cTableMX", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cQuery", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cQueryAll", SqlDbType.NVarChar, 8000),
                new SqlParameter("@cQueryMX", SqlDbType.NVarChar, 8000),
                new SqlParameter("@Operation", SqlDbType.VarChar, 100)};
            // The six table parameters get two single quotes as their value. Only the three query
            // strings and the DealingsInformation operation carry content.
            p2[0].Value = "''";
            p2[1].Value = "''";
            p2[2].Value = "''";
            p2[3].Value = "''";
            p2[4].Value = "''";
            p2[5].Value = "''";
            p2[6].Value = str_Query;
            p2[7].Value = str_QueryAll;
            p2[8].Value = str_QueryMX;
            p2[9].Value = "DealingsInformation";
            DataTable Detailsdt = GetSalesSQLDataProcedure(ConvertStr(DBName, "P_GetRptHtml"), System.Data.CommandType.StoredProcedure, p2, 600);

            // Merges the procedure's details with the HTML header and the detail query text.
            return CreateResult(Detailsdt, _l_ResultTable, _l_strData);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL literal. For
        /// example, O'Neil becomes O''Neil, and null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a value in square brackets and doubles any closing bracket, so a]b becomes [a]]b].
        /// A null value gives [].
        /// </summary>
        private static string SqlName(string value)
        {
            return "[" + (value ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Nested holder of settable string properties with no behaviour.
        /// </summary>
        public class WeChatZENMEFENUserModel
        {
            public string Type { get; set; }
            public string CodeNumber { get; set; }
            public string ZTCode { get; set; }
            public string ZTDBName { get; set; }
            public string Mobile { get; set; }
            public string Person { get; set; }
            public string PassWord { get; set; }
            public string ZENMEFENUserID { get; set; }
        }
    }
}
