/*
 * Fetches location-related data from a remote service and declares data classes that are nested in
 * the base class. GetGPSAPI serializes the request model to JSON and builds a GraspPayData
 * carrying configured ids and a signature. It posts both to a configured base URL plus the GPS API
 * path and reads a ResultMsg back. On a success code it returns the KeyValue from the inner
 * result; otherwise it returns an empty string and reports the service message through the ref
 * parameter. PTypePlanData's constructor gives most fields non-null defaults, and ResultCode and
 * ResModel are plain holders.
 */
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Model;
using WLT_PAY;





namespace DBUtility.WEBEditionName
{
    /// <summary>
    ///	WEB版账套名称基础类
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {     
  
        
        
        /// <summary>
        /// 获取经纬度相关信息
        /// </summary>
        public string GetGPSAPI(GetGPSAPIModel model, ref string resultmessage)
        {
            // Starts empty and is changed only on the success branch, so any failure returns an
            // empty string.
            string retData = string.Empty;
          // The whole request model becomes the JSON body, sent alongside the signed payload.
          string   req = JsonClass.SerializeObject(model);
            GraspPayData payData = new GraspPayData();
            // Note the pairing as written: mch_id is filled from the APP_ID setting and appid from
            // the APP_KEY setting.
            payData.mch_id =ConfigHelper.Get(PayConstant.APP_ID);
            payData.appid = ConfigHelper.Get(PayConstant.APP_KEY);
            // The query string repeats the appid and adds the local time at the call in
            // "yyyy-MM-dd HH:mm:ss" form, after the configured base URL and the GPS API path.
            string url =ConfigHelper.Get(PayConstant.C_URL) + PayAPIConstant.API_GetGPSAPI+"?appid=" + payData.appid+ "&time=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The signature is computed only after mch_id and appid are set, so whatever fields
            // Sign reads already hold their values. It is keyed with the C_KEY setting.
            payData.sign = new SignUtil().Sign(payData, ConfigHelper.Get(PayConstant.C_KEY));
         
            // The signed payload and the serialized model go in one HTTPS POST, and the raw
            // response text comes back as a string.
            string str = Util.HttpsPost(url, payData, req);
            // The outer envelope is parsed first; its result member is itself JSON text that is
            // parsed again below.
            ResultMsg code = JsonConvert.DeserializeObject<ResultMsg>(str);
            // string.Equals compares ordinally, so the code must match PayConstant.StatusCode
            // exactly, including case.
            if (string.Equals(code.code, PayConstant.StatusCode))
            {
              // The second parse turns the result string into an OnlyKeyValue, whose KeyValue is
              // the value handed back.
              OnlyKeyValue model2=  JsonClass.DeserializeObject<OnlyKeyValue>(code.result);
              retData = model2.KeyValue;
            }
            else
            {
                // resultmessage is written only here; on success it keeps whatever the caller
                // passed in. For example, a non-matching code with message "x" gives a return of
                // "" and a resultmessage of "x".
                resultmessage = code.message;
            }
            // On success a KeyValue that is itself empty is indistinguishable from a failure by
            // the return value alone; resultmessage tells them apart.
            return retData;
        }

        public partial class ResultCode
        {
            /// <summary>
            /// 状态码 1：正确；-1：错误
            /// </summary>
            public string ResCode { get; set; }

            /// <summary>
            /// 数据包
            /// </summary>
            public string ResMessage { get; set; }

            /// <summary>
            /// 返回数据体
            /// </summary>
            public string ResData { get; set; }
        }

        /// <summary>
        /// 请求支付内部方法与请求体
        /// </summary>
        public class ResModel
        {
            /// <summary>
            /// 需要请求的方法
            /// </summary>
            public string Method { get; set; }

            /// <summary>
            /// 请求内容
            /// </summary>
            public string ReqData { get; set; }

        }

        /// <summary>
        /// 签约方案明细表,点击连赠方案及零售件放陈列方案,可实时浏览该方案赠品的着落状况
        /// </summary>
        public partial class PTypePlanData
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            public PTypePlanData()
            {
                // PTypeRecID is set here and set again to string.Empty below; both leave it empty.
                this.PTypeRecID = "";

                // An empty list rather than null lets callers add members or iterate without a
                // null check.
                this.ParticipateMember = new List<string>();
                this.Participate = false;
                this.IsParent = false;
                this.BackParticipate = false;
                // Sonnum and PercentageRatio are not set in this constructor, so they keep the int
                // default 0, and CreateLoginID stays null.
                this.SysID = 0;
               
                this.PTypeRecID = string.Empty;
                this.PTypeID = string.Empty;
                this.ParID = string.Empty;

                this.DefPercentageWay = string.Empty;
                this.DefPercentageContent = string.Empty;
                // 0 is the mode the property's own comment describes as using the defined plan
                // items directly.
                this.UsePlan = 0;
                this.UsePlanTypeName = string.Empty;
                this.PercentageWay = string.Empty;
                this.PTypeName = string.Empty;
                this.UserCode = string.Empty;
                this.NamePy = string.Empty;
                this.Level = string.Empty;
                this.Comment = string.Empty;
                this.PercentageBillID = string.Empty;   
                this.GiftParticipate = false;
                // 0 is the standard-quantity setting according to the property's comment.
                this.QtyWayUnit = 0;      
                this.CostingMethod = string.Empty;
                this.ReferencePriceType = string.Empty;
                this.OrderBillReferencePriceType = string.Empty;
                // Both total ratios start at 0 for the sale and return sides until a percentage
                // setup fills them.
                this.SalePercentageTotalRatio = 0;
                this.BackPercentageTotalRatio = 0;
                // The recovery display is off by default.
                this.IsShowRecovery = false;
            }
         
            /// <summary>
            /// 行标识自动编号
            /// </summary>
            public int SysID { get; set; }

            /// <summary>
            /// 百分比类型凭证标识
            /// </summary>
            public string PercentageBillID { get; set; }
            /// <summary>
            /// 方案标识
            /// </summary>
           
            public string PTypeRecID { get; set; }
            /// <summary>
            /// 方案ID
            /// </summary>
            public string PTypeID { get; set; }
            /// <summary>
            /// 上级方案标识
            /// </summary>
            public string ParID { get; set; }
            /// <summary>
            /// 方案名称
            /// </summary>
            public string PTypeName { get; set; }

            /// <summary>
            /// 方案编码
            /// </summary>
            public string UserCode { get; set; }

            /// <summary>
            /// 拼音助记码
            /// </summary>
            public string NamePy { get; set; }

            /// <summary>
            /// 级次
            /// </summary>
            public string Level { get; set; }
            /// <summary>
            /// 共几个下级
            /// </summary>
            public int Sonnum { get; set; }

            /// <summary>
            /// 是否为父级
            /// </summary>
            public bool IsParent { get; set; }

            /// <summary>
            /// 活动参与会员列表
            /// </summary>
            public List<string> ParticipateMember { get; set; } 

           //是否有活动参与会员列表
            public bool Participate { get; set; }
            /// <summary>
            /// 连赠百分比方式（0：设定配送百分比;1：按品牌，系列，商品大类,小类,单品分成)
            /// </summary>
            public string DefPercentageWay { get; set; }
            /// <summary>
            /// 按设定配送百分比品目内容
            /// </summary>
            public string DefPercentageContent { get; set; }

            /// <summary>
            /// 方案套用分配方式（0:直接采用定义的方案零售件或连赠品;1:各小区分别记录套餐时所用的零售件或连赠品)
            /// </summary>
            public int UsePlan { get; set; }
          /// <summary>
          /// 方案套用枚举名称
          /// </summary>
            public string UsePlanTypeName { get; set; }
            /// <summary>
            /// 百分态分类方式（0:按零售件;1:按积点;2:按连赠品;3:按成本金额;4:按销售金额;5:按友情分享方案销售本幅度;6:按项目销售本幅度）
            /// </summary>
            public string PercentageWay { get; set; }
            /// <summary>
            /// 百分态分类比例（为选项0:设定配送百分比时有意义）
            /// </summary>
            public int PercentageRatio { get; set; }
            /// <summary>
            /// 是否参与积点退数对冲
            /// </summary>
            public bool BackParticipate { get; set; }

            /// <summary>
            /// 是否参与连赠方享有
            /// </summary>
            public bool GiftParticipate { get; set; }


            /// <summary>
            /// 数量分类(=0:标准数量;&lt;&gt;1:使用数量)
            /// </summary>
            public int QtyWayUnit { get; set; }
            /// <summary>
            /// 成本计算方式
            /// </summary>
            public string CostingMethod { get; set; }
            /// <summary>
            /// 参考价格类型
            /// </summary>
            public string ReferencePriceType { get; set; }
            /// <summary>
            /// 凭证单的参考价格类型
            /// </summary>
            public string OrderBillReferencePriceType { get; set; }
            /// <summary>
            /// 设定配送百分比销售时总比率
            /// </summary>
            public decimal SalePercentageTotalRatio { get; set; }

            /// <summary>
            /// 设定配送百分比退货时总比率
            /// </summary>
            public decimal BackPercentageTotalRatio { get; set; }
            /// <summary>
            /// 是否显示回收商品takeBack
            /// </summary>
            public bool IsShowRecovery { get; set; }
           

            /// <summary>
            /// 创建用户
            /// </summary>
            [JsonIgnore]
            public virtual string CreateLoginID { get; set; }


            /// <summary>
            /// 备注
            /// </summary>
            public string Comment { get; set; }


        }
       
    }
}
