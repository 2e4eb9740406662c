/*
 * Turns three phone-interface requests into response hash objects, using the `TodayData`
 * data-layer class for the data. Each public method serializes its request model to JSON and
 * passes it to `GetBasePhoneInterface`. It then sends the resulting context and the model to a
 * `Dal.Interface.TodayData` query and wraps the result with `PhoneCreateHashObject`. The methods
 * share no state, so they can be called in any order.
 */
using static Model.JsonClass;
using DBUtility.PhoneInterface;
using System.Data;
using System.Collections.Generic;
using Singletons;
using HJson = Newtonsoft.Json;

namespace BLL.Interface
{
    public partial class TodayData : BaseInterfaceBLL
    {
        public TodayData() { }

        /// <summary>
        /// 今日数据
        /// </summary>
        public RALMEVEL.HashObject.HashObject TodayyData(TodayDataaRootObject UPback)
        {
            // The request is serialized back to JSON so the base class can build the
            // phone-interface context that the data-layer query below receives.
            BasePhoneInterface phoneI = GetBasePhoneInterface(HJson.JsonConvert.SerializeObject(UPback));

            DataTable dt = CreateTable();
            dt = new Dal.Interface.TodayData().GetDataTable(phoneI, UPback);

            // Cuts the queried table down to the data layer's select-field list, so the row
            // mapping below sees the same field set that `GetSelectField` reports.
            dt = SetSelectFieldDataTable(new Dal.Interface.TodayData().GetSelectField(), dt, StringTable.GetString(6052));
            if (dt.Rows.Count > 0)
            {
                // Only the first row is mapped to the response; any further rows are ignored.
                return PhoneCreateHashObject(new BLL.Interface.ReturnModel(),
                     StringTable.GetString(3422), "", "",
                    new Dal.Interface.TodayData().GetRow(new Dal.Interface.TodayData().GetSelectField(), dt, dt.Rows[0]));
            }
            else {
                // With no rows, a detached `NewRow()` is mapped instead. The response still
                // carries every selected field, holding the table's default or `DBNull` values,
                // rather than returning an empty object.
                return PhoneCreateHashObject(new BLL.Interface.ReturnModel(),
                     StringTable.GetString(3422), "", "",
                    new Dal.Interface.TodayData().GetRow(new Dal.Interface.TodayData().GetSelectField(), dt, dt.NewRow()));
            }
        }

        /// <summary>
        /// 获取营业日报
        /// </summary>
        public RALMEVEL.HashObject.HashObject GetBusinessDayReport(GetBusinessDayReportModel model)
        {
            BasePhoneInterface phoneI = GetBasePhoneInterface(HJson.JsonConvert.SerializeObject(model));
            DataTable dt = CreateTable();

            // `ListDatam` is the outer response object, and `ListData1` to `ListData6` are the six
            // report sections nested inside it.
            Dictionary<string, object> ListDatam = DefDictionary();
            Dictionary<string, object> ListData1 = DefDictionary();
            Dictionary<string, object> ListData2 = DefDictionary();
            Dictionary<string, object> ListData3 = DefDictionary();
            Dictionary<string, object> ListData4 = DefDictionary();
            Dictionary<string, object> ListData5 = DefDictionary();
            Dictionary<string, object> ListData6 = DefDictionary();
            // Every section key is pre-filled with the same value from string entry 3486. The key
            // set therefore exists before the data layer runs. Keys are per section, so the same
            // key (e.g. entry 11176) may appear in both section 1 and section 3 without a
            // duplicate-key error.
            ListData1.Add(StringTable.GetString(11176), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(39042), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(39059), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(39082), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(39103), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(12036), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(12719), StringTable.GetString(3486));
            ListData1.Add(StringTable.GetString(39122), StringTable.GetString(3486));

            ListData2.Add(StringTable.GetString(39135), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39162), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39189), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39236), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(11195), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39253), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(11239), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39278), StringTable.GetString(3486));
            ListData2.Add(StringTable.GetString(39315), StringTable.GetString(3486));

            ListData3.Add(StringTable.GetString(39352), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39381), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39410), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39459), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(11176), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39478), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(11212), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39505), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39544), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39583), StringTable.GetString(3486));
            ListData3.Add(StringTable.GetString(39606), StringTable.GetString(3486));

            ListData4.Add(StringTable.GetString(39637), StringTable.GetString(3486));
            ListData4.Add(StringTable.GetString(39676), StringTable.GetString(3486));
            ListData4.Add(StringTable.GetString(39701), StringTable.GetString(3486));
            ListData4.Add(StringTable.GetString(39722), StringTable.GetString(3486));
            ListData4.Add(StringTable.GetString(39749), StringTable.GetString(3486));
            ListData4.Add(StringTable.GetString(39770), StringTable.GetString(3486));

            ListData5.Add(StringTable.GetString(39797), StringTable.GetString(3486));
            ListData5.Add(StringTable.GetString(39842), StringTable.GetString(3486));

            ListData6.Add(StringTable.GetString(11449), StringTable.GetString(3486));
            ListData6.Add(StringTable.GetString(11486), StringTable.GetString(3486));
            ListData6.Add(StringTable.GetString(11316), StringTable.GetString(3486));
            // Unlike the other section entries, this key starts as an empty table from
            // `CreateTable`, not the shared placeholder value.
            ListData6.Add(StringTable.GetString(4730), CreateTable());


            // The six sections are passed by ref, so the data layer can overwrite their values or
            // replace the dictionaries outright. They are added to `ListDatam` only after this
            // call, so whatever the variables hold afterwards is what gets returned.
            dt = new Dal.Interface.TodayData().GetSettlementWaitPayDetailStatistics1(phoneI, model, ref ListData1, ref ListData2, ref ListData3, ref ListData4, ref ListData5, ref ListData6);
            // Outer section names are literal strings "List1" to "List6", while the keys inside
            // each section come from `StringTable`.
            ListDatam.Add("List1", ListData1);
            ListDatam.Add("List2", ListData2);
            ListDatam.Add("List3", ListData3);
            ListDatam.Add("List4", ListData4);
            ListDatam.Add("List5", ListData5);
            ListDatam.Add("List6", ListData6);
            // Every section dictionary is returned under the same success wrapper used by the
            // other methods (entry 3422 and two empty strings).
            return PhoneCreateHashObject(new BLL.Interface.ReturnModel(),
                      StringTable.GetString(3422), "", "",
                     ListDatam);
        }


        /// <summary>
        ///  获取功能帮助链接
        /// </summary>
        public RALMEVEL.HashObject.HashObject GetFunctionHelpLink(FunctionHelpLinkModel model)
        {
            BasePhoneInterface phoneI = GetBasePhoneInterface(HJson.JsonConvert.SerializeObject(model));

            Dictionary<string, object> ListData = DefDictionary();
            DataTable dt = CreateTable();

            // All five link fields start as empty strings, so a query with no rows still returns
            // the full key set with blank values.
            ListData.Add("BasicMallLinkUrl", "");
            ListData.Add("OpenId", "");
            ListData.Add("AppId", "");
            ListData.Add("ShowType", "");
            ListData.Add("LinkType", "");

            dt = new Dal.Interface.TodayData().GetFunctionHelpLink(phoneI, model);
            // Only the first row is read. A `DBNull` column value becomes an empty string through
            // `ToString()`, matching the defaults above.
            if (dt.Rows.Count > 0) {
                ListData["BasicMallLinkUrl"] = dt.Rows[0]["BasicMallLinkUrl"].ToString();
                ListData["OpenId"] = dt.Rows[0]["OpenId"].ToString();
                ListData["AppId"] = dt.Rows[0]["AppId"].ToString();
                ListData["ShowType"] = dt.Rows[0]["ShowType"].ToString();
                ListData["LinkType"] = dt.Rows[0]["LinkType"].ToString();
            }
            // The response takes the same shape whether a row was found or not; callers tell the
            // two cases apart only by blank field values.
            return PhoneCreateHashObject(new BLL.Interface.ReturnModel(),
                    StringTable.GetString(3422), "", "",
                    ListData);
        }

    }
}
