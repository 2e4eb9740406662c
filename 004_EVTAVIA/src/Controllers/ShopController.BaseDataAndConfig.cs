namespace EVTAVIA.Controllers
{
    public partial class ShopController
    {
        /// <summary>The in/out bills' goods.</summary>
        private HttpBillDal comdb { get { return new HttpBillDal(EditionName); } }

        /// <summary>The base data a period's import reads the goods from.</summary>
        private System.Collections.Generic.List<DBUtility.GraspBaseDataEnum> GetBaseEnumerationList() { return new System.Collections.Generic.List<DBUtility.GraspBaseDataEnum> { GetBaseDataEnumCategory() }; }

        private DBUtility.GraspBaseData GetGraspBaseData() { return new DBUtility.GraspBaseData(); }

        /// <summary>The account set's settings (SystemConfig) by key.</summary>
        private System.Collections.Generic.Dictionary<string, SystemConfigItem> GetAllConfig()
        {
            var all = new System.Collections.Generic.Dictionary<string, SystemConfigItem>();
            foreach (System.Data.DataRow row in WebDb.TableOf(DBName, "select ConfigKey, ConfigValue from SystemConfig").Rows)
                all[System.Convert.ToString(row["ConfigKey"])] = new SystemConfigItem { ConfigValue = System.Convert.ToString(row["ConfigValue"]) };
            return all;
        }

        public class SystemConfigItem { public string ConfigValue { get; set; } }

        /// <summary>The base data the bills' goods come from: the distribution bills' detail.</summary>
        private DBUtility.GraspBaseDataEnum GetBaseDataEnumCategory() { return DBUtility.GraspBaseDataEnum.VDistrBillD; }
    }
}
