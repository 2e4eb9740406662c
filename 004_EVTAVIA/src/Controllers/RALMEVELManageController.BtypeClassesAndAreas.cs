/*
 * Serves the back-office pages and AJAX endpoints for two hierarchical lists, business type
 * classes and business type areas, each with its own region of near-identical actions. Each list
 * has a page action returning its view, a paged JSON listing keyed by a parent ID, add and edit
 * actions, a parent lookup for moving up a level, and a usage check before deletion. Every action
 * forwards the current Userid to the classBusiness or areaBusiness objects and writes their string
 * result back as plain content. IfUseBtypeArea is the one action that queries the database
 * directly, opening and disposing its own MySQL context.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Model;
using BLL;
using DBUtility;
using DBUtility.WEBEditionName;
using System.Linq.Expressions;
using ClassLibraryMD;


namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        #region 行程行业类型
        public ActionResult BTypeClass()
        {
            return View();
        }

        public ActionResult GetBTypeClass(int pagesize, int page, string parID)
        {
            int dataCount = 0;
            // dataCount is filled through the out parameter with the total across all pages, while
            // dt holds only the requested page.
            DataTable dt = classBusiness.GetTypelist(DbContext, Userid, pagesize, page, parID, out dataCount);
            AjaxTableResult<object> result = new AjaxTableResult<object>();
            result.List = dt;
            // IsSuccess reflects only whether this page has rows, so an empty page reports false
            // even when TotalRecordCount is nonzero.
            result.IsSuccess = dt.Rows.Count > 0;
            result.TotalRecordCount = dataCount;
            return Content(JSONhelper.ObjectToJSON(result));
        }

        public ActionResult EditOrAddBtypeClass()
        {
            return View();
        }

        //添加
        public ActionResult AddBtypeClasss(string parentTypeID, string fullName, string userCode, string comment, string typeimg)
        {
            // The W_NotConfigedTips text is stripped from userCode before it is saved; a null
            // userCode throws here before the business layer is reached.
            return Content(classBusiness.CreateWLTBTypeClass(Userid, parentTypeID, fullName, userCode.Replace(SysConst.W_NotConfigedTips, ""), comment, typeimg));
        }

        //编辑
        public ActionResult EditBtypeClasss(string typeID, string fullName, string userCode, string comment, string typeimg)
        {
            return Content(classBusiness.UpdateWLTBTypeClass(Userid, typeID, fullName, userCode.Replace(SysConst.W_NotConfigedTips, ""), typeimg, comment));
        }

        //返回顶级
        public ActionResult BackBtypeClass(string parid)
        {
            // Returns the result of GetParentTypeID for parid so the client can go back up one
            // level of the tree.
            return Content(classBusiness.GetParentTypeID(Userid, parid));
        }

        //删除
        public ActionResult DelBtypeClass(string typeID)
        {
            // Answers ReturnRESLess when BTypeClassIfUse reports the class as in use, otherwise
            // ReturnRESRight.
            return Content(classBusiness.BTypeClassIfUse(Userid, typeID) ? SysConst.ReturnRESLess : SysConst.ReturnRESRight);
        }
        #endregion

        #region 行程发布区域
        public ActionResult BTypeArea()
        {
            return View();
        }

        public ActionResult GetBTypeArea(int pagesize, int page, string parID)
        {
            int dataCount = 0;
            // Same paging contract as GetBTypeClass, backed by areaBusiness instead.
            DataTable dt = areaBusiness.GetBTypeArea(DbContext, Userid, pagesize, page, parID, out dataCount);
            AjaxTableResult<object> result = new AjaxTableResult<object>();
            result.List = dt;
            result.IsSuccess = dt.Rows.Count > 0;
            result.TotalRecordCount = dataCount;
            return Content(JSONhelper.ObjectToJSON(result));
        }

        public ActionResult EditOrAddBtypeArea()
        {
            return View();
        }

        //添加
        public ActionResult AddBtypeArea(string parentTypeID, string fullName, string userCode, string comment, string deliveryUser, string pageType)
        {
            return Content(areaBusiness.CreateWLTBTypeArea(Userid, parentTypeID, fullName, userCode.Replace(SysConst.W_NotConfigedTips, ""), comment, deliveryUser, pageType));
        }

        //编辑
        public ActionResult EditBtypeArea(string typeID, string fullName, string userCode, string comment, string deliveryUser)
        {
            return Content(areaBusiness.UpdateWLTBTypeArea(Userid, typeID, fullName, userCode.Replace(SysConst.W_NotConfigedTips, ""), comment, deliveryUser));
        }

        public ActionResult IfUseBtypeArea()
        {
            // This context is separate from the shared DbContext used for the GUID lookup below,
            // and it is released in the finally block on every return path.
            DbContext db = SqlDbContextTools.GetBackendNotUseResolverMySqlDbContext(Userid);
            try
            {
                string sqlcount = "";
                // An Xzr role counts rows for its own RoleZoneID only; other users count rows for
                // every area whose FatherFullID contains the area GUID, taking in nested areas at
                // any depth.
                if (Requester.IsXzrRole())
                {
                    sqlcount = ClassLibraryMD.McdHelper.FormatString(" SELECT count(*) FROM belrator_biztype_date a LEFT JOIN belrator_productfixedband_base b ON a.PID = b.ProductID OR a.FixedID = b.BandID WHERE b.BIDType NOT IN ('M460cb55b076d418c9bc01f98e05f4b46') AND a.TypeAreaID = '{0}' ", Requester.RoleZoneID);
                }
                else
                {
                    sqlcount = ClassLibraryMD.McdHelper.FormatString(" SELECT count(*) FROM belrator_biztype_date a LEFT JOIN belrator_productfixedband_base b ON a.PID = b.ProductID OR a.FixedID = b.BandID WHERE b.BIDType NOT IN ('M460cb55b076d418c9bc01f98e05f4b46') AND a.TypeAreaID IN (SELECT TypeAreaID FROM belrator_typearea_base WHERE FatherFullID LIKE '%{0}%') ", graspBaseData.GetGUID(DbContext, GraspBaseDataEnum.TypeAreaEnum));
                }
                // The scalar is parsed to an int; any positive count makes the action answer
                // ReturnRESLess, and zero answers ReturnRESRight.
                int count = McdHelper.IntParse(db.ExecuteScalar(sqlcount));
                if (count > 0)
                {
                    return Content(SysConst.ReturnRESLess);
                }
                return Content(SysConst.ReturnRESRight);
            }
            finally
            {
                if (db != null)
                {
                    SqlDbContextTools.DisposeMySqlDbContext(db);
                }
            }
        }

        //返回顶级
        public ActionResult BackBtypeArea(string parid)
        {
            return Content(areaBusiness.GetParentTypeID(Userid, parid));
        }

        //删除
        public ActionResult DelBtypeArea(string typeID)
        {
            // Mirrors DelBtypeClass, using BTypeAreaIfUse to choose between ReturnRESLess and
            // ReturnRESRight.
            return Content(areaBusiness.BTypeAreaIfUse(Userid, typeID) ? SysConst.ReturnRESLess : SysConst.ReturnRESRight);
        }
        #endregion
    }

}
