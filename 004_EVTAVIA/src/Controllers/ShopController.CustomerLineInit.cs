/*
 * Serves the three cascading dropdowns used for batch sampling, and the soft delete of classify
 * directory entries. Loading runs as a chain. Customer lines are queried first. The first line's
 * CustomerCode then selects its classify entries, and the first classify entry's LodeGuid selects
 * its product types. The two narrower endpoints restart the chain at the classify step or the type
 * step. Every endpoint catches exceptions and returns a JSON string built by DataContract
 * serialization, so callers read the code and msg fields.
 */
using DBUtility;
using static Model.Web_Query;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Http;
namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {

        #region 批量采样下拉有三个接口
        /*
        customerline  推物线
        customerclassify  分类目录
        customertype   产品类型
        */

        /// <summary>
        /// 初始化页面（查询推物线、分类目录和产品类型）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public string GetCustomerLineInitData(CustomerLineUser data)
        {
            // The defaults describe an empty result, with counts at zero and tables null, so any
            // early return still serializes a complete object.
            ReturnCustomerLineData model = new ReturnCustomerLineData();

            model.code = ReturnDataCode.b000;
            model.sumcustomer = 0;
            model.customerline = null;
            model.sumlodeclassify = 0;
            model.customerclassify = null;
            model.customerbtype = null;


            try
            {
                // row, status and errorInfo are shared out targets for all three queries, so each
                // value must be copied into the model before the next query overwrites it.
                int row = 0;
                int status = 0;
                String errorInfo = "";
                //查询推物线
                DataTable dtCustomerLine = BLLCustomerLine.GetTable(this, data, out row, out status, out errorInfo);
                // A b001 status stops the chain with the query's error text in msg, and no later
                // query runs.
                if (status == ReturnDataCode.b001)
                {
                    model.msg = errorInfo;
                    return JSONHelper.DataContractJsonSerialize(model);
                }

                // With no customer lines there is no key for the next two queries, so the response
                // goes back with classify and type data still null.
                if (GlobalInfo.toInt(dtCustomerLine.Rows.Count) == 0)
                {
                    model.code = ReturnDataCode.b000;
                    return JSONHelper.DataContractJsonSerialize(model);
                }

                model.customerline = dtCustomerLine;
                // row holds the total from the customer line query. It is saved here because the
                // classify query below writes row again.
                model.sumcustomer = row;

                CustomerLineLode lodedata = new CustomerLineLode();
                // Only the first customer line seeds the classify lookup. If its CustomerCode
                // reads as empty, the key passed on is "".
                lodedata.customercode = String.IsNullOrEmpty(dtCustomerLine.Rows[0]["CustomerCode"].ToObjString()) ? "" : dtCustomerLine.Rows[0]["CustomerCode"].ToObjString();

                DataTable dtCustomerLodeClassify = BLLCustomerLodeClassify.GetTable(this, lodedata, out row, out status, out errorInfo);
                if (status == ReturnDataCode.b001)
                {
                    model.code = ReturnDataCode.b001;
                    model.msg = errorInfo;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                // An empty classify list ends the chain here, with customer lines filled but type
                // data null.
                if (GlobalInfo.toInt(dtCustomerLodeClassify.Rows.Count) == 0)
                {
                    model.code = ReturnDataCode.b000;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                model.customerclassify = dtCustomerLodeClassify;
                model.sumlodeclassify = row;

                CustomerLineBtype typedata = new CustomerLineBtype();
                // The first classify row's LodeGuid decides which product types load, so the
                // initial page shows the types of the first entry under the first customer line.
                typedata.lodeguid = String.IsNullOrEmpty(dtCustomerLodeClassify.Rows[0]["LodeGuid"].ToObjString()) ? "" : dtCustomerLodeClassify.Rows[0]["LodeGuid"].ToObjString();

                // No empty check follows this query, so an empty type table is returned as it is.
                DataTable dtCustomerBtype = BLLCustomerLodeBtype.GetTable(this, typedata, out row, out status, out errorInfo);
                if (status == ReturnDataCode.b001)
                {
                    model.code = ReturnDataCode.b001;
                    model.msg = errorInfo;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                model.customerbtype = dtCustomerBtype;

                model.code = ReturnDataCode.b000;
                return JSONHelper.DataContractJsonSerialize(model);
            }
            catch (Exception ex)
            {
                // msg gets the exception text from GetErrorInfo, while code keeps whatever was
                // assigned before the failure.
                model.msg = GlobalInfo.GetErrorInfo(ex);
                return JSONHelper.DataContractJsonSerialize(model);
            }

        }


        /// <summary>
        /// 查询推物线分类目录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public string GetCustomerLineInitLodeData(CustomerLineLode data)
        {
            // Repeats the classify and type steps of GetCustomerLineInitData for a caller-supplied
            // CustomerLineLode, and leaves the customer line fields unset in the response.
            ReturnCustomerLineData model = new ReturnCustomerLineData();

            model.code = ReturnDataCode.b000;
            model.sumlodeclassify = 0;
            model.customerclassify = null;
            model.customerbtype = null;


            try
            {
                int row = 0;
                int status = 0;
                String errorInfo = "";


                DataTable dtCustomerLodeClassify = BLLCustomerLodeClassify.GetTable(this, data, out row, out status, out errorInfo);
                if (status == ReturnDataCode.b001)
                {
                    model.code = ReturnDataCode.b001;
                    model.msg = errorInfo;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                if (GlobalInfo.toInt(dtCustomerLodeClassify.Rows.Count) == 0)
                {
                    model.code = ReturnDataCode.b000;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                model.customerclassify = dtCustomerLodeClassify;
                // row is taken from the classify query before the type query reuses it.
                model.sumlodeclassify = row;

                CustomerLineBtype typedata = new CustomerLineBtype();
                typedata.lodeguid = String.IsNullOrEmpty(dtCustomerLodeClassify.Rows[0]["LodeGuid"].ToObjString()) ? "" : dtCustomerLodeClassify.Rows[0]["LodeGuid"].ToObjString();

                DataTable dtCustomerBtype = BLLCustomerLodeBtype.GetTable(this, typedata, out row, out status, out errorInfo);
                if (status == ReturnDataCode.b001)
                {
                    model.code = ReturnDataCode.b001;
                    model.msg = errorInfo;
                    return JSONHelper.DataContractJsonSerialize(model);
                }
                model.customerbtype = dtCustomerBtype;

                model.code = ReturnDataCode.b000;
                return JSONHelper.DataContractJsonSerialize(model);
            }
            catch (Exception ex)
            {
                model.msg = GlobalInfo.GetErrorInfo(ex);
                return JSONHelper.DataContractJsonSerialize(model);
            }

        }
        /// <summary>
        /// 查询推物线分类目录产品类型数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public string GetCustomerLineInitBtypeData(CustomerLineBtype data)
        {
            ReturnCustomerLineData model = new ReturnCustomerLineData();

            model.code = ReturnDataCode.b000;
            model.customerbtype = null;


            try
            {
                int row = 0;
                int status = 0;
                String errorInfo = "";

                // Unlike the other two endpoints, this one does not check status, so the table is
                // returned as the query gives it and errorInfo is not copied into msg.
                DataTable dtCustomerBtype = BLLCustomerLodeBtype.GetTable(this, data, out row, out status, out errorInfo);
                model.customerbtype = dtCustomerBtype;
                model.code = ReturnDataCode.b000;
                return JSONHelper.DataContractJsonSerialize(model);
            }
            catch (Exception ex)
            {
                model.msg = GlobalInfo.GetErrorInfo(ex);
                return JSONHelper.DataContractJsonSerialize(model);
            }

        }
        #endregion

        #region 删除分类目录


        /// <summary>
        /// 删除分类目录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public string DeleteCustomerLineLode(DeleteCustomerLineLodeModel data)
        {
            WebResResult result = new WebResResult();


            result.code = ReturnDataCode.b000;
            try
            {
                #region 数据验证
                // Only an exactly empty lode string is rejected here, and the response reports the
                // problem through msg alone while code stays b000.
                if (data.lode == String.Empty)
                {
                    result.msg = "传递的错误数据";

                    return JSONHelper.DataContractJsonSerialize(result);
                }
                #endregion

                #region 软删除分类目录
                // lode carries JSON that becomes the parameter object for both statements, so it
                // must supply the value bound to @Lodeguid.
                object Param = JSONHelper.DataContractJsonDeserializeByJson(data.lode.ToString());
                string[] SQLList = new string[2];
                // This is a soft delete: rows are flagged IsDelete=1 and kept. @Lodeguid is split
                // on commas, so one call can flag several entries; for example, "a,b" marks both a
                // and b.
                SQLList[0] = @" update OMS_CustomerLineLode set IsDelete=1  where Lodeguid in " +
                                " (select item from dbo.FuncSplit(@Lodeguid, ',')) ";
                //父节点的类型也要处理
                SQLList[1] = @" update OMS_CustomerLineLodeBtype set IsDelete=1  where LodeGuid in " +
                                " (select item from dbo.FuncSplit(@Lodeguid, ',')) ";

                // Both updates run as one batch through a single ExecuteNonQuery call with the
                // shared parameter. The batch flags the classify entries and the product types
                // stored under them. Each statement starts and ends with a space, so joining them
                // needs no separator.
                string SQL = string.Concat(SQLList);

                DbContext help = DbContextFactory.Create(this);
                try
                {
                    int r = help.ExecuteNonQuery(SQL, Param);
                    result.code = ReturnDataCode.b000;
                    return JSONHelper.DataContractJsonSerialize(result);
                }
                finally
                {
                    // Disposing in finally releases the context whether the batch succeeds or
                    // throws.
                    if (help != null) help.Dispose();
                }

                #endregion

            }
            catch (Exception ex)
            {

                // Error details go into data, while msg carries the fixed failure text.
                result.data = GlobalInfo.GetErrorInfo(ex);
                result.msg = "删除分类目录失败";
                return JSONHelper.DataContractJsonSerialize(result);
            }
        }

        #endregion
    }
}
