/*
 * Builds the list of staff records that a page shows for one staff type and date range, each
 * record carrying its uploaded-image details. It runs SQLite queries against the mall database
 * named by DbName. A prepared query is filled with a date filter and the escaped type id, and it
 * returns one wide row per person whose numbered column groups become that person's image details.
 * Up to two more records can follow: one from today's device self-check rows, and one from either
 * today's T-interface uploads or members of type WYGL. The T-interface record is used when the
 * otherPicCount setting is present and such uploads exist. Every query uses the connection that
 * GetSQLite3MallForDB returns for DbName.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 并按员工类型及日期查询上传图片并查询对应上传图片详情
        /// </summary>
        /// <param name="eTypeid">员工类型 b</param>
        /// <param name="dateType">日期类型 0 表示当日 1 表示一个月</param>
        /// <param name="pagetype">员工类型 Brand、Customer、Shop</param>
        /// <param name="DbName">数据库</param>
        public List<Model.Belrator_UpimageModel> GetDataByEmpDetail(string eTypeid, string dateType, string pagetype, string DbName)
        {
            // The date filter is kept as SQL text because it is spliced into the prepared query
            // here and appended again to the WYGL query near the end.
            string whereDate = "";
            // Only the exact string "0" selects today; any other value, including null or an empty
            // string, falls through to the month filter.
            if (dateType == "0")
            {
                // SQLite's CURRENT_DATE is the UTC date, so this filter uses date('now','localtime')
                // like the self-check and T-interface queries below.
                whereDate = "and o.start_date = date('now','localtime') ";
            }
            else
            {
                // Both sides are reduced to the first day of their month, so an end_date on the
                // 17th matches whenever today's local date falls in that same month and year.
                whereDate = " and date(o.end_date,'start of month') = date('now','localtime','start of month')";
            }
            // The prepared query takes two format arguments: index 0 receives the date filter and
            // index 1 the staff type id.
            string _sql = WEBEditionNameSQLStrings.GetDataBy_EMPTYPE;
            // Doubling single quotes stops an apostrophe in eTypeid from ending a quoted SQL
            // literal, and a null id becomes an empty string instead of failing on Replace.
            _sql = string.Format(_sql, whereDate, (eTypeid ?? "").Replace("'", "''"));//查询上传图片单据表底层数据
            // Tables[0] is read at once, so the query result is expected to carry at least one
            // table.
            DataTable dt = SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), _sql).Tables[0];
            StringBuilder sb = new StringBuilder();
            StringBuilder sqlforCount = new StringBuilder();
            //T接口统计条数
            string otherCount = ConfigHelper.GetConfigString("otherPicCount");
            // count holds two different totals in turn: first the joined entry rows, and later
            // today's self-check rows.
            int count;
            // Field stays false unless the otherPicCount setting is non-empty and at least one
            // detail row has data source 10. Together with the setting, it decides whether the
            // T-interface branch or the WYGL branch runs.
            bool Field = false;
            if (!string.IsNullOrEmpty(otherCount))
            {
                sqlforCount = new StringBuilder();
                sqlforCount.AppendFormat(" select count(*) from Belrator_UpImage_BillDetail where fd_datasourceid=10 ");
                // The total is parsed from the first cell of the first row, and any positive value
                // sets Field, so one matching detail row is enough.
                Field = int.Parse(SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sqlforCount.ToString()).Tables[0].Rows[0][0].ToString()) > 0 ? true : false;
            }
            sqlforCount = new StringBuilder();
            // where 1=1 adds no condition, so this counts every row of the left-joined tables. An
            // entry with three detail rows counts three, and an entry with no detail still counts
            // one.
            sqlforCount.AppendFormat(@"select count(*) from Belrator_UpImage_BillEntry e
 left join Belrator_UpImage_BillDetail d on e.id=d.parent_id
 left join Belrator_UpImage_Bill p on e.parent_id=p.id where 1=1 ");
            count = int.Parse(SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sqlforCount.ToString()).Tables[0].Rows[0][0].ToString());
            sqlforCount = new StringBuilder();
            // This takes the longest image url over the same joins, which becomes the starting
            // value of maxLength.
            sqlforCount.AppendFormat(" select Max(LENGTH(d.fd_imageurl)) from Belrator_UpImage_BillEntry e left join Belrator_UpImage_BillDetail d on e.id=d.parent_id left join Belrator_UpImage_Bill p on e.parent_id=p.id where 1=1 ");
            // On an empty join, MAX returns NULL. That reaches int.TryParse as an empty string and
            // leaves maxLength at 0.
            int maxLength;
            int.TryParse(SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sqlforCount.ToString()).Tables[0].Rows[0][0].ToString(), out maxLength);
            int emporShop = 0;
            bool CheckUp = false;
            // Records are appended in a fixed order: Session rows from the first query, then the
            // self-check record, then the T-interface or WYGL record.
            List<Belrator_UpimageModel> UpModel = new List<Belrator_UpimageModel>();
            // A null or empty first result skips straight to the self-check and later queries, and
            // the list can still gain records there.
            if (dt != null && dt.Rows.Count > 0)
            {
                Belrator_UpimageModel UpimageModel = new Belrator_UpimageModel();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only rows whose id column holds the literal text Session become staff
                    // records; every other row of the prepared query is passed over.
                    if (dt.Rows[i]["id"].ToString() == "Session")
                    {
                        // A fresh model per row keeps each appended record separate; reusing the
                        // one made before the loop would put the same object in the list more than
                        // once.
                        UpimageModel = new Belrator_UpimageModel();
                        UpimageModel.name = dt.Rows[i]["Name"].ToString();
                        UpimageModel.type = dt.Rows[i]["eType"].ToString();
                        UpimageModel.typeName = dt.Rows[i]["eTypeName"].ToString();
                        UpimageModel.EmpID = dt.Rows[i]["EmpID"].ToString();
                        UpimageModel.AssetID = dt.Rows[i]["AssetID"].ToString();
                        UpimageModel.BoxCode = dt.Rows[i]["BoxCode"].ToString();
                        UpimageModel.brandName = dt.Rows[i]["CWName"].ToString();
                        UpimageModel.shopType = dt.Rows[i]["ShopTypeName"].ToString();
                        UpimageModel.mallName = dt.Rows[i]["Businessunitname"].ToString();
                        UpimageModel.isPass = dt.Rows[i]["IsPass"].ToString();
                        UpimageModel.state = dt.Rows[i]["state"].ToString();
                        List<Belrator_UpimageDetaModel> detaModel = new List<Belrator_UpimageDetaModel>();
                        Belrator_UpimageDetaModel detaModelitem = new Belrator_UpimageDetaModel();
                        // The sum column holds how many numbered image column groups this wide row
                        // carries.
                        if (dt.Rows[i]["sum"] != null && dt.Rows[i]["sum"].ToString() != null)
                        {
                            // The bound is parsed again on each pass. With sum 2, pass 0 reads
                            // 0e_id, 0d_id, 0imageurl and so on, then pass 1 reads 1e_id, 1d_id,
                            // 1imageurl; a sum of 0 leaves the detail list empty.
                            for (var s = 0; s < int.Parse(dt.Rows[i]["sum"].ToString()); s++)
                            {
                                detaModelitem = new Belrator_UpimageDetaModel();
                                // url is left empty, and the stored image path goes into sid
                                // instead.
                                detaModelitem.url = "";
                                detaModelitem.entry_id = dt.Rows[i][s.ToString() + "e_id"].ToString();
                                detaModelitem.data_id = dt.Rows[i][s.ToString() + "d_id"].ToString();
                                detaModelitem.sid = dt.Rows[i][s.ToString() + "imageurl"].ToString();
                                detaModelitem.moduleName = dt.Rows[i][s.ToString() + "moduleName"].ToString();
                                detaModelitem.fddate = dt.Rows[i][s.ToString() + "fddate"].ToString();
                                detaModelitem.foleder = dt.Rows[i][s.ToString() + "fd_image_type"].ToString();
                                detaModelitem.site = dt.Rows[i][s.ToString() + "fd_postion_bussiness_type"].ToString();
                                detaModelitem.ps = dt.Rows[i][s.ToString() + "fd_postion_value"].ToString();
                                // The caller's staff type id and page type are copied onto each
                                // detail, so every detail carries them itself.
                                detaModelitem.eTypeid = eTypeid;
                                detaModelitem.pagetype = pagetype;
                                detaModel.Add(detaModelitem);
                            }
                        }
                        UpimageModel.imgDeta = detaModel;
                        UpModel.Add(UpimageModel);
                    }
                }
            }
            // count now holds today's self-check rows: device communication rows dated today in
            // local time whose bill id contains CIB.
            count = Convert.ToInt32(SQLite2.ExecuteScalar(_ObbebexByDBName.GetSQLite3MallForDB(DbName), CommandType.Text, "select count(*) from LDDeviceCommunication where typeC_Bill_ID like '%CIB%' AND Date=date('now', 'localtime');"));//每日自检图片查询
            if (count > 0)
            {
                sb = new StringBuilder();
                // The self-check query joins today's CIB rows to the employee view by employee id.
                // Name falls back to the box code when Field1 is empty or null.
                sb.Append(" select cib.LDDeviceCommunication_ID as id,");
                sb.Append(" (case when b.Field1='' or b.Field1 is null then cast(b.BoxCode as VarChar(20)) else cast(b.Field1 as VarChar(20)) end) as Name,");
                sb.Append(" b.eTypeName as eTypeName,b.Businessunitname Businessunitname,");
                sb.Append(" b.CWName,cib.typeC_Bill_ID,IsPass,cast(b.betypeID as VarChar(20)) as eType,b.EmpID,b.BoxCode,b.ShopTypeName,AssetID,Date as fddate,ReceiptNumber,ModuleName as moduleName,state,sendCount");
                sb.Append(" from LDDeviceCommunication cib");
                sb.Append(" inner join v_E_employeeInfo b on b.EmpID=cib.employID");
                sb.Append(" where cib.Date=date('now', 'localtime') and cib.typeC_Bill_ID like '%CIB%'");
                sqlforCount = new StringBuilder();
                sqlforCount.Append(" select Max(LENGTH(passimgPath)) from LDDeviceCommunication where typeC_Bill_ID like '%CIB%' AND Date=date('now', 'localtime')");//查询自检长度
                // The self-check url length takes over maxLength only when it is longer. Lengths
                // 80 and 120 leave maxLength at 120. When no self-check row has a passimgPath,
                // MAX returns NULL and maxLen2 stays 0.
                int maxLen2;
                int.TryParse(SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sqlforCount.ToString()).Tables[0].Rows[0][0].ToString(), out maxLen2);
                if (maxLen2 > maxLength)
                {
                    maxLength = maxLen2;
                }
                // All matching rows are fetched, but only the first becomes a record, so several
                // self-check rows today still yield one entry.
                DataSet ds = SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sb.ToString());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // taskCount is set only on this self-check record; the other records leave it
                    // at its default.
                    Belrator_UpimageModel upModelitem = new Belrator_UpimageModel()
                    {
                        name = ds.Tables[0].Rows[0]["Name"].ToString(),
                        type = ds.Tables[0].Rows[0]["eType"].ToString(),
                        typeName = ds.Tables[0].Rows[0]["eTypeName"].ToString(),
                        EmpID = ds.Tables[0].Rows[0]["EmpID"].ToString(),
                        AssetID = ds.Tables[0].Rows[0]["AssetID"].ToString(),
                        BoxCode = ds.Tables[0].Rows[0]["BoxCode"].ToString(),
                        brandName = ds.Tables[0].Rows[0]["CWName"].ToString(),
                        shopType = ds.Tables[0].Rows[0]["ShopTypeName"].ToString(),
                        mallName = ds.Tables[0].Rows[0]["Businessunitname"].ToString(),
                        isPass = ds.Tables[0].Rows[0]["IsPass"].ToString(),
                        state = ds.Tables[0].Rows[0]["state"].ToString(),
                        taskCount = "1"
                    };
                    List<Belrator_UpimageDetaModel> detaModel = new List<Belrator_UpimageDetaModel>();
                    // The single detail is a placeholder with an empty url and empty ids that only
                    // carries the staff type id.
                    Belrator_UpimageDetaModel mode = new Belrator_UpimageDetaModel()
                    {
                        url = "",
                        entry_id = "",
                        data_id = "",
                        eTypeid = eTypeid
                    };
                    detaModel.Add(mode);
                    upModelitem.imgDeta = detaModel;
                    UpModel.Add(upModelitem);
                }
            }
            // Field can only be true when otherPicCount is set. Without the setting, or without
            // any data-source-10 detail, the WYGL query in the else branch runs instead.
            if (!string.IsNullOrEmpty(otherCount) && Field)
            {
                //T接口
                sb = new StringBuilder();
                // Grouping by d.id gives one row per data-source-10 detail whose bill was created
                // today in local time.
                sb.Append(" select d.id as data_id,CAST(m.FieldReserve1 as varchar(50)) as name,CAST(a.AssetPhysicalCode as varchar(50)) BoxCode,m.typeID as type,c.typeName as typeName,p.fd_datasourceparameter dsp,d.fd_image_type,d.fd_postion_bussiness_type,d.fd_postion_value,d.fd_image_desc,d.fd_imageurl as imageurl,CAST(em.FieldValue as varchar(50)) as Businessunitname,CAST(brand.Name as varchar(50)) as CWName,CAST(shop.Name as varchar(50)) as ShopTypeName,CAST(m.ID as varchar(50)) EmpID,CAST(a.ID as varchar(50)) AssetID,CAST(a.InUseStatusID as varchar(50)) as state,CAST(p.createdate as date) as fddate");
                sb.Append(" from Belrator_UpImage_BillEntry e");
                sb.Append(" inner join Belrator_UpImage_BillDetail d on e.id=d.parent_id");
                sb.Append(" inner join Belrator_UpImage_Bill p on e.parent_id=p.id");
                sb.Append(" left join View_ES_MemberForAsset m on m.ID=e.parent_id");
                sb.Append(" left join ES_AssetInfo a on a.Item2=m.ID");
                sb.Append(" left join Sys_Enumerate_Item c on c.typeID=m.typeID");
                sb.Append(" left join ES_MemberExtends_Item em on em.EmpID=m.id and em.FieldCode='f_307019'");
                sb.Append(" left join CM_Organization brand on brand.ID=m.Item3 ");
                sb.Append(" left join CM_Organization shop on shop.ID=m.Item4");
                sb.Append(" where d.fd_datasourceid=10 and date(p.createdate)=date('now', 'localtime') group by d.id");
                DataSet ds = SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sb.ToString());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row becomes a record. The query aliases the column as
                    // lowercase name, and reading it as Name still works because DataRow column
                    // lookup falls back to a case-insensitive match.
                    Belrator_UpimageModel upModelitem = new Belrator_UpimageModel()
                    {
                        name = ds.Tables[0].Rows[0]["Name"].ToString(),
                        type = ds.Tables[0].Rows[0]["type"].ToString(),
                        typeName = ds.Tables[0].Rows[0]["typeName"].ToString(),
                        EmpID = ds.Tables[0].Rows[0]["EmpID"].ToString(),
                        AssetID = ds.Tables[0].Rows[0]["AssetID"].ToString(),
                        BoxCode = ds.Tables[0].Rows[0]["BoxCode"].ToString(),
                        brandName = ds.Tables[0].Rows[0]["CWName"].ToString(),
                        shopType = ds.Tables[0].Rows[0]["ShopTypeName"].ToString(),
                        mallName = ds.Tables[0].Rows[0]["Businessunitname"].ToString(),
                        isPass = "",
                        state = ds.Tables[0].Rows[0]["state"].ToString()
                    };
                    List<Belrator_UpimageDetaModel> detaModel = new List<Belrator_UpimageDetaModel>();
                    // This placeholder is replaced at the lookup below and is never added itself,
                    // so when the lookup finds nothing the record goes out with an empty detail
                    // list.
                    Belrator_UpimageDetaModel mode = new Belrator_UpimageDetaModel()
                    {
                        url = "",
                        entry_id = "",
                        data_id = ""
                    };
                    sb = new StringBuilder();
                    sb.Append(" select d.Id,d.fd_image_type,d.fd_postion_bussiness_type,d.fd_postion_value,d.fd_image_desc,d.fd_imageurl,p.fd_datasourceparameter dsp ");
                    sb.Append(" from Belrator_UpImage_BillEntry e");
                    sb.Append(" inner join Belrator_UpImage_BillDetail d on d.parent_id=e.id");
                    sb.Append(" inner join Belrator_UpImage_Bill p on e.parent_id = p.id");
                    // The lookup matches the first row's image url exactly, with its single quotes
                    // doubled, among bills whose datasourceCode is T.
                    sb.AppendFormat(" where d.fd_imageurl='{0}' and p.datasourceCode='T'", ds.Tables[0].Rows[0]["imageurl"].ToString().Replace("'", "''"));

                    DataSet dsDetail = SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sb.ToString());
                    if (dsDetail.Tables[0].Rows.Count > 0)
                    {
                        mode = new Belrator_UpimageDetaModel();
                        // The detail takes its ids from the lookup row, and its url, date and
                        // position fields from the same first row that built the staff record.
                        mode.entry_id = dsDetail.Tables[0].Rows[0]["Id"].ToString();
                        // entry_id and data_id both take the detail id from the lookup, because
                        // this query selects no separate entry id.
                        mode.data_id = dsDetail.Tables[0].Rows[0]["Id"].ToString();
                        mode.sid = ds.Tables[0].Rows[0]["imageurl"].ToString();
                        mode.fddate = ds.Tables[0].Rows[0]["fddate"].ToString();
                        mode.foleder = ds.Tables[0].Rows[0]["fd_image_type"].ToString();
                        mode.site = ds.Tables[0].Rows[0]["fd_postion_bussiness_type"].ToString();
                        mode.ps = ds.Tables[0].Rows[0]["fd_postion_value"].ToString();
                        mode.eTypeid = eTypeid;
                        detaModel.Add(mode);
                    }
                    upModelitem.imgDeta = detaModel;
                    UpModel.Add(upModelitem);
                }
            }
            else
            {
                sb = new StringBuilder();
                //查询左导航树人员
                sb.Append(" select distinct e.id,CAST(d.id as varchar(50)) as data_id,CAST(m.FieldReserve1 as varchar(50)) as name,");
                sb.Append(" CAST(a.AssetPhysicalCode as varchar(50)) BoxCode,");
                sb.Append(" CAST(a.InUseStatusID as varchar(50)) as state,");
                sb.Append(" CAST(brand.Name as varchar(50)) as CWName,");
                sb.Append(" CAST(shop.Name as varchar(50)) as ShopTypeName,");
                sb.Append(" CAST(m.ID as varchar(50)) EmpID,");
                sb.Append(" CAST(a.ID as varchar(50)) AssetID,");
                sb.Append(" CAST(em.FieldValue as varchar(50)) as Businessunitname,");
                sb.Append(" '' as IsPass,m.typeID as type,c.typeName as typeName,");
                sb.Append(" d.fd_image_type,d.fd_postion_bussiness_type,d.fd_postion_value,CAST(p.createdate as date) as fddate");
                sb.Append(" from Belrator_UpImage_BillEntry e");
                sb.Append(" inner join Belrator_UpImage_BillDetail d on d.parent_id=e.id");
                sb.Append(" inner join Belrator_UpImage_Bill p on e.parent_id=p.id ");
                sb.Append(" left join View_ES_MemberForAsset m on m.ID=e.parent_id");
                sb.Append(" left join ES_AssetInfo a on a.Item2=m.ID");
                sb.Append(" left join Sys_Enumerate_Item c on c.typeID=m.typeID");
                sb.Append(" left join ES_MemberExtends_Item em on em.EmpID=m.id and em.FieldCode='f_307019'");
                sb.Append(" left join CM_Organization brand on brand.ID=m.Item3 ");
                sb.Append(" left join CM_Organization shop on shop.ID=m.Item4");
                // The date filter text chosen at the start is appended after the last join,
                // followed by the member type WYGL condition.
                sb.Append(whereDate);
                sb.Append("and m.typeID='WYGL'");
                DataSet ds = SQLite2.Query(_ObbebexByDBName.GetSQLite3MallForDB(DbName), sb.ToString());
                // As in the other branches, only the first row becomes a record. Its one detail
                // holds the entry and detail ids and no url or position fields.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Belrator_UpimageModel upModelitem = new Belrator_UpimageModel();
                    List<Belrator_UpimageDetaModel> detaModel = new List<Belrator_UpimageDetaModel>();
                    upModelitem.name = ds.Tables[0].Rows[0]["Name"].ToString();
                    upModelitem.type = ds.Tables[0].Rows[0]["type"].ToString();
                    upModelitem.typeName = ds.Tables[0].Rows[0]["typeName"].ToString();
                    upModelitem.EmpID = ds.Tables[0].Rows[0]["EmpID"].ToString();
                    upModelitem.AssetID = ds.Tables[0].Rows[0]["AssetID"].ToString();
                    upModelitem.BoxCode = ds.Tables[0].Rows[0]["BoxCode"].ToString();
                    upModelitem.brandName = ds.Tables[0].Rows[0]["CWName"].ToString();
                    upModelitem.shopType = ds.Tables[0].Rows[0]["ShopTypeName"].ToString();
                    upModelitem.mallName = ds.Tables[0].Rows[0]["Businessunitname"].ToString();
                    upModelitem.state = ds.Tables[0].Rows[0]["state"].ToString();
                    Belrator_UpimageDetaModel mode = new Belrator_UpimageDetaModel();
                    mode.entry_id = ds.Tables[0].Rows[0]["id"].ToString();
                    mode.data_id = ds.Tables[0].Rows[0]["data_id"].ToString();
                    mode.eTypeid = eTypeid;
                    detaModel.Add(mode);
                    upModelitem.imgDeta = detaModel;
                    UpModel.Add(upModelitem);
                }
            }
            // The list is empty only when no Session row, no self-check row and no branch row was
            // found.
            return UpModel;
        }
    }
}
