/*
 * Loads business-trip reimbursement rows for one page of an edition's database. When the result is
 * large, it rewrites two date columns as text. It returns the rows in a one-element list under the
 * "junor_forminfo" key.
 */
using BLL.Auth;
using static Model.JsonClass;
using System;
using System.Data;
using System.Linq;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public class GetBtypeSignDataBLL : BaseInterfaceBLL
    {
        public GetBtypeSignDataBLL()
            : base()
        {

        }


        /// <summary>
        /// 获取出差报销信息
        /// </summary>
        public HashObjectList GetBusinessTripData(GetBusinessTripDataObject Model)
        {
            string editionname = Model.EditionName;
            int pageSize = BaseInterfaceBLL.NewPageSize;
            // Converts the 1-based page number in Model.start to a row offset: with a page size of
            // 20, start "3" gives (3 - 1) * 20 = 40.
            int start = (Convert.ToInt32(Model.start) - 1) * pageSize;
            int isCrossPage = 0;
            HashObjectList ContactsList = new HashObjectList();
            HashObject ContactsObject = new HashObject();
            // isCrossPage goes in by reference together with the page size and offset, so
            // GetBusinessTripDataLogic receives both the page window and this flag.
            DataTable data = GetBusinessTripDataLogic(DBUtility.DBFactory.GetDBHelper(editionname), Model, ref isCrossPage, pageSize, start);
            
            // Only a result of more than 2000 rows gets its Portraitcode and Partnertypestr values
            // rewritten as "yyyy-MM-dd hh:mm" strings; empty cells become empty strings, and
            // smaller results keep the values as loaded.
            if (Convert.ToInt32(data.Rows.Count) > Convert.ToInt32("2000"))
            {
                foreach (DataRow row in data.Rows)
                {
                    
                    DataRow dr = row;
                    string portraitcode = "Portraitcode";
                    string portraitcodestr = string.IsNullOrEmpty(dr["Portraitcode"].ToString()) ? "" : Convert.ToDateTime(dr["Portraitcode"].ToString()).ToString("yyyy-MM-dd hh:mm");
                    dr[portraitcode] = portraitcodestr;
                    DataRow dr1 = row;
                    string partnertypestr = "Partnertypestr";
                    string partnertypestrvalue = string.IsNullOrEmpty(dr1["Partnertypestr"].ToString()) ? "" : Convert.ToDateTime(dr1["Partnertypestr"].ToString()).ToString("yyyy-MM-dd hh:mm");
                    dr1[partnertypestr] = partnertypestrvalue;
                }
            }
            ContactsObject.Add("junor_forminfo", new Public().GetJunorList(data));
            ContactsList.Add(ContactsObject);
            return ContactsList;
        }
        
        
    }
}
