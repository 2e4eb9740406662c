/*
 * Extends the 12.8 phone interface with two SQLite fill shortcuts and an InsertPtype step, and
 * adds to the shared base class a product query over the "store" tables. The fill override tries
 * its own cases first and returns true when one succeeds; otherwise it defers to the inherited
 * fill with the same arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using System.Data.SQLite;
using System.Data.SqlClient;



namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 与ElnoRix同步、12.9
    /// </summary>
    class ElnoRix_12_9:ElnoRix_12_8
    {
        /// <summary>This edition's extra product columns (name, value) for InsertPtype.</summary>
        private new Dictionary<string, string> insertPtype = new Dictionary<string, string>();
        public override bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName,string connectstr, string typeid, string EditionName,string xiwamaxnumber,ArrayList TN)
        {
            // A null TN becomes an empty list so the Contains checks work and the base call
            // receives a list.
            if (TN == null)
            {
                TN = new ArrayList();
            }

            bool iResult = true;
            string sql = string.Empty;

            // When "materialinfo" is requested and GetConfigData returns true, the fill ends here
            // without reaching the base.
            if (TN.Contains("materialinfo"))
            { 
                int materialinfo = TN.IndexOf("materialinfo");
                if (GetConfigData(DbName, typeid, xiwamaxnumber))
                {
                      return true;
                }
            }

            // The status table is written to SQLite "pstatus" only for "pstatuscount" with
            // "pstatus" in TN; a failed write falls through to the base fill.
            if (typeid == "pstatuscount")
            {
                DataTable dt = new DataTable();
                if (TN.Contains("pstatus"))
                {
                    int materialinfo = TN.IndexOf("pstatus");
                    dt = GeneratingPriceTypeTable(DbName, PriceTypeIdList.PStatus);

                    iResult = FillDataToSqlite(dt, "pstatus", connectstr);
                    if (iResult)
                    {
                        return true;
                    }
                }
            }

            return base.Belrator_PriceType_BasicInfoData_FillSqlite(DbName, connectstr, typeid, EditionName, xiwamaxnumber, TN);
        }


        public override List<object> InsertPtype(Model.JsonClass.PTypeRootObject UPback)
        {
            insertPtype = new Dictionary<string, string>(insertPtype);
            insertPtype.Add("ptype", "");

            return base.InsertPtype(UPback);
        }

    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetPTypeCYList(string DbName, string strWhere)
        {
            string tablenames = string.Empty;
            // An empty filter becomes one excluding ids already used as pid in Product; both
            // branches add the c.id = s.cid join and usestate 0.
            if (string.IsNullOrWhiteSpace(strWhere))
            {
                strWhere = "where id not in(select pid from Product group by pid) and c.id = s.cid and c.usestate=0";
            }
            else
            {
                strWhere = strWhere + " and c.id = s.cid and c.usestate = 0";
            }

            tablenames = UtilitySql.Parse(CSharpCode.TableList("store", DbName));

            // Unset slots stay null and string.Concat treats them as empty, so the statement reads
            // slots 0–5, then the filter in slot 7, then the group by in slot 16.
            string[] search = new string[18];
            search[0] = "select c.id as pid,c.name,c.classifyid,c.posnumber, ";
            search[1] = "c.specification,c.length,c.width,c.height,c.unit,c.packing,c.ifsn,s.cid as 'storeid',c.barcode as 'posbarcode',";
            search[2] = "c.chargingmethod,c.srnumber as 'slaveprice','false' as ifmanual,'false' as ifmanuallocked ";
            search[3] = "from products as c,";
            search[4] = tablenames;
            search[5] = "as s ";
            search[16] = "group by c.id";
            search[7] = strWhere;

            string sql= string.Concat(search);

            return CSharpCode.QueryTableData(CSharpCode.FormattingTableList("store", DbName), sql);
        }
    }
    
}
