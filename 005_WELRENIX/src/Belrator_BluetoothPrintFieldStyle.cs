/*
 * Creates six Bluetooth-printing tables in the local SQLite database: field style, paper, style,
 * bill-type difference, print team and H5 print style. Each Initial_ method builds a CREATE TABLE
 * IF NOT EXISTS statement in a StringBuilder and runs it with clsLocallyStorageDAL.ExecData
 * against the path from GetDataBasePathFile. Three of them first prepend the text from
 * clsPubCon.GetTableCreateScript, which they store in the shared DataBaseScript field.
 * Initial_Bluetooth runs all six in a fixed order, and the print-team step also seeds one default
 * row.
 */
using System;
using System.Linq;
using System.Text;
using DBAccess;
using System.Data.SQLite;

namespace WELRENIX
{
    public class Belrator_BluetoothPrintFieldStyle
    {
        /// <summary>
        /// Scratch holder for the prefix script. Each method that uses it overwrites it just before
        /// use, so no value carries between calls.
        /// </summary>
        private string DataBaseScript = "";
        public Belrator_BluetoothPrintFieldStyle()
        {
        }
        /// <summary>
        /// Builds the field-style table: a FrameX/FrameY/FrameW/FrameH rectangle per FieldName. The
        /// table-script prefix for "Belrator_BluetoothPrintFieldStyle" and "Id" is sent in the same
        /// ExecData call.
        /// </summary>
        public void Initial_BluetoothPrintFieldStyle()
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothPrintFieldStyle(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME')");
            Buff.Append(" ,Mark int DEFAULT(1),FieldName varchar(50),FrameX int ,FrameY int , FrameW int , FrameH int");
            Buff.Append(")");

            int n = Buff.ToString().Length;
            DataBaseScript = ClassLibrary.clsPubCon.GetTableCreateScript("Belrator_BluetoothPrintFieldStyle", "Id");
            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), DataBaseScript + Buff.ToString());
        }

        /// <summary>
        /// Both branches return 0, so the result is 0 for "Purchase2" and for every other name. A
        /// null editionName throws NullReferenceException from Equals.
        /// </summary>
        public int IsNeedAdd(string editionName)
        {
            int num = 0;
            if (editionName.Equals("Purchase2"))
            {
                return num = 0;

            }
            return num;
        }
        /// <summary>
        /// Works like the field-style method, but the table holds only Paperwidth and Paperheight.
        /// </summary>
        public void Initial_BluetoothPrintPaper()
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothPrintPaper(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME')");
            Buff.Append(" ,Mark int DEFAULT(1),Paperwidth int,Paperheight int)");

            int n = Buff.ToString().Length;
            DataBaseScript = ClassLibrary.clsPubCon.GetTableCreateScript("Belrator_BluetoothPrintPaper", "Id");
            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), DataBaseScript + Buff.ToString());
        }
        /// <summary>
        /// Unlike the field-style, paper and bill-type methods, this one sends the CREATE statement
        /// alone, with no GetTableCreateScript prefix.
        /// </summary>
        public void Initial_BluetoothPrintStyle()
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothPrintStyle(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME')");
            Buff.Append(" ,Mark int DEFAULT(1))");

            int n = Buff.ToString().Length;
            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), Buff.ToString());
        }

        /// <summary>
        /// Stores BillType1/BillType2 pairs, sent with the table-script prefix for this table name.
        /// </summary>
        public void Initial_BluetoothPrintBillTypeDifference()
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothPrintBillTypeDifference(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME')");
            Buff.Append(" ,Mark int DEFAULT(1),BillType1 int,BillType2 int)");

            int n = Buff.ToString().Length;
            DataBaseScript = ClassLibrary.clsPubCon.GetTableCreateScript("Belrator_BluetoothPrintBillTypeDifference", "Id");
            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), DataBaseScript + Buff.ToString());
        }

        /// <summary>
        /// The table must exist before the seed insert below runs. The insert's WHERE clause adds
        /// the '0101' row only when the table is empty, so repeated calls never duplicate it.
        /// </summary>
        public void Initial_Belrator_BluetoothPrintTeam(string SerVer)
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothPrintTeam(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME')");
            Buff.Append(" ,Mark int DEFAULT(1),PrintTeamId varchar(50),PrintTeamName varchar(20))");

            int n = Buff.ToString().Length;

            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), Buff.ToString());
            //初始最少一份
            DBAccess.SQLiteUtils.editData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), "insert into Belrator_BluetoothPrintTeam(PrintTeamId,PrintTeamName) select '0101','标准组' where (select count(*) from Belrator_BluetoothPrintTeam)=0", null);

        }
        public void Initial_BluetoothH5PrintStyle()
        {
            StringBuilder Buff = new StringBuilder();
            Buff.Append("CREATE TABLE IF NOT EXISTS");
            Buff.Append(" Belrator_BluetoothH5PrintStyle(Id varchar(50) DEFAULT('BELRATOR+HEX(RANDOMBLOB(16))+CURSQLTIME'),Mark int DEFAULT(1))");
            int n = Buff.ToString().Length;
            DBAccess.clsLocallyStorageDAL.ExecData(DBAccess.clsLocallyStorageDAL.GetDataBasePathFile(), Buff.ToString());
        }
        /// <summary>
        /// Every step uses IF NOT EXISTS, so calling this again leaves tables that already exist
        /// untouched.
        /// </summary>
        public void Initial_Bluetooth(string editionName, string SerVer)
        {

            Initial_BluetoothPrintFieldStyle();
            Initial_BluetoothPrintPaper();
            Initial_BluetoothPrintStyle();
            Initial_BluetoothPrintBillTypeDifference();
            Initial_Belrator_BluetoothPrintTeam(SerVer);
            Initial_BluetoothH5PrintStyle();

        }
    }
}
