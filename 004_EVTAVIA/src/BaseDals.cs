using System;
using System.Data;

namespace EVTAVIA
{
    /// <summary>The shops (cus_customer) of an account set, as the shop pages read them.</summary>
    public static class BaseDals
    {
        public static class ShopTableDal
        {
            /// <summary>The shops of the line (lodeid) whose number or name holds the search text.</summary>
            public static DataTable GetAllDataTableCache(string lodeId, string searchKey, string dbName)
            {
                return WebDb.TableOf(dbName, "select * from cus_customer where is_delete=0 and lodeid=@lodeId and (@searchKey='' or num like '%'+@searchKey+'%' or name like '%'+@searchKey+'%')",
                    new { lodeId = lodeId ?? "", searchKey = searchKey ?? "" });
            }

            /// <summary>The shops of the numbers, given as one literal list: a','b','c (quotes doubled inside).</summary>
            public static DataTable GetModelsByCache(string models, string dbName)
            {
                string[] nums = Array.ConvertAll((models ?? "").Split(new[] { "','" }, StringSplitOptions.None), n => n.Replace("''", "'"));
                Dapper.DynamicParameters p = new Dapper.DynamicParameters();
                p.Add("nums", nums);
                return WebDb.TableOf(dbName, "select * from cus_customer where is_delete=0 and num in @nums", p);
            }
        }
    }
}
