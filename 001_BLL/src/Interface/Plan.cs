/*
 * Handles project plan records. Add passes an insert on and returns the data layer's integer
 * result. GetModelList fetches a DataSet filtered by a raw where-clause and turns its first table
 * into Model.Plan objects through DataTableToList.
 */
using DBUtility.PhoneInterface;
using Model;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// Plan_Type
    /// </summary>
    public partial class Plan : BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.Plan dal = new DBUtility.PhoneInterface.Plan();
        public Plan()
        {
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="DbName">库名</param>
        /// <param name="model">项目方案实体类</param>
        /// <returns></returns>
        public new int Add(string DbName, Model.Plan model)
        {
            return dal.Add(DbName, model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Plan> GetModelList(string DbName, string strWhere)
        {
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only Tables[0] is read. strWhere is passed through unchanged, so callers must build
            // and escape it themselves, as GetZTCode does.
            return DataTableToList(ds.Tables[0]);
        }
    }
}
