/*
 * Serves controller actions that return JSON strings for product price rows, unit conversions,
 * title images and business-registration fields. Replies are built either from a WebResResult
 * (result code, msg, datasetjosn) or from ErrCode.GetReturnString, and are serialized by JsonHelp.
 * Every action catches exceptions and puts the message into the reply instead of throwing. The two
 * registration-field actions read the same safeMasterSql entry and parse it into a field table
 * with GraspFieldDefInfoBll. DealWithAddressAndGPS also uses that table to decide whether to clear
 * default address and GPS entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController : BaseController
    {
        #region 库存价格表相关
        //删除价格体系表数据
        public string DeleteStockSituation(string PtypeRec)
        {
            WebResResult res = new WebResResult();
            // Result 0 means nothing was deleted, and 1 means at least one row was removed. These
            // codes differ from DeleteZenmefenPtypeImage, which uses -1 and 1.
            res.result = 0;
            try
            {
                using (DbContext pub2 = new XYK_CONFIGClass().GetPub2(GetPubXYK_UserConfig()))
                {
                    const string sSQL = "DELETE FROM webPtypePriceInfo WHERE SerialNumber = @key";
                    string sSQL1 = sSQL;
                    // Only the exact Environment.NewLine sequence is removed, so on Windows a lone
                    // line feed stays in the key. A null PtypeRec throws in Replace, and the catch
                    // reports it as a failed delete.
                    if (pub2.ExecuteNonQuery(sSQL1, new { key = PtypeRec.Replace(Environment.NewLine, "") }) > 0)
                    {
                        res.result = 1;
                        res.datasetjosn = "删除成功！";
                        return JsonHelp.GetJsonString(res);
                    }
                    res.datasetjosn = "删除失败！";
                    return JsonHelp.GetJsonString(res);
                }
            }
            catch (Exception ex)
            {
                // The failure path keeps result 0, the same code as "no row matched". Only a
                // non-empty msg tells the two cases apart.
                res.msg = ex.Message;
                res.datasetjosn = "删除失败！";
                return JsonHelp.GetJsonString(res);
            }
        }
        #endregion

        #region 计量单位转换查询
        /// <summary>
        /// 计量单位转换查询
        /// </summary>
        public string GetZenmefenPtypeUnit(string ptypeid)
        {
            try
            {
                System.Data.DataTable dtPtypeUnitInfo = PtypeUnitInfoBll.CreateBll用UTools(XYK_CONFIGClass.GetBasicPub(GetPubXYK_UserConfig())).GetDataZenmefenPtype(ptypeid, GetPubXYK_UserConfig());
                // A null table from GetDataZenmefenPtype throws on Rows.Count, and the caller gets the
                // -1 error string with the exception message.
                return JsonHelp.GetJsonString(ErrCode.GetReturnString(1, JsonHelp.GetDataTableToJson(dtPtypeUnitInfo, dtPtypeUnitInfo.Rows.Count)));
            }
            catch (Exception ex)
            {
                return JsonHelp.GetJsonString(ErrCode.GetReturnString(-1, ex.Message));
            }
        }
        #endregion

        #region 企业题图
        /// <summary>
        /// 企业题图
        /// </summary>
        public string GetZenmefenPtypeImage(string PtypeID)
        {
            WebResResult res = new WebResResult();
            res.result = -1;
            try
            {
                List<Model.Web_Query.ReturnZenmefenPtypeUrl> webPtypeUrlInfos = new List<Model.Web_Query.ReturnZenmefenPtypeUrl>();
                // The image list is stored as JSON text in the system configuration, keyed by the
                // product ID.
                string strUrlJson = SysConfig.GetVar用SysConfig(XYK_CONFIGClass.GetBasicPub(GetPubXYK_UserConfig()), PtypeID, GetPubXYK_UserConfig());
                // A blank or missing configuration value leaves the list empty. The reply is then
                // result 1 with an empty array, not an error.
                if (!String.IsNullOrWhiteSpace(strUrlJson))
                {
                    webPtypeUrlInfos = JsonConvert.DeserializeObject<List<Model.Web_Query.ReturnZenmefenPtypeUrl>>(strUrlJson);
                }
                for (int i = 0; i < webPtypeUrlInfos.Count(); i++)
                {
                    // Stored paths are relative to the application root. An entry whose file is
                    // missing on disk keeps its place in the list with a blank URL. A path that
                    // MapPath rejects throws, and the whole reply becomes -1.
                    if (System.IO.File.Exists(Server.MapPath("~/" + webPtypeUrlInfos.ElementAt(i).zenmefenPtypeUrl)))
                    {
                        // Url.Content turns the app-relative path into a rooted URL. For example,
                        // "~/img/a.jpg" becomes "/app/img/a.jpg" when the site is hosted under
                        // /app.
                        webPtypeUrlInfos.ElementAt(i).zenmefenPtypeUrl = Url.Content("~/" + webPtypeUrlInfos.ElementAt(i).zenmefenPtypeUrl);
                    }
                    else
                    {
                        webPtypeUrlInfos.ElementAt(i).zenmefenPtypeUrl = "";
                    }
                }
                res.result = 1;
                // Only entries whose status is exactly the string "1" are returned. datasetjosn
                // receives already serialized text, so the list travels as a JSON string inside
                // the outer JSON.
                res.datasetjosn = JsonHelp.GetJsonString(webPtypeUrlInfos.Where(w => w.status == "1").ToList());
                return JsonHelp.GetJsonString(res);
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                return JsonHelp.GetJsonString(res);
            }
        }

        /// <summary>
        /// 删除题图
        /// </summary>
        public string DeleteZenmefenPtypeImage(string SysID)
        {
            WebResResult res = new WebResResult();
            res.result = -1;
            try
            {
                using (DbContext pub2 = new XYK_CONFIGClass().GetPub2(GetPubXYK_UserConfig()))
                {
                    const string sSQL = "DELETE FROM webPtypeUrlInfo WHERE SysID = @SysID";
                    string sSQL1 = sSQL;
                    // A key that matches no row leaves result at -1, the same code the catch uses.
                    // An empty msg marks the no-match case.
                    if (pub2.ExecuteNonQuery(sSQL1, new { SysID }) > 0)
                    {
                        res.result = 1;
                        return JsonHelp.GetJsonString(res);
                    }
                    return JsonHelp.GetJsonString(res);
                }
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                return JsonHelp.GetJsonString(res);
            }
        }
        #endregion

        #region 业务登记界面
        /// <summary>
        /// 根据单据类型获取业务登记的配置字段
        /// </summary>
        public string GetGraspFieldByBillTypeForZenmefen()
        {
            WebResResult res = new WebResResult();
            // -3 is the error code. It is replaced only on success, so the catch path reports -3.
            res.result = -3;
            try
            {
                string strBillType = "ZenmefenGraspField";
                {
                    using (DbContext pub = new XYK_CONFIGClass().GetPub2(GetPubXYK_UserConfig()))
                    {
                        string strSQL = "SELECT SQLCode FROM safeMasterSql WHERE MasterID = 'ZenmefenSellAddressAndGPS'";
                        // strBillType is passed to ExecuteSingle together with the SQL that
                        // selects the ZenmefenSellAddressAndGPS configuration.
                        string strXml = pub.ExecuteSingle<string>(strBillType, strSQL, null, null, null, CommandType.Text);
                        // Get用BillType turns the configuration text into a DataTable of
                        // registration fields. If the safeMasterSql row is missing, strXml is
                        // whatever ExecuteSingle yields for no result.
                        System.Data.DataTable dt = GraspFieldDefInfoBll.CreateBllMDUTools(XYK_CONFIGClass.GetBasicPub(GetPubXYK_UserConfig())).Get用BillType(strXml, GetPubXYK_UserConfig());
                        res.result = 1;
                        // The DataTable is stored as an object and serialized together with res,
                        // unlike the image list, which is pre-serialized text.
                        res.datasetjosn = dt;
                        return JsonHelp.GetJsonString(res);
                    }
                }
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                // An empty table in the error reply lets the client read datasetjosn as a table in
                // both cases.
                res.datasetjosn = new System.Data.DataTable();
                return JsonHelp.GetJsonString(res);
            }
        }
        #endregion

        /// <summary>
        /// Reads the configured field set for business registration, then checks it for an address
        /// field and a GPS coordinate field. For each one that is missing, it clears the SQLCode of
        /// the matching default entry in safeMasterSql. It returns the field table in the same way
        /// as GetGraspFieldByBillTypeForZenmefen.
        /// </summary>
        public string DealWithAddressAndGPS()
        {
            WebResResult res = new WebResResult();
            res.result = -3;
            try
            {
                string strBillType = "ZenmefenGraspField";
                {
                    using (var pub = new XYK_CONFIGClass().GetPub2(GetPubXYK_UserConfig()))
                    {
                        // Update statements collect here so that both defaults, when needed, are
                        // cleared in a single ExecuteNonQuery call.
                        string strUpdateSQL = "";
                        string SellTypeSQL = "SELECT SQLCode FROM safeMasterSql WHERE MasterID = 'ZenmefenSellAddressAndGPS'";
                        string strXml = pub.ExecuteSingle<string>(strBillType, SellTypeSQL, null, null, null, CommandType.Text);
                        System.Data.DataTable dt = GraspFieldDefInfoBll.CreateBllMDUTools(XYK_CONFIGClass.GetBasicPub(GetPubXYK_UserConfig())).Get用BillType(strXml, GetPubXYK_UserConfig());
                        SellTypeSQL = "SELECT SQLCode FROM safeMasterSql WHERE MasterID = 'ZenmefenSellAddressAndGPS' AND InterfaceType = 'address'";
                        // The address marker is the SQLCode of the address-type row. A field
                        // counts as present when its SellType equals this value exactly, so a case
                        // or whitespace difference counts as missing.
                        string address = pub.ExecuteSingle<string>("", SellTypeSQL, null, null, null, CommandType.Text);
                        // Field<string>("SellType") throws if the parsed table has no SellType
                        // column. The catch then returns -3 with an empty table, and nothing is
                        // updated.
                        var addressRows = dt.AsEnumerable().Where(row => row.Field<string>("SellType") == address).ToList();
                        if (addressRows.Count == 0)
                        {
                            // The trailing space keeps this statement separate from the GPS update
                            // when both are appended.
                            strUpdateSQL += "UPDATE dbo.safeMasterSql SET SQLCode = '' WHERE MasterID = 'ZenmefenEntNameChangedDefault' AND InterfaceType = 'address' ";
                        }
                        SellTypeSQL = "SELECT SQLCode FROM safeMasterSql WHERE MasterID = 'ZenmefenSellAddressAndGPS' AND InterfaceType = 'GPSCoordinate'";
                        string GPSCoordinate = pub.ExecuteSingle<string>("", SellTypeSQL, null, null, null, CommandType.Text);
                        // The same rule as for address: if no field carries the GPS marker, the
                        // GPS default is cleared. For example, when the table has an address field
                        // but no GPS field, only the second UPDATE is sent.
                        var gpsRows = dt.AsEnumerable().Where(row => row.Field<string>("SellType") == GPSCoordinate).ToList();
                        if (gpsRows.Count == 0)
                        {
                            strUpdateSQL += "UPDATE dbo.safeMasterSql SET SQLCode = '' WHERE MasterID = 'ZenmefenGPSCoordinateChangedDefault' AND InterfaceType = 'GPSCoordinate' ";
                        }
                        if (!String.IsNullOrWhiteSpace(strUpdateSQL))
                        {
                            // The affected row count is not checked, so result is 1 even when no
                            // default row exists to clear.
                            pub.ExecuteNonQuery(strUpdateSQL, null);
                        }
                        res.result = 1;
                        // The returned table is the one read before any update, so it reflects the
                        // configuration as it was read.
                        res.datasetjosn = dt;
                        return JsonHelp.GetJsonString(res);
                    }
                }
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
                res.datasetjosn = new System.Data.DataTable();
                return JsonHelp.GetJsonString(res);
            }
        }
    }
}
