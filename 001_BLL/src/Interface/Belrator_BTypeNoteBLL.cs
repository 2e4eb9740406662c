/*
 * Each method shown forwards a request to the backend object that PhoneInterface returns for the
 * model's edition name, then wraps the result in a HashObject through InterfaceHashObject with
 * ErrorCode, a status string and messages from StringTable. Most methods catch any failure and
 * answer with a failure status and an empty string or empty table as payload. FinishData is the
 * exception: it returns the backend's bool directly and lets exceptions reach its caller. Several
 * results are reshaped by Mall.DataModify().CreateNewTable before they are returned.
 * GetBTypeWaitBillGatherList can also narrow its table to one customer and check that customer's
 * rows before replying.
 */
using static Model.JsonClass;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public partial class Belrator_BTypeNoteBLL : BaseInterfaceBLL
    {
        /// <summary>
        /// Static, so one dictionary is shared by every instance of this class and by every thread
        /// that uses it.
        /// </summary>
        private static Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();

        /// <summary>
        /// 获取 预计欠款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBelrator_BTypeNote(LookBTypeNoteRootObject model)
        {
            try
            {
                DataTable dt = new DataTable();
                // The edition name decides which backend handles the query, and the table it
                // returns replaces the empty one created above.
                dt = PhoneInterface(model.EditionName).GetBelrator_BTypeNote(model);
                // The column string from StringTable entry 6275 tells CreateNewTable how to
                // rebuild the table that is sent back.
                dt = new Mall.DataModify().CreateNewTable(dt, StringTable.GetString(6275));
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception)
            {
                // On failure the payload is an empty string rather than a table.
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47412), StringTable.GetString(4714), "");
            }
        }

        /// <summary>
        /// 插入预计欠款单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject InsertData(InsertBTypeNoteRootObject model)
        {
            try
            {
                // Whatever the backend insert returns is passed on unchanged as the payload.
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", PhoneInterface(model.EditionName).InsertData(model));
            }
            catch (Exception)
            {
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47455), StringTable.GetString(4714), "");
            }
        }

        /// <summary>
        /// 预计欠款 完结
        /// </summary>
        /// <returns></returns>
        public bool FinishData(string DbName, string EditionName, string LoginID, string NoteID, string Comment)
        {
            // EditionName is used only to choose the backend, and DbName goes through to it. There
            // is no try block, so backend exceptions reach the caller.
            return PhoneInterface(EditionName).FinishData(DbName, LoginID, NoteID, Comment);
        }

        /// <summary>
        /// 查找当前客户的未核销单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBTypeWaitBillGatherList(GetBTypeWaitBillGatherListModel model)
        {
            try
            {
                DataTable dt = PhoneInterface(model.EditionName).GetBTypeWaitBillGatherList(model);
                bool analyse;
                // The flag is 1 when BTypeID is null or empty and 0 otherwise. For example, an
                // empty BTypeID gives 1, which is then compared with constant 9296. When
                // ISANALYSIS differs from the success string, constant 9300 alone decides.
                if (model.ISANALYSIS == StringTable.GetString(3422))
                    analyse = (string.IsNullOrEmpty(model.BTypeID) ? 1 : 0) == IntConstants.GetInt(9296);
                else
                    analyse = IntConstants.GetInt(9300) != 0;
                if (analyse)
                {
                    if (dt.Rows.Count > IntConstants.GetInt(9304))
                    {
                        // Cells are compared as text through ToString, so a DBNull cell matches
                        // only an empty BTypeID.
                        var NewDataRow_List = dt.AsEnumerable().Where(T => T[StringTable.GetString(6590)].ToString() == model.BTypeID).ToList();
                        if (NewDataRow_List.Count > IntConstants.GetInt(9308))
                        {
                            var row = NewDataRow_List[IntConstants.GetInt(9312)];

                            // The chosen row must carry the requested bill number. Otherwise the
                            // reply fails but still carries the whole unfiltered table.
                            if (row[StringTable.GetString(34773)].ToString() != model.BillNumberID) return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47500), StringTable.GetString(47500), dt);
                            if (row[StringTable.GetString(47527)].ToString() == StringTable.GetString(4050)) return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47542), StringTable.GetString(47542), dt);
                            // Clone copies only the schema, and ImportRow then copies each
                            // matching row with its values, so only that customer's rows are
                            // returned.
                            DataTable clone = dt.Clone();
                            clone.Clear();
                            NewDataRow_List.ForEach(p => clone.ImportRow(p));
                            return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), StringTable.GetString(47555), StringTable.GetString(47555), clone);
                        }
                        // A table with no matching rows gets the same failure message as the
                        // too-small table below.
                        return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47572), StringTable.GetString(47572), dt);
                    }
                    return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47572), StringTable.GetString(47572), dt);
                }
                // Without analysis, the full backend table is returned with success status.
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception)
            {
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(4826), StringTable.GetString(4826), "");
            }
        }

        /// <summary>
        /// 接口跳过的客户报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject LossCustomerReport(LossCustomerReportObject model)
        {
            string WarningCode = StringTable.GetString(3486);
            string msg = string.Empty;
            string collection = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                dt = PhoneInterface(model.EditionName).LossCustomerReport(model);
                // Success status and its message are set only after the backend call returns, and
                // the catch block resets them if anything below throws.
                WarningCode = StringTable.GetString(3422);
                msg = StringTable.GetString(19742);
                if (dt.Rows.Count > IntConstants.GetInt(9316))
                {
                    // DAYS is converted to an int before the constant is subtracted, so "30" gives
                    // 30 minus constant 9320. Text that is not numeric throws and lands in the
                    // catch block.
                    dt = ReverseData(dt, Convert.ToInt32(model.DAYS) - IntConstants.GetInt(9320));
                    dt = new Mall.DataModify().CreateNewTable(dt, StringTable.GetString(5855));
                }
                else
                {
                    // An empty result still reports success, with a different message and an empty
                    // table.
                    msg = StringTable.GetString(21819);
                    dt = new DataTable();
                }
            }
            catch (Exception e)
            {
                // The exception message reaches the client, and the payload is an empty table.
                msg = string.Concat(StringTable.GetString(37517), e.Message);
                collection = StringTable.GetString(4826);
                WarningCode = StringTable.GetString(3486);
                dt = new DataTable();
            }
            return InterfaceHashObject(ErrorCode, WarningCode, msg, collection, dt);
        }

        /// <summary>
        /// 获取销售单据明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetBillGatherData(GetBillGatherData model)
        {
            try
            {
                DataTable dt = new DataTable();
                dt = PhoneInterface(model.EditionName).GetBillGatherData(model);
                // Same reshaping as the note query, driven by the column string from entry 6469.
                dt = new Mall.DataModify().CreateNewTable(dt, StringTable.GetString(6469));
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", dt);
            }
            catch (Exception)
            {
                return InterfaceHashObject(ErrorCode, StringTable.GetString(3486), StringTable.GetString(47587), StringTable.GetString(4714), "");
            }
        }
    }
}
