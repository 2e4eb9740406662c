using System;
using System.Data;
using System.Linq;
using Model;
using System.Data.SqlClient;
namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {

        public override DataTable GetPromoGive(string ptypeId, string strDateLD, string endDateLD, string strDateCX, string endDateCX, string saleitemid, string promoName, int pageSize, int page, ref int counts, string DBName)
        {
            var strWhere = string.Empty;
            if (!ptypeId.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString((ptypeId.Trim() == "99999") ? "" : string.Format("and pp.ptypeid='{0}' ", ptypeId.Replace("'", "''")));
            }
            if (!strDateLD.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), p.pdatestart, 23)='{0}' ", strDateLD.Replace("'", "''")));
            }
            if (!endDateLD.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), p.pdateend, 23)='{0}' ", endDateLD.Replace("'", "''")));
            }
            if (!strDateCX.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), pp.pdatestart, 23)='{0}' ", strDateCX.Replace("'", "''")));
            }
            if (!endDateCX.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and CONVERT(varchar(100), pp.pdateend, 23)='{0}' ", endDateCX.Replace("'", "''")));
            }
            if (!saleitemid.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and pp.saleitemid like '%{0}%' ", saleitemid.Replace("'", "''")));
            }
            if (!promoName.IsNullOrEmpty())
            {
                strWhere = strWhere.AppendToString(string.Format("and p.pname='{0}' ", promoName.Replace("'", "''")));
            }

            var strSql = string.Format(@"exec PMT_PageDataProc_GiveAway 
                                        @DArErProm=N'{0}' ,
                                        @pageIndex={1},@pageSize={2},@BUseReal=0", strWhere.Replace("'", "''"), page, pageSize);
            var strCountSql = string.Format(@"select count(*) from
            (select s.id from pcsaleitempriceandpmtinfo as s
             left join tpromotype as p on p.ptypeid=s.ptypeid where pjudgetype>0 {0}) as t", strWhere);
            counts = SqlDBHelper.ExecuteScalar<int>(recode.GetWEBRecodeDB(DBName), CommandType.Text, strCountSql);
            return recode.GetWEBRecodeDB(DBName).ExecuteDataTable(CommandType.Text, strSql);
        }

    }
}
