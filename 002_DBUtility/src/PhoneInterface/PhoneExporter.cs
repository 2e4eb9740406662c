/*
 * Routes category and part inserts through the part interface. Each override records SqlNo in a
 * list created on first use, then calls the base method.
 */
using static Model.JsonClass;
using System.Collections.Generic;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 工厂模式4.23更新
    /// </summary>
    partial class CMPJ_19_0 : LegacyPhoneExporter
    {
        public CMPJ_19_0()
        {

        }

        #region 品名

        public override List<object> AddBtype(AddNewBtypeRootObject model, string UpdateReason, string Distance, string DataType)
        {
            //品名支持走制件接口
            if (insertBtype == null)
            {
                // The list is created only once, so entries accumulate across calls.
                insertBtype = new List<object>();
            }

            insertBtype.Add(SqlNo);
            // UpdateReason, Distance and DataType are not forwarded; empty strings are passed
            // instead.
            return base.AddBtype(model, "", "", "");
        }

        #endregion 品名

        #region 制件
        /// <summary>
        /// 新增制件修改制件
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            //制件支持走制件接口
            if (insertPtype == null)
            {
                // Same lazy creation as for categories, so part entries also accumulate across
                // calls.
                insertPtype = new List<object>();
            }

            insertPtype.Add(SqlNo);
            return base.InsertPtype(UPback);
        }
        #endregion
    }
}
