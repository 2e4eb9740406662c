/*
 * Serves JSON for a visual board. GetDailyImage filters rows by BillID and VailCode 0, and swaps
 * each stored image path for an app URL when that file exists under "imgtb".
 * GetWorkDailyStyleConfig returns the Tip rows of SidebarStyleConfig in Priority order, plus their
 * count.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Data.SqlClient;
using Model;
using BLL;
using System.Web.Mvc;
using DBUtility;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>  目视化看板，图纸图片
        /// </summary>
        /// <param name="BillID"></param>
        /// <returns></returns>
        public string GetDailyImage(string BillID)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.BillTypeID = (int)BillType.SidebarStyleConfig;
            try
            {
                // Doubling single quotes keeps BillID inside the SQL literal, and a null BillID
                // becomes an empty match, BillID=''.
                string strWhere = string.Format(" AND BillID='{0}' AND VailCode=0 " , (BillID ?? string.Empty).Replace("'", "''"));
                System.Data.DataTable dtResult = new DBUtility.DbHelperSQL().GetDataSet(strWhere).Tables[0];
                
                foreach (DataRow item in dtResult.Rows)
                {
                    string Img = item["BillImage"].ToString();
                    // "imgtb" is joined to the stored value with no separator, so "/a.png" maps to
                    // "imgtb/a.png". A row whose file is missing keeps its original path.
                    if (System.IO.File.Exists(Server.MapPath("imgtb" + Img)))
                    {
                        item["BillImage"] = Url.Content("imgtb" + Img);
                    }
                }
              
                webResResult.BillTypeID = (int)BillType.SidebarStyleConfig;
                webResResult.Data = dtResult;

                return Tools.JsonHelper.ToJson(webResResult);
            }
            catch (Exception ex)
            {
                // Any failure still returns JSON, with the error text and an empty Data.
                webResResult.ErrorText = ex.Message;
                webResResult.Data = "";
                return Tools.JsonHelper.ToJson(webResResult);
            }
          
        }
        /// <summary>
        /// 目视化看板，图文数据
        /// </summary>
        /// <returns></returns>
        public string GetWorkDailyStyleConfig()
        {
            DBUtility.DbHelperSQL mydb = new DBUtility.DbHelperSQL();
            string sqlstr = "select * from SidebarStyleConfig where VailCode=0 and ImgType='Tip' order by Priority";
            // Because of the Tip filter, this grouping yields at most one row.
            string sqlstr2 = "select ImgType,count(*) as Sum from SidebarStyleConfig where VailCode=0 and ImgType='Tip' group by ImgType";
            DataTable dt = mydb.Query(sqlstr).Tables[0];
            DataTable dt2 = mydb.Query(sqlstr2).Tables[0];
            // Code is always 0 here, and query exceptions are not caught in this method.
            return Tools.JsonHelper.ToJson(new { Code = 0, Data = new { Tips = dt, StateCount = dt2 } });
        }
    }
}
