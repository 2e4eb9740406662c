namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// 查询配送绩效报表 入参对象
        /// </summary>
        public partial class GetDispatchPerformanceReportModel : PubInterModel
        {
            /// <summary>
            /// Empty constructor, so every field here starts null, including SortParam and
            /// SortType, which GetPercentageReportInputDto defaults to empty strings instead.
            /// </summary>
            public GetDispatchPerformanceReportModel()
            {
            }

            /// <summary>
            /// 单据类型 
            /// 例如配送单	C338D48E-1134-4ECA-8217-F75CB1AE9126
            /// </summary>
            public string STypeID { get; set; }

            /// <summary>
            /// 单据开始日期 code ="2019/07/01"
            /// </summary>
            public string BeginDate { get; set; }

            /// <summary>
            /// 单据结束日期 code ="2019/07/31"
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// 配送工人ID
            /// </summary>
            public string DeliveryUserID { get; set; }

            /// <summary>
            /// 排序字段
            /// </summary>
            public string SortParam { get; set; }

            /// <summary>
            /// 排序方向 asc/desc
            /// </summary>
            public string SortType { get; set; }

            /// <summary>
            /// 每页记录数
            /// </summary>
            public string CountNub { get; set; }
        }

        /// <summary>
        /// 微单据模块入参
        /// </summary>
        public class GetModularityInfoModel : PubInterModel
        {
            /// <summary>
            /// ModularityType starts null; the class adds only that field to PubInterModel.
            /// </summary>
            public GetModularityInfoModel()
            {
            }

            /// <summary>
            /// 单据类型(SmallDocumentModularity)
            /// </summary>
            public string ModularityType { get; set; }
        }

        /// <summary>
        /// 检验单据是否抓单
        /// </summary>
        public class GetGraspBillBaseInfoPermissionReqModel : PubInterModel
        {
            /// <summary>
            /// All four fields start null; the class has no constructor to set defaults.
            /// </summary>
            public string GraspUserID { get; set; }
            public string STypeID { get; set; }
            public string BillType { get; set; }
            public string BillID { get; set; }
        }

        /// <summary>
        /// 获取服务器配置返回的Model
        /// </summary>
        public class GetServerDataModel : PubInterModel
        {
            /// <summary>
            /// GraspUserID may hold several IDs in one comma-separated string, so a reader has to
            /// split it rather than compare it whole.
            /// </summary>
            public GetServerDataModel()
            { }
            /// <summary>
            /// 抓单人员ID多个用逗号分割
            /// </summary>
            public string GraspUserID { get; set; }
        }
    }
}
