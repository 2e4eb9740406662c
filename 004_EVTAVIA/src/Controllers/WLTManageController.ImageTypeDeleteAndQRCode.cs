/*
 * Serves image-type deletion, a JSON listing of a type's images and a QR code page, all against
 * the database named by DBName. DeleteImageType refuses while a live MG_Bus_Btype row still
 * references the type, otherwise deletes it and returns a status string. QRCode fills ViewBag from
 * the first company row and checks for a per-database, per-user QR image.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Newtonsoft.Json;
using BLL;
using Model;
using System.IO;
using Microsoft.VisualBasic;
using System.Runtime;
using DBUtility;


namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        public ActionResult DeleteImageType()
        {
            string Result = "";

            try
            {
                int sysNO;
                // TryParse leaves sysNO at 0 when the parameter is missing or not numeric, so both
                // queries then target SysNo 0.
                int.TryParse(Request["sysNO"], out sysNO);

                DataTable dt = DbHelperSQL.GetInstance().GetDatabase(DBName).Query("select SysNo from MG_Bus_Btype where ImageTypeSysNo=" + sysNO + " and IsDelete=0").Tables[0];

                // Only rows with IsDelete=0 block the delete.
                if (dt.Rows.Count > 0)
                {
                    Result = "ActionFailed:ImageTypeInUse";
                    return Content(Result);
                }

                if (DbHelperSQL.GetInstance().GetDatabase(DBName).ExecuteSql("delete from MG_Bus_ImageType where SysNo=" + sysNO) > 0)
                {
                    Result = "ActionSuccess";
                    return Content(Result);
                }

                // Reached when the delete affected zero rows, for example when no image type has
                // that SysNo.
                Result = "ActionFailed";
                return Content(Result);
            }

            catch (Exception ex)
            {

                // The exception text becomes the response body, so callers must treat anything
                // other than the status strings as an error.
                Result = ex.Message;
                return Content(Result);

            }
        }


        //插入类型图片
        public ActionResult V_UpdateImageType()
        {
            return View();
        }


        /// <summary>
        /// 根据Id获取对应的缩略图信息
        /// </summary>
        /// <returns></returns>
        public ActionResult GetBtypeImageById()
        {
            try
            {
                GraspBaseData graspBaseData = new GraspBaseData();

                int BtypeSysNo = graspBaseData.GetSysNo(DBName, UserCode, GraspBaseDataEnum.Btype, Request["Id"]);

                // Newest LastTime comes first.
                DataTable dt = DbHelperSQL.GetInstance().GetDatabase(DBName).Query("select * from MG_Bus_BtypeImage where TypeSysNo=" + BtypeSysNo.ToString() + " order by LastTime desc").Tables[0];

                return Content(JsonConvert.SerializeObject(dt));
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }


        /// <summary>
        /// 生成二维码图片
        /// </summary>
        public ActionResult QRCode()
        {
            DataTable dt = DbHelperSQL.GetInstance().GetDatabase(DBName).Query("select top 1 Name, Address, Phone from MG_Sys_Company").Tables[0];
            if (dt.Rows.Count > 0)
            {
                ViewBag.Name = dt.Rows[0]["Name"];
                ViewBag.Address = dt.Rows[0]["Address"];
                ViewBag.Phone = dt.Rows[0]["Phone"];
            }

            // The file name is DBName directly followed by UserCode, giving each database and user
            // pair its own image.
            if (!System.IO.File.Exists(Server.MapPath("~/QRCode/" + DBName + UserCode + ".jpg")))
            {
                ViewBag.HasQRCode = "0";
            }
            else
            {
                ViewBag.HasQRCode = "1";
                // The current millisecond (0–999) varies the URL between requests, so browsers
                // tend to refetch a regenerated image.
                ViewBag.QRCodeUrl = string.Concat(new string[] { "/QRCode/", DBName, UserCode, ".jpg?t=", DateTime.Now.Millisecond.ToString() });
            }
            return View();
        }

    }

}
