/*
 * Implements three phone-interface dispatch-bill operations, each opening a DbContext on
 * Global.JtConn for the caller's UID and disposing it in a finally block. SubmitDispatchStop and
 * SubmitDispatchRecover follow the same path. Each reads the first non-cancelled
 * BY_DispatchBillPublicData row for the vehicle and driver, checks its actualmodifymilepost
 * status, updates the Work code in SE_DJList, and then records a course entry through
 * DispatchBillPubClass.WriteCourse. The stop submission also sends a goods notice.
 * GetDispatchBillCourse only reads the active bill together with the vehicle's GPS completion
 * percentage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Model;
using static Model.JsonClass;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 21.出车完成提交
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="Detail"></param>
        /// <returns></returns>
        public bool SubmitDispatchStop(Model.JsonClass.SubmitDispatchStop Model, ref string Detail)
        {
            //传值
            bool RetBool = (false);
            string Remark = "";
            // Reason and ReasonExplain are joined with no separator, so "A" and "B" give "AB". A
            // null or empty part is skipped, and if both parts are empty the remark stays "".
            if ((String.IsNullOrEmpty(Model.Reason)) == (false)) { Remark = Remark + Model.Reason; }
            if ((String.IsNullOrEmpty(Model.ReasonExplain)) == (false)) { Remark = Remark + Model.ReasonExplain; }
            DbContext db = new DbContext(Global.JtConn, Model.UID);

            try
            {
                // Only the first non-cancelled row for the trimmed vehicle and driver codes is
                // used. It supplies both the status check and the RateOperateID.
                string sql = "select top 1 * from BY_DispatchBillPublicData where CancelState=0 and VehicleCode=@VehicleCode and DriverCode=@DriverCode";
                System.Data.DataTable dt = db.GetTable(sql, new { VehicleCode = Model.VehicleCode.Trim(), DriverCode = Model.DriverCode.Trim() }, null, null, CommandType.Text);
                if (dt.Rows.Count > 0)
                {
                    // Status values "0" to "3" each reject the submission with a Detail message
                    // and return false before anything is written. Any other value, including ""
                    // from a DBNull column, reaches the update.
                    if (dt.Rows[0]["actualmodifymilepost"].ToString() == "0")
                    {
                        Detail = "当前用户没有找到出车的订单！";
                        return RetBool;
                    }
                    if (dt.Rows[0]["actualmodifymilepost"].ToString() == "1")
                    {
                        Detail = "已经手机端提交一次，地磅的数据上传后会自动修改，无需手动再次提交数据！";
                        return RetBool;
                    }
                    if (dt.Rows[0]["actualmodifymilepost"].ToString() == "2")
                    {
                        Detail = "自营地磅线已经上传数据，无需手动提交数据！";
                        return RetBool;
                    }
                    if (dt.Rows[0]["actualmodifymilepost"].ToString() == "3")
                    {
                        Detail = "当前订单状态不允许提交出车完成！";
                        return RetBool;
                    }
                    // The connection is opened explicitly if it is still closed before the update
                    // runs.
                    if (db.State == ConnectionState.Closed) { db.Open(); }
                    sql = "update SE_DJList set Work ='DC',OperationTime = getdate(),Remark=@Remark where DispatchBillID=@DispatchBillID and VehicleCode=@VehicleCode and DriverCode=@DriverCode";
                    // The result becomes true only when at least one SE_DJList row for this bill,
                    // vehicle and driver changes to Work 'DC'. Zero updated rows still continue to
                    // the course write below.
                    int count = db.ExecuteNonQuery(sql, new { DispatchBillID = Model.DispatchBillID, VehicleCode = Model.VehicleCode, DriverCode = Model.DriverCode, Remark = Remark }, null, null, null);
                    if (count > 0)
                    {
                        RetBool = true;
                    }
                }
                // When no active bill exists, the method returns false and leaves Detail
                // unchanged, so the caller gets no message.
                if (dt.Rows.Count == 0) { return RetBool; }
                DispatchBillPubClass billPub = new DispatchBillPubClass();
                //写入出车过程
                var courseEntity = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                courseEntity.UID = Model.UID;
                courseEntity.VehicleCode = Model.VehicleCode;
                courseEntity.DriverCode = Model.DriverCode;
                // The course entry reuses RateOperateID from the bill row. It is written with the
                // arrival step and Work "DD" even when the update changed no rows.
                courseEntity.RateOperateID = dt.Rows[0]["RateOperateID"].ToString();
                courseEntity.SetFull = DispatchBillPubClass.Steps.到达;
                courseEntity.Work = "DD";
                courseEntity.DispatchBillID = Model.DispatchBillID;
                courseEntity.Remark = Remark;
                courseEntity.ArriveLat = "";
                // The WriteCourse result is stored but does not affect the value returned.
                var RetBool2 = billPub.WriteCourse(courseEntity);
                // The notice text is the fixed prefix followed by the combined remark, tagged with
                // EditionName as its version. Its outcome is ignored.
                bool wtq = billPub.InVehicleSendGoodsNotice(new DispatchWriteGraspBillModel
                {
                    version = EditionName,
                    UID = Model.UID,
                    DriverCode = Model.DriverCode,
                    VehicleCode = Model.VehicleCode,
                    Msg = "出车完成：" + Remark
                });
            }
            finally
            {
                // Disposal runs on the early returns inside try as well as on exceptions.
                if (db != null) { db.Dispose(); }
            }
            return RetBool;
        }

        /// <summary>
        /// 22.车辆修改恢复生产提交
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="Detail"></param>
        /// <returns></returns>
        public bool SubmitDispatchRecover(Model.JsonClass.SubmitDispatchRecover Model, ref string Detail)
        {
            //传值
            bool RetBool = (false);
            DbContext db = new DbContext(Global.JtConn, Model.UID);
            try
            {
                string sql = "select top 1 * from BY_DispatchBillPublicData where CancelState=0 and VehicleCode=@VehicleCode and DriverCode=@DriverCode";
                System.Data.DataTable dt = db.GetTable(sql, new { VehicleCode = Model.VehicleCode.Trim(), DriverCode = Model.DriverCode.Trim() }, null, null, CommandType.Text);
                if (dt.Rows.Count > 0)
                {
                    // Recovery is allowed only when the status is "2". Every other value,
                    // including an empty one, sets Detail and returns false.
                    if (dt.Rows[0]["actualmodifymilepost"].ToString() != "2")
                    {
                        Detail = "当前订单不是停车状态，无法恢复生产！";
                        return RetBool;
                    }
                    sql = "update SE_DJList set Work ='DD',OperationTime = getdate() where DispatchBillID=@DispatchBillID and VehicleCode=@VehicleCode and DriverCode=@DriverCode";
                    // Unlike the stop submission, the recover update trims the vehicle and driver
                    // codes, matching the lookup above.
                    int count = db.ExecuteNonQuery(sql, new { DispatchBillID = Model.DispatchBillID, VehicleCode = Model.VehicleCode.Trim(), DriverCode = Model.DriverCode.Trim() }, null, null, null);
                    if (count > 0)
                    {
                        RetBool = true;
                    }
                }
                // As in the stop path, a missing active bill returns false without setting Detail.
                if (dt.Rows.Count == 0) { return RetBool; }
                DispatchBillPubClass billPub = new DispatchBillPubClass();
                //写入出车过程
                var model = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                model.UID = Model.UID;
                model.VehicleCode = Model.VehicleCode;
                model.DriverCode = Model.DriverCode;
                model.RateOperateID = dt.Rows[0]["RateOperateID"].ToString();
                model.SetFull = DispatchBillPubClass.Steps.待装卸;
                model.Work = "DD";
                model.DispatchBillID = Model.DispatchBillID;
                // The remark records the operator name from GetOperatorName and the local time in
                // yyyy-MM-dd HH:mm:ss form.
                model.Remark = "恢复生产，操作人：" + GetOperatorName(Model.DispatchBillID, Model.UID) + "，时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                model.ArriveLat = "";
                // The course write result is discarded, so only the SE_DJList update decides the
                // return value.
                var@bool = billPub.WriteCourse(model);

            }
            finally
            {
                if (db != null)
                    db.Dispose();

            }

            return RetBool;
        }

        /// <summary>
        /// 40.获取运单订单情况接口 2017-06-30
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetDispatchBillCourse(Model.JsonClass.GetDispatchBillCourse model)
        {
            //传值
            DataTable RetDT = null;
            DbContext db = new DbContext(Global.JtConn, model.UID);
            try
            {
                // The query returns only bills that are neither cancelled nor returned (BackState
                // = 0). finish_percent comes from BY_GPSInfo for the same vehicle and becomes "-1"
                // when no GPS row exists. It is converted to varchar(10), so callers receive it as
                // text.
                string sql = @"SELECT DispatchBillID,VehicleCode,DriverCode,BadgeInterval,LoadBadges,BackBadges ,convert(varchar(10), isnull((select finish_percent from BY_GPSInfo where VehicleCode = BY_DispatchBillPublicData.VehicleCode),-1)) finish_percent FROM dbo.BY_DispatchBillPublicData WHERE BackState = 0 and CancelState = 0 and VehicleCode = @VehicleCode and DriverCode = @DriverCode";
                RetDT = db.GetTable(sql, new { VehicleCode = model.VehicleCode, DriverCode = model.DriverCode }, null, null, CommandType.Text);
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            // If GetTable throws, the exception propagates after disposal and nothing is returned.
            return RetDT;
        }


    }
}
