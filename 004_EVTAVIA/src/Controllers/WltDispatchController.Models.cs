/*
 * Defines the data shapes nested in the dispatch controller for vehicle load planning, bill status
 * changes, route distance, mileage statistics and GPS track queries. The classes hold only
 * auto-properties, with no methods or validation, so any rule about their values lies with the
 * code that fills or reads them. Numbers, flags, times and ids are mostly kept as strings, so
 * parsing and range checks happen outside these classes. CarLoad nests a list of CarLoadPriority
 * entries and ActualDistance nests Re and Distance; the other classes are flat.
 */
using BLL;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;
using Quartz.Util;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Mvc;
using System.Web.Http.Results;
using System.Web;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        #region 派车配载计划
        // 未被配载的计划
        public class NoNeedCarLoad
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string billType { get; set; }
            /// <summary>
            /// 业务单号
            /// </summary>
            public string accountBill { get; set; }
            /// <summary>
            /// 业务Id
            /// </summary>
            public string vchcode { get; set; }
            /// <summary>
            /// 单据状态
            /// 0-初始状态可修改，1-配载计划待开启可修改
            /// 2-预派待复核可修改，-1-计划4开启已锁定不可修改
            /// 3-货物调度已确认完成，不可修改
            /// 如果已配载车辆则不能进行配载
            /// </summary>
            public string BillStatus { get; set; }
            /// <summary>
            /// Kept as a string like the other fields, so no set of allowed values is enforced
            /// here.
            /// </summary>
            public string isChecked { get; set; }
        }
        #region 一车装载装多个单配载
        // 配载提交的json文件
        public class CarLoad
        {
            /// <summary>
            /// 配载计划
            /// </summary>
            public string BILLTYPE { get; set; }
            /// <summary>
            /// 配载计划单号
            /// </summary>
            public string ACCOUNTBILL { get; set; }
            /// <summary>
            /// 司机
            /// </summary>
            public string STYPEID { get; set; }
            /// <summary>
            /// 装载车辆
            /// </summary>
            public string KTYPEID { get; set; }
            /// <summary>
            /// A vehicle-level Priority separate from the Priority on each BILLID entry; nothing
            /// here keeps the two consistent, and the existing comments give the name Priority a
            /// different meaning in each class.
            /// </summary>
            public string Priority { get; set; }
            /// <summary>
            /// 装载计划列表
            /// </summary>
            public List<CarLoadPriority> BILLID { get; set; }
        }
        // 配载提交的json文件
        public class CarLoadPriority
        {
            /// <summary>
            /// 配载计划Id
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// Each entry pairs one bill id with its own priority, volume and weight, so one
            /// CarLoad can carry several bills with different sizes.
            /// </summary>
            public string Priority { get; set; }
            /// <summary>
            /// Volume and Weight arrive as text, so a missing or non-numeric value is not rejected
            /// here and any sum must parse them first.
            /// </summary>
            public string Volume { get; set; }
            public string Weight { get; set; }
        }
        #endregion
        #region 一车装载装一个入库单
        /// <summary>
        /// Flattens the one-vehicle, one-bill case into a single record with driver, vehicle, size
        /// and status, where CarLoad holds one vehicle and a list of bills.
        /// </summary>
        public class CarLoadBillIndex
        {
            /// <summary>
            /// 业务PRIMARY KEY
            /// </summary>
            public string VchCode { get; set; }
            /// <summary>
            /// 业务类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 业务番号
            /// </summary>
            public string AccountBill { get; set; }
            /// <summary>
            /// 员工ID
            /// </summary>
            public string StypeID { get; set; }
            /// <summary>
            /// 车辆ID
            /// </summary>
            public string KtypeID { get; set; }
            /// <summary>
            /// 配载单号
            /// </summary>
            public string Priority { get; set; }
            /// <summary>
            /// 体积
            /// </summary>
            public string Volume { get; set; }
            /// <summary>
            /// 重量
            /// </summary>
            public string Weight { get; set; }
            /// <summary>
            /// 单据状态
            /// </summary>
            public string BillStatus { get; set; }
        }
        #endregion
        #region 单据状态修改
        /// <summary>
        /// The status codes listed on Priority below use the same values, 0, 1, -1, 2 and 3, as
        /// NoNeedCarLoad.BillStatus.
        /// </summary>
        public class CarLoadBillStatus
        {
            /// <summary>
            /// 修改的单据状态
            /// </summary>
            public string SysID { get; set; }
            /// <summary>
            /// 单据状态
            /// 0-初始生成，1-配载计划开启，-1-配载计划锁定
            /// 2-预派完成，3-动态配载确认完成
            /// </summary>
            public string Priority { get; set; }
            /// <summary>
            /// loadBillId and loadingStatus are separate from SysID and Priority, and no link
            /// between the two pairs is kept here.
            /// </summary>
            public string loadBillId { get; set; }
            public string loadingStatus { get; set; }
        }
        #endregion
        #region 计算里程
        /// <summary>
        /// 从企业地址表中获得数据
        /// </summary>
        public class CusAddress
        {
            /// <summary>
            /// 地址名称
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 地址
            /// </summary>
            public string Address { get; set; }
            // 当前开始终点地址的里程 单位米
            public int Metre { get; set; }
        }
        /// <summary>
        /// One element of ActualDistance.result; it only wraps a Distance.
        /// </summary>
        public class Re
        {
            /// <summary>
            /// 距离
            /// </summary>
            public Distance distance { get; set; }

        }
        /// <summary>
        /// value is an int and defaults to 0 when not set, so a zero distance cannot be told apart
        /// from a missing one.
        /// </summary>
        public class Distance
        {
            /// <summary>
            /// 距离类型
            /// </summary>
            public string text { get; set; }
            /// <summary>
            /// 距离
            /// </summary>
            public int value { get; set; }
        }
        /// <summary>
        /// result stays null unless assigned, so reading an element needs a null and count check
        /// first.
        /// </summary>
        public class ActualDistance
        {
            /// <summary>
            /// 状态值
            /// </summary>
            public string status { get; set; }
            /// <summary>
            /// 结果
            /// </summary>
            public List<Re> result { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string message { get; set; }
        }
        #endregion
        #region 获取当前里程
        /// <summary>
        /// The device list can arrive in four forms, Imeis, DeviceImeis, ImeiList and SelectImeis,
        /// and nothing here keeps them in step.
        /// </summary>
        public class MileageStatModel
        {
            public string Imeis { get; set; }

            /// <summary>
            /// BeginTime and EndTime are plain strings with no format enforced here.
            /// </summary>
            public string BeginTime { get; set; }

            public string EndTime { get; set; }
            /// <summary>
            /// 是否统计设备点火时间： true 代表需要统计  false 代表不需要统计（默认不需要统计）
            /// </summary>
            public string HasPower { get; set; }

            /// <summary>
            /// System.Array is untyped, so its elements come out as object and need a cast.
            /// </summary>
            public Array DeviceImeis { get; set; }
            public string[] ImeiList { get; set; }
            public string SelectImeis { get; set; }
        }
        /// <summary>
        /// Each instance pairs one device and one date with that date's mileage and voltage, all
        /// held as strings.
        /// </summary>
        public class DeviceImeiMileageStat
        {
            ///<summary>
            ///DeviceImei
            ///</summary>
            public string DeviceImei { get; set; }
            ///<summary>
            ///Date
            ///</summary>
            public string Date { get; set; }
            ///<summary>
            ///日期里程
            ///</summary>
            public string AllMileage { get; set; }
            ///<summary>
            ///电池电压
            ///</summary>
            public string Power { get; set; }
        }
        #endregion
        #region 获取实时轨迹
        public class GetTrackingModel
        {
            public string Imeis { get; set; }
            /// <summary>
            /// Imeis and DeviceImeis are two forms of the device list with no sync between them.
            /// </summary>
            public Array DeviceImeis { get; set; }
            public string BillCode { get; set; }
            /// <summary>
            /// tracking_number sits next to BillCode as its own field.
            /// </summary>
            public string tracking_number { get; set; }
        }
        /// <summary>
        /// 获取历史轨迹
        /// </summary>
        public class GetHistoryTrackModel
        {
            /// <summary>
            /// 设备IMEI号
            /// </summary>
            public string DeviceImei { get; set; }
            /// <summary>
            /// 0：实时，1：历史
            /// </summary>
            public string SearchDateOrTime { get; set; }
            /// <summary>
            /// 查询日期yyyyMMdd
            /// </summary>
            public string Date { get; set; }
            /// <summary>
            /// 开始时间HH:mm:ss
            /// </summary>
            public string Time_Begin { get; set; }
            /// <summary>
            /// 结束时间HH:mm:ss
            /// </summary>
            public string Time_End { get; set; }
            /// <summary>
            /// 正常为输入：yyyyMMdd_HHmmss + yyyyMMdd_HHmmss
            /// 如：20150202_093644yyyyMMdd_HHmmss + 20150202_094059
            /// </summary>
            public string TimeStamp { get; set; }
            /// <summary>
            /// These lowercase time fields are separate properties from Date, Time_Begin, Time_End
            /// and TimeStamp above, so setting one set leaves the other unset.
            /// </summary>
            public string beginTime { get; set; }
            public string carnumber { get; set; }
            public string currentTime { get; set; }
            public string endTime { get; set; }
            public string queryDate { get; set; }
            public string type { get; set; }
        }
        /// <summary>
        /// Map_Type starts as "0", so raw coordinates are selected unless a caller sets it to "1".
        /// </summary>
        public class GPSGetHistoryModel {
             
            
            /// <summary>
            /// 百度地图坐标0：原始坐标；1：百度坐标
            /// </summary>
            public string Map_Type { get; set; } = "0";
            /// <summary>
            /// 设备IMEI列表
            /// </summary>
            public Array DeviceImei { get; set; }
            /// <summary>
            /// 开始时间，格式yyyy-MM-dd HH:mm:ss
            /// </summary>
            public string BeginTime { get; set; }
            /// <summary>
            /// 结束时间,格式yyyy-MM-dd HH:mm:ss
            /// </summary>
            public string EndTime { get; set; }

            /// <summary>
            /// Key, RandamStr, appKey and requestId have no defaults and stay null until assigned.
            /// </summary>
            public string Key { get; set; }
            public string RandamStr { get; set; }
            public string appKey { get; set; }
            /// <summary>
            /// beginTime and endTime are distinct C# properties from BeginTime and EndTime, so each
            /// pair holds its own value.
            /// </summary>
            public string beginTime { get; set; }
            public string endTime { get; set; }
            public string requestId { get; set; }
            /// <summary>
            /// trackData is a single string, and any structure inside it is left to the reader.
            /// </summary>
            public string trackData { get; set; }
        }
        #endregion
        #endregion
    }
}
