/*
 * Returns the bill-type rows of one bill and handles rebuilding or deleting its promotion types,
 * each action reading the current user and passing the work to comdb. GetHttpPtype settles one bar
 * flag from a permission check and the user's stored filter for the bill-edit page, then uses that
 * flag both to query the rows and to tell the client.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {

        /// <summary>
        /// 获得单据类型
        /// </summary>
        /// <param name="billNid">单据id</param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="page">第几页</param>
        /// <returns></returns>
        public ActionResult GetHttpPtype(string billNid, int pagesize, int page)
        {
            UserInfo userInfo = GetUserInfo();
            bool ishasbar=Hc318page2method.HasRight(userInfo, Hc318page2.ShopHttpBillEdit);
            //geth312page2sql方法，获取主表sql脚本
            var isHaveData = userInfo.h312page2sql.FirstOrDefault(f => f.PageID == Hc318page2.ShopHttpBillEdit.ToString()&&f.TableType == 1);
            if(isHaveData!=null)
            {
                if(ishasbar==true)
                {
                    // With the right granted, the flag stays true only when the stored filter
                    // matches the company-and-year condition exactly, spaces included.
                    ishasbar = isHaveData.Sqlwhere.Equals(" Company='{BaseDataCompanyId}' and Year='{BaseDataYear}' ") ? true : false;
                }
                else
                {
                    // Without the right the rule inverts: that exact filter keeps the flag false,
                    // and any other filter sets it true.
                    ishasbar = isHaveData.Sqlwhere.Equals(" Company='{BaseDataCompanyId}' and Year='{BaseDataYear}' ") ? false : true;
                }
            }
            bool isPhoneCheck =Hc318page2method.CommitPhoneCheck(userInfo, ishasbar, Hc318page2.ShopHttpBillEdit, CommitPhoneNumber.AgainCheck);
            int total = 0;
            // The same flag drives both the query and the reply, and total comes back through ref
            // for paging.
            DataTable dt = comdb.DataTableList(userInfo, billNid, pagesize, page, ref total,false, ishasbar);
            var result = new AjaxTableResult<object>();
            result.SetData(dt);
            result.SetTotal(total);
            result.SetIsHaveBar(ishasbar);
            result.SetIsCommitPhoneCheck(isPhoneCheck);
            return Json(result.ToTableResult());
        }

        /// <summary>
        /// 添加促销类型
        /// </summary>
        /// <param name="billNid"></param>
        /// <returns></returns>
        public ActionResult SavePromoHttpPtpype(string billNid)
        {
            UserInfo userInfo= GetUserInfo();
            // Clearing runs first and its boolean is ignored, so the reply reflects only the
            // update step.
            comdb.ClshHttpPromoPtype(userInfo, GetBaseDataEnumCategory());
            return comdb.UpdateAllPromoType(billNid, userInfo, GetBaseDataEnumCategory()) ? Json("保存成功") : Json("保存失败");
        }

        /// <summary>
        /// 删除单据类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="billnid"></param>
        /// <returns></returns>
        public ActionResult DelHttpPtype(string typeid, string billnid)
        {
            UserInfo userInfo= GetUserInfo();
            return comdb.DelHttpPtype(typeid, billnid, userInfo, GetBaseDataEnumCategory()) ? Json("保存成功") : Json("保存失败");

        }



    }
}
