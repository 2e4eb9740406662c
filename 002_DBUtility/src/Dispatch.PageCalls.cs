using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    public static partial class DbHelperMySQL
    {
        /// <summary>The kinds of database server.</summary>
        public enum DBType { MsSql, MySql }
    }

    public partial class DbContext
    {
        /// <summary>A context on the connection string; the page that asks goes with it.</summary>
        public DbContext(string connectionString, object owner) : this(connectionString) { }

        /// <summary>A helper, and a context, on the named database of the configured server; the user asks for it.</summary>
        public static DbHelperSQL Ora_DB(string dbName, string user) { return new DbHelperSQL(ConnectionStringProvider.GetConnection(), dbName); }
        public static DbContext Ora_DBEntity(string dbName, string user) { return Create(dbName); }

        /// <summary>The statement to run on this context.</summary>
        public DbCommandText SetCommand(string sql, object param = null) { return new DbCommandText(this, sql, param); }
    }

    /// <summary>A statement bound to its context and parameters.</summary>
    public class DbCommandText
    {
        private readonly DbContext db;
        private readonly string sql;
        private readonly object param;
        public DbCommandText(DbContext db, string sql, object param) { this.db = db; this.sql = sql; this.param = param; }

        public DataSet ExecDataSet() { return db.ExecuteDataSet(sql, param, null, null, CommandType.Text); }
        public DataTable ExecDataTable() { return db.ExecuteDataTable(sql, param, null, null, CommandType.Text); }
        public int ExecuteNonQuery() { return db.ExecuteNonQuery(sql, param, null, null, null); }
    }

    public static partial class SqlHelper
    {
        /// <summary>The statement with its {n} places filled by the arguments.</summary>
        public static string BulidSql(string sql, object[] args) { return string.Format(sql, args); }
    }

    public partial class DbHelperSQL
    {
        /// <summary>A helper on the database the connection string names (SQL Server: the only kind this helper talks to).</summary>
        public DbHelperSQL(string connectionString, DbHelperMySQL.DBType type) : this(connectionString) { }

        /// <summary>Runs the statement; the parameters come as name, value, name, value ...</summary>
        public int ExecuteSql(string sql, string[] nameValues)
        {
            return ExecuteSql(sql, Enumerable.Range(0, nameValues.Length / 2).Select(i => new SqlParameter(nameValues[2 * i], (object)nameValues[2 * i + 1] ?? System.DBNull.Value)));
        }
    }
}

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Stops the dispatch of a convoy (Dispatch_convoy of the request's account set): its status becomes
        /// the stop type; the model gets the convoy's bill, train number, type and remark for the push message.
        /// </summary>
        public virtual bool StopDispatch(Model.JsonClass.SubmitDispatchStop model, ref string detail)
        {
            using (DbContext db = new DbContext((object)this))
            {
                DataTable dt = db.ExecuteDataTable("select top 1 * from Dispatch_convoy where Id=@Id", new { Id = model.ConvoyId }, null, null, CommandType.Text);
                if (dt.Rows.Count == 0)
                {
                    detail = model.ConvoyNumStr;
                    return false;
                }
                DataRow row = dt.Rows[0];
                model.BillId = Column(row, "BillId");
                model.TrainNum = Column(row, "TrainNum");
                model.ConvoyType = Column(row, "ConvoyType");
                model.ConvoyRemark = Column(row, "Remark");
                return db.ExecuteNonQuery("update Dispatch_convoy set Status=@Status where Id=@Id", new { Status = model.StopDispatchType, Id = model.ConvoyId }, null, null, null) > 0;
            }
        }

        private readonly System.Collections.Generic.List<System.Action> pending = new System.Collections.Generic.List<System.Action>();

        /// <summary>Work to write when SaveDB runs.</summary>
        public void Queue(System.Action work) { pending.Add(work); }

        /// <summary>Writes the queued work in its order; the number of pieces written.</summary>
        public virtual int SaveDB()
        {
            int count = 0;
            foreach (System.Action work in pending.ToArray()) { work(); count++; }
            pending.Clear();
            return count;
        }

        private static string Column(DataRow row, string name) { return row.Table.Columns.Contains(name) ? row[name].ToString() : ""; }

        /// <summary>The receivers of the dispatch message.</summary>
        public DataTable GetWltPushMessageModelDataTable(Model.JsonClass.DispatchMessPublic data) { return GetSendMsgObjArray(data); }
    }

    public partial class SendMessageXG
    {
        public void SendDispatchMessage(DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
        public void sendCustomMessageBatch(DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
        public void SelSendMessageToXingEntityBP(DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
    }
}

namespace DBUtility
{
    // The dispatch pages' names of the dispatch bill calls.
    public partial class DispatchBillPubClass
    {
        public bool wlt_WriteToGraspBill(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }
        public bool AddBelratorDispatchBillBody(Belrator_DispatchBillBodyDetail model) { return SubmitDispatchBillBodyDetail(model); }
        public bool AddBelratorDispatchBillCourseAndBillPlan(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
        public bool UpdateLogisticsStatus(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }

        /// <summary>The sales-platform order (BelratorZENMEFENBillIndex of the request's account set) gets its dispatcher and date.</summary>
        public bool UpdateXiaoShouPingTaiOrder(int id, string userName)
        {
            using (DbContext db = new DbContext((object)this))
                return db.Execute("update BelratorZENMEFENBillIndex set DispatchUserID=@userName, DispatchDate=getdate() where id=@id", new { userName, id }) > 0;
        }

        public bool wlt_DispatchBillCourse(Belrator_DispatchBillCourse model) { return Belrator_SaveDispatchBillCourse(model); }
    }
}
