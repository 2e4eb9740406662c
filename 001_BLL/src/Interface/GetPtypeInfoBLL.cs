/*
 * Answers product queries for the phone interface. Each method picks a database backend from an
 * edition name through DataBaseCheck.LinkOtherDB and passes the query to PhoneDBHelper. The
 * product list is returned as a raw DataTable. The image and online-data methods take the item
 * numbers from GetCurrentPage(model) and group the matching result rows under each number. They
 * then wrap the groups through ReturnModel.GetReturnObject. No state is shared between calls:
 * every method resolves its own backend.
 */
using BLL.PhoneBLL;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using RALMEVEL.HashObject;
using Newtonsoft.Json;
using System.Web;
using System.Net.Http;
using Singletons;



namespace BLL.Interface
{
    public partial class GetPtypeInfoBLL
    {
        public GetPtypeInfoBLL()
        {
        }


        /// <summary>
        ///  获取商品信息
        /// </summary>
        public DataTable GetPTypeInfoList(GetPTypeInfoListObject Model)
        {
            // The edition name carried in the request model selects the backend, so the same model
            // shape can reach different databases.
            BasePhoneInterface InterFace = DataBaseCheck.LinkOtherDB(DataBaseCheck.JSONGetEditionName(Model));
            DataTable tabledata = new DataTable();
            int TotalCount = IntConstants.GetInt(7280);
            int PageSize = BaseInterfaceBLL.NewPageSize;
            // The page offset is derived from the requested page (CountNub, which JSONGetLoginID
            // reads) minus a constant and then multiplied by PageSize, so each step of that value
            // moves one full page of rows.
            int PageIndex = (Convert.ToInt32(GetPTypeInfoList_Web.JSONGetLoginID(Model)) - IntConstants.GetInt(7284)) * PageSize;
            // The helper receives both the page size and the row offset, and it reports the total
            // row count through the out parameter.
            tabledata = PhoneDBHelper.GetPTypeInfoList(InterFace, Model, out TotalCount, PageSize, PageIndex);

            // The column test is turned into 1 or 0 and compared with a constant. When the
            // comparison holds, the column is appended with type Object, and each existing row
            // holds DBNull in it.
            if ((tabledata.Columns.Contains(StringTable.GetString(23310)) ? 1 : 0) == IntConstants.GetInt(7288))
            {
                DataColumn Money = tabledata.Columns.Add(StringTable.GetString(23310), typeof(Object));
            }
            return tabledata;
        }

        /// <summary>
        /// A pass-through: the edition picks the backend, and the other three identifiers go to the
        /// helper unchanged.
        /// </summary>
        public DataTable GetPTypeUnitList(string EditionName, string DbName, string LoginID, string PTypeID)
        {
            BasePhoneInterface InterFace = DataBaseCheck.LinkOtherDB(EditionName);
            return PhoneDBHelper.GetPTypeUnitList(InterFace, DbName, LoginID, PTypeID);
        }

        /// <summary>
        ///  总报表推送专用
        /// </summary>
        public ReportFrmPushData GetReportFormPush(string ztname, string WechatID, string Date)
        {
            // Any exception from the lookup or the query is swallowed. The method then returns a
            // default-constructed ReportFrmPushData, so a failure looks like an empty result to
            // the caller.
            try
            {
                string Edition = "";
                string DbName = "";
                string LoginID = "";
                // The empty strings above are only placeholders, because this call assigns all
                // three out values from WechatID and ztname.
                GetReportFormPushInfo(WechatID, ztname, out Edition, out DbName, out LoginID);
                BasePhoneInterface InterFace = DataBaseCheck.LinkOtherDB(Edition);
                return PhoneDBHelper.GetReportFormPush(InterFace, DbName, LoginID, Date);
            }
            catch (Exception)
            {
                return new ReportFrmPushData();
            }
        }

        /// <summary>
        /// 获取商品图片列表
        /// </summary>
        public HashObject GetPTypeImageList(GetPTypeImageRootListObject model)
        {

            List<object> list = new List<object>();


            List<object> allDicList = new List<object>();

            BasePhoneInterface InterFace = DataBaseCheck.LinkOtherDB(DataBaseCheck.JSONGetEditionName(model));
            DataTable Mdt = PhoneDBHelper.GetPTypeImageList(InterFace, model);
            // For each item number in GetCurrentPage(model), every row of Mdt is scanned, so the
            // cost is items times rows. Convert.ToInt32 throws on a non-numeric value in the
            // number column, and this method has no catch, so one bad row fails the whole call.
            for (int Index = IntConstants.GetInt(7328); Index < PhoneDBHelper.GetCurrentPage(model).Count; Index += IntConstants.GetInt(7332))
            {
                // The list is reset for each item so that images do not carry over. An item with
                // no matching rows still gets an entry with an empty list.
                allDicList = new List<object>();
                foreach (DataRow dr in Mdt.Rows)
                {
                    if (Convert.ToInt32(dr[StringTable.GetString(12321)].ToString()) == PhoneDBHelper.GetCurrentPage(model)[Index])
                    {

                        allDicList.Add(ResultEntity.DefaultHashObject(dr[StringTable.GetString(35699)].ToString(), dr[StringTable.GetString(35712)].ToString(), dr[StringTable.GetString(35729)].ToString()));
                    }
                }


                // Entries follow the order of GetCurrentPage, not the order of the rows.
                list.Add(GetPTypeInfoList_Web.Model(PhoneDBHelper.GetCurrentPage(model)[Index], allDicList));

            }
            return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", list);

        }

        /// <summary>
        /// Builds three lists per item number from two queries: curve points, images and network
        /// points. A failure anywhere becomes an error return object.
        /// </summary>
        public HashObject GetPTypeOnlineColligateData(GetPTypeImageRootListObject model)
        {
            List<object> list = new List<object>();
            List<object> PTypeImageList = new List<object>();
            List<object> PCurveDiagram = new List<object>();
            List<object> NetworkDotCurve = new List<object>();
            try
            {
                BasePhoneInterface InterFace = DataBaseCheck.LinkOtherDB(DataBaseCheck.JSONGetEditionName(model));
                // MaxTime holds several result tables. Which of them are read depends on whether
                // GetFormsInOutTypeID(model) is empty.
                DataSet MaxTime = PhoneDBHelper.GetReportFormsSelectData(InterFace, model);
                DataTable Data = PhoneDBHelper.GetPTypeImageList(InterFace, model);
                foreach (int Nub in PhoneDBHelper.GetCurrentPage(model))
                {
                    PCurveDiagram = new List<object>();
                    PTypeImageList = new List<object>();
                    NetworkDotCurve = new List<object>();
                    // When the type ID is empty, PCurveDiagram stays an empty list for every item.
                    if (GetPTypeInfoList_Web.GetFormsInOutTypeID(model) != "")
                    {
                        foreach (DataRow dr in MaxTime.Tables[IntConstants.GetInt(7336)].Rows)
                        {
                            if (Convert.ToInt32(dr[StringTable.GetString(12321)].ToString()) == Nub)
                            {
                                PCurveDiagram.Add(ResultEntity.DefaultHashObject(dr[StringTable.GetString(8534)].ToString(), dr[StringTable.GetString(35752)].ToString(), dr[StringTable.GetString(8547)].ToString(), dr[StringTable.GetString(8562)].ToString(), dr[StringTable.GetString(8579)].ToString(), dr[StringTable.GetString(9499)].ToString()));
                            }
                        }

                    }
                    foreach (DataRow dr in Data.Rows)
                    {
                        if (Convert.ToInt32(dr[StringTable.GetString(12321)].ToString()) == Nub)
                        {
                            PTypeImageList.Add(ResultEntity.DefaultHashObject(dr[StringTable.GetString(35699)].ToString(), dr[StringTable.GetString(35712)].ToString(), dr[StringTable.GetString(35729)].ToString()));
                        }
                    }
                    // The same emptiness test chooses the table index, so NetworkDotCurve reads
                    // from a different result table depending on that filter.
                    foreach (DataRow dr in MaxTime.Tables[GetPTypeInfoList_Web.GetFormsInOutTypeID(model) == "" ? IntConstants.GetInt(7344) : IntConstants.GetInt(7340)].Rows)
                    {
                        if (Convert.ToInt32(dr[StringTable.GetString(12321)].ToString()) == Nub)
                        {
                            NetworkDotCurve.Add(ResultEntity.DefaultHashObject(dr[StringTable.GetString(35773)].ToString(), dr[StringTable.GetString(35790)].ToString(), dr[StringTable.GetString(9557)].ToString()));
                        }
                    }


                    // Pairs the item number with its three lists.
                    list.Add(ResultUtility.Model(Nub, PCurveDiagram, PTypeImageList, NetworkDotCurve));
                }

                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", list);
            }
            catch (Exception ex)
            {
                // The error object uses a different status string. Its message is built from
                // Convert.ToString(ex), the full exception text including the stack trace, and an
                // empty string stands where the list would be.
                return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(35805) + Convert.ToString(ex), StringTable.GetString(35814), "");
            }

        }
    }
}
