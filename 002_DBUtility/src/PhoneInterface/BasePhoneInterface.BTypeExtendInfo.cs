/*
 * Reads and writes bill records for the phone interface, with SQL assembled as text and run
 * through DatabaseExt against the database named by GraspBaseData.GetDbName. GetData builds one
 * SELECT over bills joined to shop and staff tables, with aggregate columns supplied by
 * GraspBaseData helpers, and returns the rows as a DataTable. EditBTypeExtendInfo performs an
 * upsert: it first checks for a custom row with CPID 45 for the bill, then issues an UPDATE or
 * INSERT. It reports true when at least one row was affected.
 */
using static Model.JsonClass;
using System;
using System.Linq;
using System.Data;
using Model;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        public DataTable GetData(LookBtypeImageRootObject Model)
        {
            GraspBaseData data = new GraspBaseData();

            // Turns the comma list into a quoted SQL list, e.g. A,B becomes 'A','B' and O'x
            // becomes 'O''x'. The caller's model is changed in place, so a second call would quote
            // the already quoted text again.
            Model.YN = "'" + Model.YN.Replace("'", "''").Replace(",", "','") + "'";

            // The eleven pieces are concatenated in index order, so each alias fragment must
            // follow the expression it names.
            string[] strSQL = new string[11];
            strSQL[0] = " select c.CSID as ShopID,c.CSName as ShopName,BB.BillDate as JCDate,BB.RecID,BB.BillCode,BB.LevelID,BB.YN as BillYN,"
                + " (g.StaffName)+'|'+(h.StaffName)+'|'+(i.StaffName) as CheckName,";
            strSQL[1] = data.HeJi1(Model.Rangsort, GraspBaseDataEnum.Total);
            strSQL[2] = " as Total,";
            strSQL[3] = data.HeJi2(Model.Rangsort, GraspBaseDataEnum.SZGJF);
            strSQL[4] = " as SZGJF,";
            strSQL[5] = data.HeJi1(Model.Rangsort, GraspBaseDataEnum.KJYSJF);
            strSQL[6] = " as KJYSJF,";
            // The quoted YN text is placed directly in the select list as this column's
            // expression.
            strSQL[7] = Model.YN;
            strSQL[8] = " as IsBreakByMarketManager,";
            strSQL[9] = data.HeJi1(Model.Rangsort, GraspBaseDataEnum.KJHJKJF);
            // A shop matches a bill by the first 10 characters of POSID. Its class must not end in
            // 0000 and must have 00 at characters 5–6, and its ID must not contain CP or ZR. There
            // is no WHERE clause, so every bill with a matching shop is returned.
            strSQL[10] = " as KJHJKJF from Zy_BillBase BB"
                + " inner join DBO.Zy_PcardBaseData c on SUBSTRING(BB.POSID,1,10)=c.CSID"
                + " and right(c.CSClassID,4)!='0000'"
                + " and SUBSTRING(c.CSClassID,5,2)='00' and c.CSID not like '%CP%' and c.CSID not like '%ZR%'"
                + " left join DBO.Custom_OutSideCheckSZGJF_BTYPE MS2 on MS2.CheckTypeID=11370"
                + " left join DBO.Custom_OutSideCheckSZGJF_BTYPE MS on MS.CheckTypeID=11370 and MS.DetailID=2790"
                + " left join DBO.Custom_OutSideCheckSZGJF_BTYPE MS1 on MS1.CheckTypeID=11370 and MS1.DetailID=257"
                + " left join DBO.Custom_OutSideCheckSZGJF_BTYPE MS3 on MS3.CheckTypeID=11370 and MS3.DetailID=3567"
                + " left join DBO.Zy_StaffBaseData g on BB.UserID = g.RecID"
                + " left join DBO.Zy_StaffBaseData h on BB.UserID2 = h.RecID"
                + " left join DBO.Zy_StaffBaseData i on BB.UserID3 = i.RecID";
            string SQL = String.Concat(strSQL);

            DataTable DT = DBUtility.DatabaseExt.ExecDataTable(GraspBaseData.GetDbName(Model.CompanyCode), SQL);

            return DT;
        }

        public bool EditBTypeExtendInfo(string DbName, int BTypeRecID, string ClassID, string AreaID, string VisitDay, string Comment, 
            string LevelID, string BillDate, string VisitDate, string XiWaMaxTime)
        {
            // This text is the existence check; the variable is then reused for the write
            // statement.
            string AuditComment = "select * from dbo.Zy_BillBaseCustom Where Zy_BillBase_RecID=" + BTypeRecID.ToString() + " and CPID=45";

            DataTable DT = DBUtility.DatabaseExt.ExecDataTable(GraspBaseData.GetDbName(DbName), AuditComment);
            int count;
            if(DT.Rows.Count > 0)
            {

                // The update path rewrites every field except AI6 and AI7, so BillDate and
                // VisitDate are only stored when the row is first inserted.
                string[] strUpdate = new string[17];
                strUpdate[0] = " Update dbo.Zy_BillBaseCustom set RelateID='";
                strUpdate[1] = EscapeSqlText(ClassID);
                strUpdate[2] = "',AI2='";
                strUpdate[3] = EscapeSqlText(AreaID);
                strUpdate[4] = "',AI1='";
                strUpdate[5] = EscapeSqlText(VisitDay);
                strUpdate[6] = "',ProcContent='";
                strUpdate[7] = EscapeSqlText(Comment);
                strUpdate[8] = "',AI5='";
                strUpdate[9] = EscapeSqlText(LevelID);
                strUpdate[10] = "',AI4='";
                strUpdate[11] = EscapeSqlText(XiWaMaxTime);
                strUpdate[12] = "',AI10='";
                // AI10 is stamped with the server's local time in yyyy-MM-dd HH:mm:ss form on both
                // paths.
                strUpdate[13] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                strUpdate[14] = "' Where Zy_BillBase_RecID=";
                strUpdate[15] = BTypeRecID.ToString();
                strUpdate[16] = " and CPID=45";
                AuditComment = String.Concat(strUpdate);
            }
            else
            {

                string[] strInsert = new string[21];
                // The column list and the value order below must stay aligned: AI6 receives
                // BillDate, AI7 receives VisitDate and AI4 receives XiWaMaxTime.
                strInsert[0] = " INSERT INTO dbo.Zy_BillBaseCustom(CPID,Zy_BillBase_RecID,RelateID,AI2,AI1,ProcContent,AI5,AI6,AI7,AI4,AI10) VALUES(45,'";
                strInsert[1] = BTypeRecID.ToString();
                strInsert[2] = "','";
                strInsert[3] = EscapeSqlText(ClassID);
                strInsert[4] = "','";
                strInsert[5] = EscapeSqlText(AreaID);
                strInsert[6] = "','";
                strInsert[7] = EscapeSqlText(VisitDay);
                strInsert[8] = "','";
                strInsert[9] = EscapeSqlText(Comment);
                strInsert[10] = "','";
                strInsert[11] = EscapeSqlText(LevelID);
                strInsert[12] = "','";
                strInsert[13] = EscapeSqlText(BillDate);
                strInsert[14] = "','";
                strInsert[15] = EscapeSqlText(VisitDate);
                strInsert[16] = "','";
                strInsert[17] = EscapeSqlText(XiWaMaxTime);
                strInsert[18] = "','";
                strInsert[19] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                strInsert[20] = "')";
                AuditComment = String.Concat(strInsert);
            }

            // The affected-row count from whichever statement was built decides the result; zero
            // rows gives false.
            count = DBUtility.DatabaseExt.ExecuteNonQuery(GraspBaseData.GetDbName(DbName), AuditComment);
            if(count>0)
            {
                return true;
            }

            return false;
        }
    }
}
