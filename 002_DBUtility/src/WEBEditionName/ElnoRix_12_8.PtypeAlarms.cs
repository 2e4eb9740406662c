/*
 * Maintains product alarm settings in PtypeAlarmSet, keyed by a product Guid and a BillNumberID,
 * and inserts rows into Ptype and Etype in the database named by DBName. Each method builds SQL
 * text and runs it through DBSql, on the connection string from DBBaseData.GetConnstr() switched
 * to DBName. UpdatePtypeAlarmSetValue and DelCusPtypeAlarmSet first turn the incoming ptypeid into
 * an integer Guid through DBHHII. InsertPtype looks up two extra fields for each incoming row,
 * then runs every insert as one batch. The methods share no state, so each call stands alone.
 */
using System;
using System.Linq;
using System.Data;

using DBUtility;
using Newtonsoft.Json;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// WEB版 HHII实现
    /// </summary>
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// 更新报警控制设置
        /// </summary>
        public override int UpdatePtypeAlarmSetValue(string ptypeid, string fieldValue, string fieldValue2, string type, string billnumberid, string DBName, string EditionName)
        {
            GraspBaseData db = DBBaseData.NewDB();
            // The integer looked up here from ptypeid becomes @guid, so the alarm row is found by
            // Guid rather than by the caller's ptypeid.
            int guid = DBHHII.GetIDFromRemarkFieldToBaseData(db, DBName, EditionName, GraspBaseDataEnum.PtypeDB, ptypeid);
            string strsql = "";
            // type chooses the one column to change. Any other value leaves strsql empty, and that
            // empty text is still passed to ExecuteNonQuery.
            if (type == "MaxQty")
            {
                // The statement updates first and inserts only when @@rowcount is 0. For example,
                // setting MaxQty to 50 on a Guid and bill with no row inserts MinQty '0' and
                // MaxQty 50. A later call updates only MaxQty and EveryTime.
                string[] myvalue = new string[] { 
                @"update PtypeAlarmSet save set MaxQty=@fieldvalue2 
                ,EveryTime=getdate()
                from PtypeAlarmSet save 
                where Guid=@guid and BillNumberID=@billnumberid
                if @@rowcount =0
                   begin 
	                 insert into PtypeAlarmSet(BillNumberID,Guid,MinQty,MaxQty)
			          values(@billnumberid ,@guid,'0',@fieldvalue2)
	               end;",CSysparm.p("fieldvalue"),SqlText(fieldValue),
                CSysparm.p("fieldvalue2"),SqlText(fieldValue2),CSysparm.p("guid"),guid.ToString(),CSysparm.p("billnumberid"),SqlText(billnumberid),
                CSysparm.p("Identity")};
                strsql = CMy.JO(myvalue);
            }
            else if (type == "MinQty")
            {
                // This mirrors the MaxQty branch. A new row gets the given MinQty, and MaxQty
                // defaults to '0'.
                string[] myvalue = new string[] { @"update PtypeAlarmSet save set MinQty=@fieldvalue 
                ,EveryTime=getdate()
                from PtypeAlarmSet save 
                where Guid=@guid and BillNumberID=@billnumberid
                if @@rowcount =0
                   begin 
	                 insert into PtypeAlarmSet(BillNumberID,Guid,MinQty,MaxQty)
			          values(@billnumberid ,@guid,@fieldvalue,'0')
	               end;", CSysparm.p("fieldvalue"), SqlText(fieldValue), CSysparm.p("guid"), guid.ToString(), CSysparm.p("billnumberid"), SqlText(billnumberid),
                CSysparm.p("Identity")};
                strsql = CMy.JO(myvalue);
            }
            else if (type == "Caveat")
            {
                // Only Caveat is set here. When no row matches, the inserted row has both limits
                // at '0'.
                string[] myvalue = new string[] { @"update PtypeAlarmSet save set Caveat=@fieldvalue
                ,EveryTime=getdate()
                from PtypeAlarmSet save 
                where Guid=@guid and BillNumberID=@billnumberid
                if @@rowcount =0
                   begin 
	                 insert into PtypeAlarmSet(BillNumberID,Guid,MinQty,MaxQty,Caveat)
			          values(@billnumberid ,@guid,'0','0',@fieldvalue)
	               end;", CSysparm.p("fieldvalue"), SqlText(fieldValue), CSysparm.p("guid"), guid.ToString(), CSysparm.p("billnumberid"), SqlText(billnumberid),
                CSysparm.p("Identity")};
                strsql = CMy.JO(myvalue);
            }
            // The return value is ExecuteNonQuery's result for the whole update-or-insert batch.
            return DBSql.ExecuteNonQuery(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), strsql);
        }


        /// <summary>
        /// 删除报警控制设置
        /// </summary>
        public override bool DelCusPtypeAlarmSet(string ptypeid, string billnumberid, string DBName, string EditionName)
        {
            GraspBaseData db = DBBaseData.NewDB();
            // The Guid is resolved the same way as in UpdatePtypeAlarmSetValue, so the delete
            // matches the rows that method writes.
            int guid = DBHHII.GetIDFromRemarkFieldToBaseData(db, DBName, EditionName, GraspBaseDataEnum.PtypeDB, ptypeid);
            string[] myvalue = new string[] {  @"delete from Ptypealarmset 
            where Guid=@guid and BillNumberId=@billnumberid ",CSysparm.p("guid"),guid.ToString(),
            CSysparm.p("BillNumberId"),SqlText(billnumberid),
            CSysparm.p("Identity")};
            // Any result above -1 counts as success, so a delete that matches no rows (0) still
            // returns true.
            return DBSql.ExecuteNonQuery(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), CMy.JO(myvalue)) > -1 ? true : false;
        }
        /// <summary>
        /// 检查是否需要插入报警控制设置
        /// </summary>
        public override DataTable CheckCusPtypeAlarmSet(string btypeid, string DBName)
        {
            // The query text is the value from CSysparm.p("ntypeid") followed by the escaped
            // btypeid. The resulting table is returned unchanged.
            string ntypeid = CSysparm.p("ntypeid") + SqlText(btypeid);
            DataTable dt = DBSql.ExecuteDataTable(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName)
                , ntypeid);
            return dt;
        }
        /// <summary>
        /// 插入货品类别
        /// </summary>
        public int InsertPtype(DataTable dt, string DBName)
        {
            string strsql = String.Empty;
            string ptypeSubID = String.Empty;
            string ptypeClasses = String.Empty;
            string FieldDetailBoxTypeID = String.Empty;
            string FieldBildInStore = String.Empty;

            //分店中有这个货品，而总店没有这个货品的时候需要插入货品类别.
            if (dt.Rows.Count > 0)
            {
                // Each row of dt becomes one INSERT, appended to strsql.
                for (int i = 0; i < dt.Rows.Count; i = i + 1)
                {
                    ptypeSubID = CParser.FPString(dt.Rows[i]["guid"]);
                    ptypeClasses = CParser.FPString(dt.Rows[i]["Classes1"]);
                    // The two looked-up values are reset on every pass, so a row with no lookup
                    // match never carries over the previous row's values.
                    FieldBildInStore = String.Empty;
                    FieldDetailBoxTypeID = String.Empty;
                    DataTable dt2;
                    // The lookup uses the row's Classes1 and guid. Only the first returned row is
                    // read.
                    string strsql2 = CMy.JO(new String[] { CSysparm.p("Classes1"), SqlText(ptypeClasses), CSysparm.p("guid"), SqlText(ptypeSubID), CSysparm.p("Identity") });
                    dt2 = DBSql.ExecuteDataTable(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), strsql2);
                    // With no match, field9990 and field9991 are inserted as empty strings.
                    if (dt2.Rows.Count > 0)
                    {
                        FieldBildInStore = CParser.FPString(dt2.Rows[0]["field9990"]);
                        FieldDetailBoxTypeID = CParser.FPString(dt2.Rows[0]["field9991"]);
                    }
                    // The array positions are out of order against the column list. {5} supplies
                    // Classes1, and {7}, the current time, supplies EveryTime, not the row's own
                    // EveryTime.
                    object[] yy = new object[] {
								SqlText(CParser.FPString(dt.Rows[i]["CreateDate"])),
								SqlText(CParser.FPString(dt.Rows[i]["guid"])),
								SqlText(FieldBildInStore),
								SqlText(FieldDetailBoxTypeID),
								SqlText(CParser.FPString(dt.Rows[i]["FROMWEBART"])),
								SqlText(ptypeClasses),
								SqlText(CParser.FPString(dt.Rows[i]["EveryTime"])),
								DateTime.Now.ToString()
							};
                    // The statements end with ';' so they can be concatenated and sent in a single
                    // ExecuteNonQuery.
                    strsql = strsql + String.Format(@"INSERT INTO Ptype (CreateDate,guid,Classes1,field9990,field9991,FROMWEBART,EveryTime)
							VALUES('{0}','{1}','{5}','{2}','{3}','{4}','{7}');", yy);
                }
            }
            // If dt has no rows, strsql is still String.Empty when it is executed.
            return DBSql.ExecuteNonQuery(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), strsql);
        }

        /// <summary>
        /// 插入往来单位
        /// </summary>
        public int InsertEtype(String billNumberID, String etypeid, string DBName)
        {
            string strsql = "";
            // When CSysparm.ISNULL reports etypeid as empty, the etypeid column is left out. The
            // char '1' formats as 1 in FiledNumber.
            if (CSysparm.ISNULL(etypeid))//往来-单位
            {
                strsql = String.Format("INSERT INTO Etype (BillNumberID,FiledNumber,EveryTime) VALUES('{0}','{1}','{2}')",
                    SqlText(billNumberID), '1', DateTime.Now.ToString());
            }
            else//其它
            {
                object[] myvalue = new object[] { SqlText(billNumberID), SqlText(etypeid), '1', DateTime.Now.ToString() };
                strsql = String.Format("INSERT INTO Etype (BillNumberID,etypeid,FiledNumber,EveryTime) VALUES('{0}','{1}','{2}','{3}')", myvalue);
            }
            return DBSql.ExecuteNonQuery(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), strsql);
        }

        /// <summary>
        /// 插入部门
        /// </summary>
        public int InsertBtype(String billNumberID, String btypeid, string DBName)
        {
            string strsql = "";
            // The check looks for an existing FiledNumber '0' row for this bill. Both outcomes
            // build the same INSERT with FiledNumber '0'.
            if (DBSql.ExecuteDataTable(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName)
                , "SELECT * FROM Etype WHERE BillNumberID='" + SqlText(billNumberID) + "' and FiledNumber='0'").Rows.Count == 0)
            {
                strsql = String.Format("INSERT INTO Etype (BillNumberID,FiledNumber,EveryTime) VALUES('{0}','{1}','{2}')",
                    SqlText(billNumberID), '0', DateTime.Now.ToString());
            }
            else
            {
                strsql = String.Format("INSERT INTO Etype (BillNumberID,FiledNumber,EveryTime) VALUES('{0}','{1}','{2}')",
                    SqlText(billNumberID), '0', DateTime.Now.ToString());
            }
            // The row count from ExecuteNonQuery is returned directly, so the caller sees how many
            // rows the insert affected.
            return DBSql.ExecuteNonQuery(DBSql.ChangeConn(DBBaseData.GetConnstr(), DBName), strsql);
        }

    }
}
