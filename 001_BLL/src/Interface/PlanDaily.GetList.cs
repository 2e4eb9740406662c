using System.Data;

namespace BLL.Interface
{
    public partial class Plan
    {
        /// <summary>The plans of the database that match the filter, as the data layer returns them.</summary>
        public DataSet GetList(string DbName, string strWhere)
        {
            return dal.GetList(DbName, strWhere);
        }
    }

    public partial class Daily
    {
        /// <summary>The daily reports of the database that match the filter, as the data layer returns them.</summary>
        public DataSet GetList(string DbName, string strWhere)
        {
            return dal.GetList(DbName, strWhere);
        }
    }
}
