/*
 * Checks stock against a temporary stock table before a mobile bill is submitted, and reports
 * whether submission may go ahead. ZENMEFENCheckStockSubmitBill takes the database, edition and
 * warehouse from one of three request models, chosen by CheckType. Only when a system parameter
 * turns on temporary stock does it go further: it looks up a temporary bill id, writes the rows to
 * check, runs one of two stock-submit routines picked by more parameters, reads the confirmation
 * result and clears the temporary stock. GetXNStockPub fetches a stock-area report through the
 * edition's interface object and runs an inventory check for each returned row, one at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Dapper;
using Newtonsoft.Json;
using Singletons;


namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机App接口的基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 校验临时库存后再保存提交单据
        /// </summary>
        /// <param name="CheckType"></param>
        /// <param name="Model"></param>
        /// <param name="ModelShopp"></param>
        /// <param name="ModelShoppEdit"></param>
        /// <param name="retdt"></param>
        /// <param name="ControlAllowedSubmit"></param>
        public void ZENMEFENCheckStockSubmitBill(string CheckType, Model.ZENMEFENSubmitBillReqData Model, Model.ZENMEFENSubmitPTypeJoinShoppingCart ModelShopp, Model.ZENMEFENShoppingCartPTypeEdit ModelShoppEdit, ref DataTable retdt, ref string ControlAllowedSubmit)
        {
            // These three values come from whichever model matches CheckType, and every later
            // database call and parameter lookup uses them.
            string dbname = "";
            string editionName = "";
            string KTypeID = "";
            // Model and ModelShoppEdit are replaced with empty objects when null, so the FocusOn
            // and ControlAllowedSubmit reads below still work. ModelShopp gets no default, so the
            // first branch needs it to be non-null.
            if (Model == null) Model = new global::Model.ZENMEFENSubmitBillReqData();
            if (ModelShoppEdit == null) ModelShoppEdit = new global::Model.ZENMEFENShoppingCartPTypeEdit();
            if (CheckType == StringResources.GetString(7505055))
            {
                // For the cart-join check type, the cart model supplies the values and
                // FocusOn.ControlAllowedSubmit is stamped with the current time.
                dbname = ModelShopp.DBName;
                editionName = ModelShopp.EditionName;
                KTypeID = ModelShopp.KTypeID;
                Model.FocusOn.ControlAllowedSubmit = DateTime.Now.ToString();
            }
            else if (CheckType == StringResources.GetString(7505072))
            {
                // For the cart-edit check type, the edit model supplies the values and its
                // ControlAllowedSubmit is kept. The current time is used when it is null or empty.
                dbname = ModelShoppEdit.DBName;
                editionName = ModelShoppEdit.EditionName;
                KTypeID = ModelShoppEdit.KTypeID;
                Model.FocusOn.ControlAllowedSubmit = string.IsNullOrEmpty(ModelShoppEdit.ControlAllowedSubmit) ? DateTime.Now.ToString() : ModelShoppEdit.ControlAllowedSubmit;
            }
            else
            {
                // Any other check type reads the values from the bill request itself.
                dbname = Model.DBName;
                editionName = Model.EditionName;
                KTypeID = Model.KTypeID;
                Model.FocusOn.ControlAllowedSubmit = string.IsNullOrEmpty(ModelShoppEdit.ControlAllowedSubmit) ? DateTime.Now.ToString() : ModelShoppEdit.ControlAllowedSubmit;
            }
            // The edition name picks the interface implementation used below for system parameters
            // and reports.
            BasePhoneInterface InterfaceObj = Factory.Instance(editionName);

            //临时库存
            if (InterfaceObj.GetSysParameter(dbname, StringResources.GetString(7505091)) == StringResources.GetString(205520))
            {
                // tmpBillid comes from a single-value query keyed on KTypeID. It links the rows
                // written below to the submit routines that run afterwards.
                string tmpBillid = "";
                DbContext contextH = DbContextFactory.Create(UConnectionFactory.Instance().CreateSettingConnection(), dbname);
                try
                {
                    tmpBillid = DapperExtensions.ExecuteSingle<string>(contextH, "", StringResources.GetString(7505140), new { KTypeID = KTypeID }, null, (int?)null, System.Data.CommandType.Text);
                }
                finally
                {
                    // The context is disposed in finally, so the connection is released even if
                    // the query throws.
                    if (contextH != null) contextH.Dispose();
                }

                if (CheckType == StringResources.GetString(7505055))
                {
                    string sql = string.Format(StringResources.GetString(7505292));
                    using (DbContext context = DbContextFactory.Create(UConnectionFactory.Instance().CreateSettingConnection(), ModelShopp.DBName))
                    {
                        // The quantity written is ShoppingCartPTypeQty times Qty; for example, 2
                        // and 3 give 6. Convert.ToDecimal throws if either value is non-numeric
                        // text.
                        context.Execute(sql, new { BillType = Model.FocusOn.BillType, KTypeID = ModelShopp.KTypeID, ID = tmpBillid, PTypeID = ModelShopp.PTypeID, Qty = Convert.ToDecimal(ModelShopp.ShoppingCartPTypeQty) * Convert.ToDecimal(ModelShopp.Qty) });
                    }

                }
                else if (CheckType == StringResources.GetString(7505072))
                {
                    string sql = string.Format(StringResources.GetString(7507240));
                    using (DbContext context = DbContextFactory.Create(UConnectionFactory.Instance().CreateSettingConnection(), ModelShoppEdit.DBName))
                    {
                        // The edit branch writes the same kind of row without a bill type, and it
                        // also passes the edit model's ControlAllowedSubmit.
                        context.Execute(sql, new { KTypeID = ModelShoppEdit.KTypeID, ID = tmpBillid, PTypeID = ModelShoppEdit.PTypeID, ControlAllowedSubmit = ModelShoppEdit.ControlAllowedSubmit, Qty = Convert.ToDecimal(ModelShoppEdit.ShoppingCartPTypeQty) * Convert.ToDecimal(ModelShoppEdit.Qty) });
                    }

                }
                else
                {
                    // A full bill writes one row per item, each through its own context, with the
                    // product id but no quantity. An empty ItemList writes nothing.
                    for (int ii = 0; ii < Model.ItemList.Count; ii++)
                    {
                        string sql = string.Format(StringResources.GetString(7509194));
                        using (DbContext context = DbContextFactory.Create(UConnectionFactory.Instance().CreateSettingConnection(), Model.DBName))
                        {
                            context.Execute(sql, new { BillType = Model.FocusOn.BillType, KTypeID = Model.KTypeID, ID = tmpBillid, PTypeID = Model.ItemList[ii].PTypeID });
                        }
                    }
                }

                string ordersn = "";
                using (DbContext context = DbContextFactory.Create(UConnectionFactory.Instance().CreateSettingConnection(), dbname))
                {
                    // ordersn is read by bill type and passed to the submit routine together with
                    // tmpBillid.
                    ordersn = DapperExtensions.ExecuteSingle<string>(context, "", StringResources.GetString(7512410), new { BillType = Model.FocusOn.BillType }, null, (int?)null, System.Data.CommandType.Text);
                }

                // The stock-mode parameter picks the routine. One value defers to a second,
                // position-mode parameter, and two other values call the by-position routine or
                // the plain routine directly. Any other value calls neither routine, but the
                // confirmation check and cleanup below still run.
                string stockMode = InterfaceObj.GetSysParameter(dbname, StringResources.GetString(6706458));
                Belrator_BillSubmitOfInventoryControlDAL WooBillSubmitOfInventoryControlDAL = new Belrator_BillSubmitOfInventoryControlDAL();
                if (stockMode == StringResources.GetString(6706489))
                {
                    string positionMode = InterfaceObj.GetSysParameter(dbname, StringResources.GetString(7513358));
                    if (positionMode == StringResources.GetString(7513387))
                    {
                        SubmitBillStockByPosition(dbname, editionName, Model.FocusOn.BillType, tmpBillid, ordersn);
                    }
                    else
                    {
                        SubmitBillStock(dbname, editionName, Model.FocusOn.BillType, tmpBillid, ordersn);
                    }
                }
                if (stockMode == StringResources.GetString(6706576))
                {
                    SubmitBillStockByPosition(dbname, editionName, Model.FocusOn.BillType, tmpBillid, ordersn);
                }
                if (stockMode == StringResources.GetString(7513412))
                {
                    SubmitBillStock(dbname, editionName, Model.FocusOn.BillType, tmpBillid, ordersn);
                }

                // When the temporary stock is confirmed, the caller gets a marker tip and the
                // temporary stock report in retdt. Otherwise ControlAllowedSubmit gets a resource
                // string and retdt is left as passed in.
                if (WooBillSubmitOfInventoryControlDAL.CheckTempStockConfirmed(dbname, StringResources.GetString(44253), Model.FocusOn.BillType))
                {
                    ControlAllowedSubmit = "@DictSpecialTipMesAlreadyStockComfirm@";
                    retdt = GetTempStockReport(editionName, dbname, Model.FocusOn.BillType);
                }
                else
                {
                    ControlAllowedSubmit = StringResources.GetString(44253);
                }
                // Temporary stock for the bill type is cleared in both outcomes, after any report
                // has been read.
                WooBillSubmitOfInventoryControlDAL.ClearTempStock(dbname, Model.FocusOn.BillType);
            }
            else
            {
                // With temporary stock turned off, no check is made and the same resource string
                // as in the unconfirmed case is returned.
                ControlAllowedSubmit = StringResources.GetString(44253);
            }
        }

        /// <summary>
        /// 校验临时库存 有触发条件来调用
        /// </summary>
        /// <param name="DBname"></param>
        /// <param name="EditionName"></param>
        /// <param name="BillNumberID"></param>
        /// <param name="KTypeID"></param>
        /// <param name="PTypeID_"></param>
        public void GetXNStockPub(string DBname, string EditionName, string BillNumberID, string KTypeID, string PTypeID_)
        {
            // The edition name picks the implementation whose GetXNStockAreaReport builds the rows
            // checked below.
            BasePhoneInterface InterfaceObj = Factory.Instance(EditionName);
            DataTable retDT = new DataTable();
            Belrator_BillSubmitOfInventoryControlDAL WooBillSubmitOfInventoryControlDAL = new Belrator_BillSubmitOfInventoryControlDAL();

            Model.JsonClass.GetXNStockAreaReport request = new Model.JsonClass.GetXNStockAreaReport();
            request.DBname = DBname;
            request.KTypeID = KTypeID;
            request.PTypeID = PTypeID_;
            // focustype is a fixed value for one edition and empty for the others. PTypeID_ is
            // used only to filter this report request.
            if (EditionName.CompareEquals(StringResources.GetString(46022)))
            {
                request.focustype = "一堆库存";
            }
            else
            {
                request.focustype = "";
            }
            request.shuaxinhou = StringResources.GetString(44253);

            retDT = InterfaceObj.GetXNStockAreaReport(request);

            //检验库存 根据反回的情况(轮询 而不是批量)
            if (retDT.Rows.Count > 0)
            {
                // Each row is checked with its own call rather than in a batch. kcsl is parsed
                // with Obj2Double and passed by ref, so the DAL may change it, but it is not read
                // afterwards. The row's SecondProID is passed along with the warehouse and bill
                // number.
                for (int ii = 0; ii < retDT.Rows.Count; ii++)
                {
                    var kcsl = retDT.Rows[ii]["kcsl"].ToString().Obj2Double();
                    WooBillSubmitOfInventoryControlDAL.MobilePhoneCheckSubmitOrderInventory(DBname, BillNumberID, KTypeID, "", retDT.Rows[ii]["SecondProID"].ToString(), "", ref kcsl, "", "", "");
                }
            }
        }
    }
}
