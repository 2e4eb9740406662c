/*
 * Reverses a sales bill and records the operation. It first gets a result code, message and data,
 * either from fixed table strings or from an interface object chosen by the edition name. It then
 * runs a database command, picked by edition and bill type, only to read a remark value for the
 * log. The three result values and the remark go into a log entry sent through SubmitBill, and the
 * same three values are returned in a HashObject.
 */
using System.Data;
using System.Text;
using System.Web;
using Model;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using Singletons;
using DBUtility;


namespace BLL.Interface
{
    public class GraspBillRedAccount : BaseInterfaceBLL
    {
        public GraspBillRedAccount() { }

        /// <summary>
        /// 销售单红冲
        /// </summary>
        /// <param name="gbRam"></param>
        /// <returns></returns>
        public HashObject BillRedAccountMath(GraspBillRedAccountModel gbRam)
        {
            string code = string.Empty;
            string msg = string.Empty;
            string data = string.Empty;
            string strPORC_Name = string.Empty;
            string remark = string.Empty;
            string procName = string.Empty;
            string test = string.Empty;

            SubmitBill submit = new BLL.Interface.SubmitBill();
            Belrator_LogModel wlm = new Belrator_LogModel();
            // The interface is chosen by EditionName, but it is only called when the default
            // branch below is not taken.
            BasePhoneInterface phone = BasePhoneInterface.GetPhoneInterface(gbRam.EditionName);

            Model.JsonClass.GraspBillRedAccountModel sam = gbRam;
            string strserial;
            // A supplied BillTypeID is kept; otherwise BillType and DbName are joined, e.g.
            // BillType "11" and DbName "db" give "11db".
            if (!string.IsNullOrEmpty(gbRam.BillTypeID))
            {
                strserial = gbRam.BillTypeID;
            }
            else
            {
                strserial = string.Concat(gbRam.BillType, gbRam.DbName);
            }
            sam.BillTypeID = strserial;

            int intSale = IntConstants.GetInt(7928);
            // With an empty BillType the choice rests on a constant alone. Otherwise TryParse maps
            // success to 1 and failure to 0 and compares that with a constant, so "abc" gives 0.
            // TryParse also overwrites intSale.
            bool useDefault = string.IsNullOrEmpty(gbRam.BillType)
                ? IntConstants.GetInt(7936) != 0
                : (int.TryParse(gbRam.BillType, out intSale) ? 1 : 0) == IntConstants.GetInt(7932);
            if (useDefault)
            {
                code = StringTable.GetString(3486);
                msg = StringTable.GetString(36637);
                data = StringTable.GetString(36686);
            }
            else
            {
                // The interface fills code, msg and data through its ref parameters.
                phone.GraspBillRedAccount(gbRam, ref code, ref msg, ref data);
            }

            HashObject ho;
            DBUtility.DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), gbRam.DbName);
            object objParameter;
            DataTable dt;
            int? commandTimeout = default(int?);
            try
            {
                test = gbRam.BillType;
                // The anonymous object supplies the BillID and BillType parameters to the command.
                objParameter = new { gbRam.BillID, BillType = test };

                // The edition selects the command name. Within each edition, two specific bill
                // types switch to the alternate name.
                if (gbRam.EditionName.Substring(IntConstants.GetInt(7940), IntConstants.GetInt(7944)) == StringTable.GetString(3468))
                {
                    string strCaseSale;
                    if (!(gbRam.BillType == StringTable.GetString(36727)) && !(gbRam.BillType == StringTable.GetString(24428)))
                    {
                        strCaseSale = StringTable.GetString(36744);
                    }
                    else
                    {
                        strCaseSale = StringTable.GetString(36763);
                    }
                    procName = strCaseSale;
                    strPORC_Name = string.Concat(StringTable.GetString(36784), procName);
                }
                else if (gbRam.EditionName == StringTable.GetString(31807))
                {
                    string strCaseSale;
                    if (!(gbRam.BillType == StringTable.GetString(36727)) && !(gbRam.BillType == StringTable.GetString(24428)))
                    {
                        strCaseSale = StringTable.GetString(37032);
                    }
                    else
                    {
                        strCaseSale = StringTable.GetString(37045);
                    }
                    procName = strCaseSale;
                    strPORC_Name = string.Concat(StringTable.GetString(37068), procName);
                }

                commandTimeout = null;
                dt = db.ExecuteDataTable(strPORC_Name, objParameter, null, commandTimeout, (CommandType)IntConstants.GetInt(7948));
                // Only the first cell of the first row is kept. With no rows, remark stays empty
                // and is logged that way.
                if (dt.Rows.Count > IntConstants.GetInt(7952))
                {
                    remark = dt.Rows[IntConstants.GetInt(7956)][IntConstants.GetInt(7960)].ToString();
                }
            }
            finally
            {
                // The context is disposed even if the query throws. Such an exception also skips
                // the logging and the return below.
                if (db != null) db.Dispose();
            }

            wlm.LogType = StringTable.GetString(3422);
            wlm.ModuleType = StringTable.GetString(37326);
            wlm.DbName = gbRam.DbName;
            wlm.EditionName = gbRam.EditionName;
            wlm.Comment = gbRam.RedReason;
            wlm.DataCode = remark;
            wlm.Content = string.Concat(gbRam.BillID, StringTable.GetString(4510), gbRam.BillType);
            // DataID gets a fixed string when code matches the log-type string, and otherwise gets
            // the data from the interface.
            wlm.DataID = (code == StringTable.GetString(3422)) ? StringTable.GetString(37341) : data;

            bool flag = submit.GetOpertion(wlm);
            ho = new RALMEVEL.HashObject.HashObject();
            // The returned values are the ones from the interface or the default branch, whatever
            // the logging call returned.
            ho.Add(StringTable.GetString(3407), code);
            ho.Add(StringTable.GetString(3425), msg);
            ho.Add(StringTable.GetString(3440), data);
            return ho;
        }
    }
}
