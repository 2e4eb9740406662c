using System.Data;
using System.Text;
using System.Web;
using Model;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;
using Singletons;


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

            SubmitBill submit = InstanceHolder143.Call();
            Belrator_LogModel wlm = LogModelFactory.Call();
            BasePhoneInterface phone = SingletonHolder0573.CreatePhoneInterface(Marker055.Invoke(gbRam));

            Model.JsonClass.GraspBillRedAccountModel sam = gbRam;
            string strserial;
            // Use the serial as given when it is present; otherwise build one from the other two
            // request fields before it is written back onto the model.
            if (!Holder055.Call(SharedHolder123.Invoke(gbRam)))
            {
                strserial = SharedHolder123.Invoke(gbRam);
            }
            else
            {
                strserial = EmptyHolder06.Call(SingletonHolder1053.Invoke(gbRam), SingletonHolder0733.Invoke(gbRam));
            }
            // sam is the same object as gbRam, so this writes the serial onto the caller's model
            // before any later read of it.
            Holder079.Invoke(sam, strserial);

            int intSale = IntConstants.GetInt(7928);
            // When the value read here is empty the default result comes from a constant;
            // otherwise it depends only on whether it parses as an int, and intSale is never read
            // after.
            bool useDefault = Holder055.Call(SingletonHolder1053.Invoke(gbRam))
                ? IntConstants.GetInt(7936) != 0
                : (IntTryParser.Call(SingletonHolder1053.Invoke(gbRam), ref intSale) ? 1 : 0) == IntConstants.GetInt(7932);
            // The default path sets code, msg and data from fixed strings and skips the phone
            // interface; the procedure call below still runs either way.
            if (useDefault)
            {
                code = StringTable.GetString(3486);
                msg = StringTable.GetString(36637);
                data = StringTable.GetString(36686);
            }
            else
            {
                BillRedAccountFiller.Invoke(phone, gbRam, ref code, ref msg, ref data);
            }

            HashObject ho;
            DBUtility.DbContext db = Choice22.Call(Marker102.Call(), SingletonHolder0733.Invoke(gbRam));
            object objParameter;
            DataTable dt;
            int? commandTimeout = default(int?);
            try
            {
                test = SingletonHolder1053.Invoke(gbRam);
                objParameter = SharedHolder54.Call(InstanceHolder086.Invoke(gbRam), test);

                // Only these two interface types pick a procedure; any other leaves strPORC_Name
                // empty, and that empty name still goes to the stored procedure call below.
                if (Marker1362.Invoke(InstanceHolder1410.Invoke(Marker055.Invoke(gbRam), IntConstants.GetInt(7940), IntConstants.GetInt(7944)), StringTable.GetString(3468)))
                {
                    string strCaseSale;
                    // The same two string tests choose the procedure variant in both branches, so
                    // a new variant has to be added to both.
                    if (!Choice09.Call(SingletonHolder1053.Invoke(gbRam), StringTable.GetString(36727)) && !Choice09.Call(SingletonHolder1053.Invoke(gbRam), StringTable.GetString(24428)))
                    {
                        strCaseSale = StringTable.GetString(36744);
                    }
                    else
                    {
                        strCaseSale = StringTable.GetString(36763);
                    }
                    procName = strCaseSale;
                    strPORC_Name = EmptyHolder52.Call(StringTable.GetString(36784), procName);
                }
                else if (Marker1362.Invoke(Marker055.Invoke(gbRam), StringTable.GetString(31807)))
                {
                    string strCaseSale;
                    if (!Choice09.Call(SingletonHolder1053.Invoke(gbRam), StringTable.GetString(36727)) && !Choice09.Call(SingletonHolder1053.Invoke(gbRam), StringTable.GetString(24428)))
                    {
                        strCaseSale = StringTable.GetString(37032);
                    }
                    else
                    {
                        strCaseSale = StringTable.GetString(37045);
                    }
                    procName = strCaseSale;
                    strPORC_Name = EmptyHolder52.Call(StringTable.GetString(37068), procName);
                }

                // commandTimeout is reset here right before use, so the value set at declaration
                // never reaches the call.
                NullableInitializer.Reset(ref commandTimeout);
                dt = StoredProcedureRunner.Call(db, strPORC_Name, objParameter, null, commandTimeout, (CommandType)IntConstants.GetInt(7948));
                // remark is read from one cell of the first result only when the row count is
                // above the threshold; otherwise it stays empty for the log.
                if (RowCountGetter.Invoke(InstanceHolder049.Invoke(dt)) > IntConstants.GetInt(7952))
                {
                    remark = Holder013.Invoke(SingletonHolder0182.Invoke(SingletonHolder1092.Invoke(InstanceHolder049.Invoke(dt), IntConstants.GetInt(7956)), IntConstants.GetInt(7960)));
                }
            }
            finally
            {
                // The context is released even when the procedure throws, and in that case no log
                // entry is written.
                if (db != null) Choice76.Invoke(db);
            }

            SingletonHolder0563.Invoke(wlm, StringTable.GetString(3422));
            Choice62.Invoke(wlm, StringTable.GetString(37326));
            InstanceHolder12.Invoke(wlm, SingletonHolder0733.Invoke(gbRam));
            BatchStockSetterA.Invoke(wlm, Marker055.Invoke(gbRam));
            Holder118.Invoke(wlm, Holder014.Invoke(gbRam));
            SingletonHolder0092.Invoke(wlm, remark);
            InstanceHolder1403.Invoke(wlm, SingletonHolder0283.Call(InstanceHolder086.Invoke(gbRam), StringTable.GetString(4510), SingletonHolder1053.Invoke(gbRam)));
            // The log keeps a fixed text when code equals one constant and the returned data
            // otherwise.
            InstanceHolder021.Invoke(wlm, Choice09.Call(code, StringTable.GetString(3422)) ? StringTable.GetString(37341) : data);

            // The submit result is not checked, so a failed log write does not change the
            // response.
            bool flag = InstanceHolder77.Invoke(submit, wlm);
            ho = DefaultHolder142.Call();
            // The response always holds these three keys, even when they are empty.
            Marker02.Invoke(ho, StringTable.GetString(3407), code);
            Marker02.Invoke(ho, StringTable.GetString(3425), msg);
            Marker02.Invoke(ho, StringTable.GetString(3440), data);
            return ho;
        }
    }
}
