/*
 * Builds the page for setting category attributes on a shop's commodities. After the admin check
 * it reads the shop ID and store type from the request and uses them in every query. It then loads
 * the category lists, the shop's margin settings and up to 100 commodities still missing both
 * kqnrm fields. All of these reach the view only through ViewData.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Services;
using System.IO.Compression;
using System.Security.Cryptography;
using NPOI.SS.Util;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>商品分类属性设置页面</summary>
        /// <returns></returns>
        public ActionResult AddMorePtypeShow()
        {
            // 获取登录信息判断权限
            if (CheckAdmin() == false)
            {
                // Non-admins are redirected before any request value is read or any query runs.
                return RedirectToAction("NoLogin", "ParkPortrait");
            }
            string Userid = UserID;

            string ShopID = base.Request.Params["ShopId"].ToString().Trim();
            string STORETYPE = base.Request.Params["storetype"].ToString().Trim();

            ViewData[ "ptypes" ] = this.bll.GetCommgroup4(ShopID, this.COMMGROUPTYPE, "5", STORETYPE);

            ViewData[ "ShopID" ] = ShopID;
            ViewData[ "storetype" ] = STORETYPE;

            // The shop row must exist, because Rows[0] is read without a check and an unknown ID
            // would throw.
            var sql = "select  I_Remark1 kqnrm1,I_Remark2 kqnrm2,Gross_margin_cycle ssptts,Plan_Normal_Profit_Margin jhzcxszjl from A_shopmanage where ID = @ShopID";
            var tables = DbHelperSQL.Query(sql, new SqlParameter("@ShopID", ShopID)).Tables[ 0 ];

            // Turns the planned margin percentage into a cost ratio, so 30 becomes (100 - 30) /
            // 100 = 0.7; the result is kept on ml and published under two keys.
            ml.jhzcxszjl = (100 - decimal.Parse(tables.Rows[ 0 ][ "jhzcxszjl" ].ToString())) / 100;
            ViewData[ "machininessjs" ] = ml.jhzcxszjl;
            ViewData[ "g_m_c" ] = tables.Rows[ 0 ][ "ssptts" ];
            ViewData[ "machininess" ] = ml.jhzcxszjl;

            var ptypes1 = bll.WltCommgroup("", ShopID, this.COMMGROUPTYPE, "1", STORETYPE);//商品一级分类数据

            var ptypes1s = new List<Model.ViewModel.OptionTree>();

            // Stays "0" when there are no first-level categories; otherwise it takes the first
            // category's code as the default selection.
            var ptypesn1 = "0";
            if (ptypes1 != null && ptypes1.Count() > 0)
            {
                foreach (var p in ptypes1)
                {
                    ptypes1s.Add(new Model.ViewModel.OptionTree() { id = p.CLASSCODE, text = p.FATHERNAME });
                }

                ptypesn1 = ptypes1[0].CLASSCODE;

            }
            ViewData[ "vipdz" ] = ptypesn1;
            var categoryTree = new Model.ViewModel.BootstrapTree() { highlightSelected = true, selectedIcon = "fa fa-check", tagsClass = "label-primary", data = ptypes1s };
            ViewData[ "ptypes1" ] = categoryTree;//商品一级分类

            // Picks this shop's undeleted commodities whose barcode starts with the shop ID and
            // whose cost is above zero, with both kqnrm fields null or empty.
            var sqlsss = "select top 100 Barcode,isnull(Commodity_update_time,'') Commodity_update_time,isnull(Update_people,'') Update_people,CommName,ptype,supplier,InPrice,isnull(kqnrm1,'') kqnrm1,isnull(kqnrm2,'') kqnrm2,AreaId from V_Commodity where 1=1 ";
            sqlsss += " and Deleted='0' ";
            sqlsss += " and ShopID=@ShopID";
            sqlsss += " and Barcode like @ShopID + '%'";//只能修改自己库中的码
            sqlsss += " and InPrice>0";//成本价要大于0
            sqlsss += " and  (kqnrm1 is null or kqnrm1='')";
            sqlsss += " and  (kqnrm2 is null or kqnrm2='')";

            var dss = DbHelperSQL.Query(sqlsss, new SqlParameter("@ShopID", ShopID));

            // An empty result is passed to the view as null, not as an empty DataSet.
            if (dss.Tables[ 0 ] != null && dss.Tables[ 0 ].Rows.Count > 0)
            {
                ViewData[ "PTypeMaxCom" ] = dss;
            }
            else
            {
                ViewData[ "PTypeMaxCom" ] = null;
            }

            ViewData[ "UserID" ] = Userid;

            return View();
        }
    }
}
