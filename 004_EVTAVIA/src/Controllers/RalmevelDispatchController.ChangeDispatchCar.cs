/*
 * Partial controller methods for vehicle dispatch: checking whether a set of dispatch details may
 * be changed, saving them, and reading dispatch images, the default start date and candidate
 * vehicles. Most methods open a DbContext on the RalmevelWeb database for the current user ID, run
 * a stored procedure or formatted command, and return a WebResResult through ToWebZipString.
 * Success is set to 0 when data or a success message is returned, and to 1 in the failure branches
 * of the eligibility check and the save. Both of those take the same SaveDispatchCarModel and turn
 * its detail rows into JSON-like text that is placed into the command. Saving then writes a grasp
 * bill record and updates the consignment plan for each detail row.
 */
using DBUtility;
using static Model.JsonClass;
using static Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 调度业务逻辑控制器
    /// </summary>
    public partial class RalmevelDispatchController : BaseController
    {
        /// <summary>
        /// 判断是否允许调度车辆（在调度车辆前，判断是否允许调度车辆）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public String JudgeChangeDispatchCarEligibility(SaveDispatchCarModel data)
        {
            //webreturn
            WebResResult webret = new WebResResult();
            // Success starts at 0 and is only switched to 1 by the empty-result branch or the
            // catch below.
            webret.Success = 0;
            try
            {
                // Holds one object per detail row, each followed by a comma; no surrounding
                // brackets are added here, unlike in SaveDispatchCar.
                string compAllFields = "";    //拼接返回的内容使用
                // If CheckDispatchModel is null the foreach throws, and the catch below returns
                // failure. Each row contributes CarNumber, BelratorZENMEFENBillIndex, DriverID and
                // BillState, each value passed through EscapeSqlValue first.
                foreach (CheckDispatchBillInfo billInfo in data.CheckDispatchModel)//遍历调度明细
                {
                    //调度明细的各个字段
                    compAllFields = compAllFields + "{\"CarNumber\":\"" + EscapeSqlValue(billInfo.CarNumber)
                        + "\",\"BelratorZENMEFENBillIndex\":\"" + EscapeSqlValue(billInfo.BelratorZENMEFENBillIndex)
                        + "\",\"DriverID\":\"" + EscapeSqlValue(billInfo.DriverID)
                        + "\",\"BillState\":\"" + EscapeSqlValue(billInfo.BillState) + "\"},";
                }
                // Appending an empty object absorbs the last trailing comma: two rows give
                // {…},{…},{} and zero rows give just {}.
                compAllFields = compAllFields + "{}";

                using (DbContext _Context = DbContext.CreateContext(GlobalStaticV.SqlDatabaseOfRalmevelWeb, GetUserIDForEncryptPassword()))
                {
                    // The assembled text fills the placeholder of the
                    // P_ChangeDispatchCarEligibility template, which is then run as plain command
                    // text rather than as a stored procedure call.
                    string _cmdTxt = string.Format(GlobalStaticObj._StoreProceduresNames.P_ChangeDispatchCarEligibility, compAllFields);
                    DataTable _dataTable = _Context.ExecDataTable(_cmdTxt, null, null, null, CommandType.Text);
                    // Any returned rows are sent back as the result table with Success 0; an empty
                    // table is reported as a failed operation.
                    if (_dataTable.Rows.Count > 0)
                    {
                        webret.Success = 0;
                        webret.Data = _dataTable;
                        return webret.ToWebZipString();
                    }
                    else
                    {
                        webret.Success = 1;
                        webret.Data = "操作失败！";
                        return webret.ToWebZipString();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from building the text or from the database is reported as Success
                // 1, with the exception message in ErrMsg.
                webret.Success = 1;
                webret.ErrMsg = ex.Message;
                webret.Data = "操作异常！";
                return webret.ToWebZipString();
            }
        }

        /// <summary>
        /// 保存调度车辆
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public String SaveDispatchCar(SaveDispatchCarModel data)
        {
            //webreturn
            WebResResult webret = new WebResResult();
            webret.Success = 0;
            try
            {
                // Unlike the eligibility check, this list is wrapped in square brackets and omits
                // BillState; each fragment is passed through GetTranslationWords before it is
                // appended.
                string compAllFields = "[";    //拼接返回的内容使用
                foreach (CheckDispatchBillInfo billInfo in data.CheckDispatchModel)//遍历调度明细，拼接
                {
                    //调度明细的各个字段
                    compAllFields = compAllFields + GlobalStaticV.GetTranslationWords("{\"CarNumber\":\"" + EscapeSqlValue(billInfo.CarNumber)
                        + "\",\"BelratorZENMEFENBillIndex\":\"" + EscapeSqlValue(billInfo.BelratorZENMEFENBillIndex)
                        + "\",\"DriverID\":\"" + EscapeSqlValue(billInfo.DriverID) + "\"},");
                }
                // Strips the final comma before closing the bracket: two rows give [{…},{…}], and
                // zero rows give [].
                compAllFields = compAllFields.Trim().TrimEnd(',').TrimEnd(' ') + "]";

                using (DbContext _Context = DbContext.CreateContext(GlobalStaticV.SqlDatabaseOfRalmevelWeb, GetUserIDForEncryptPassword()))
                {
                    // The dispatch confirmation number goes as a named parameter, while the detail
                    // list is embedded in the command text itself.
                    object _CommandParameters = new { DispatchGrapsBillNumber = data.DispatchGrapsBillNumber };
                    string _cmdTxt = string.Format(GlobalStaticObj._StoreProceduresNames.P_SaveDispatchCar, compAllFields);
                    int _dataTable = _Context.ExecNonQuery(_cmdTxt, _CommandParameters);

                    //写记录
                    DispatchBillPubClass _DispatchBillPubClass = new DispatchBillPubClass();
                    // Runs only after the batch command has executed; an exception from that
                    // command skips this loop and goes to the catch. For each detail row it writes
                    // a grasp bill record, then updates the matching consignment plan in
                    // BelratorZENMEFENBill with the car number and dispatch number.
                    foreach (CheckDispatchBillInfo billInfo in data.CheckDispatchModel)//遍历调度明细，拼接
                    {
                        // DispatchGrapsBillIndex is left empty; per the field comment, the saved
                        // dispatch bill is then numbered from 1.
                        bool _blResult = _DispatchBillPubClass.DispatchWriteGraspBill(new DispatchWriteGraspBillModel()
                        {
                            userLoginName = GetUserNameForShow(),//当前用户登录名
                            userIDForMD5 = GetUserIDForEncryptPassword(),//当前用户id
                            CarNumber = billInfo.CarNumber,//车牌
                            BelratorZENMEFENBillIndex = billInfo.BelratorZENMEFENBillIndex,//托运计划单ID
                            DispatchGrapsBillIndex = ""  //这个传入空即可，保存调度单，默认从1开始
                        });

                        //根据货运月计划单，更新已调度车辆
                        bool _blResult2 = _DispatchBillPubClass.UpdateBelratorZENMEFENBillIndex(new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel()
                        {
                            userIDForMD5 = GetUserIDForEncryptPassword(),//当前用户id
                            BelratorZENMEFENBillIndex = billInfo.BelratorZENMEFENBillIndex,//托运计划单ID
                            CarNumber = billInfo.CarNumber,//车牌
                            DispatchGrapsBillNumber = data.DispatchGrapsBillNumber,//调度确定单号
                            DBTable = GlobalStaticObj._TableNames.BelratorZENMEFENBill,   //根据货运计划单，更新已调度车辆
                            ChangeValue = "",   //注意：这个地方不使用
                            DefaultFormula = ""    //注意：这个默认空值的，这时候就使用下面的参数赋值
                        });
                    }

                    webret.Success = 0;
                    webret.Data = "调度成功";
                    return webret.ToWebZipString();
                }
            }
            catch (Exception ex)
            {
                // An exception from the batch command or from either helper call is returned as
                // Success 1 with its message in ErrMsg.
                webret.Success = 1;
                webret.ErrMsg = ex.Message;
                webret.Data = "操作异常！";
                return webret.ToWebZipString();
            }
        }

        /// <summary>
        /// 通过VchCode获取调度单图片明细
        /// </summary>
        /// <param name="Vchcode"></param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public String GetDispatchImgByVchcode(string Vchcode,string BillType)
        {
            WebResResult webret = new WebResResult();
            webret.Success = 0;

            // Both arguments go through EscapeSqlValue and are formatted into the
            // P_GetDispatchImgByVchcode template.
            string _d = string.Format(DBUtility.GlobalStaticObj._TableID.P_GetDispatchImgByVchcode, EscapeSqlValue(Vchcode), EscapeSqlValue(BillType));
            // The query runs through the DispatchBusiness instance for the current user rather
            // than a DbContext, and the rows are converted by GetTabInfo. There is no try block,
            // so an exception here reaches the caller instead of being wrapped in a WebResResult.
            webret.Data = JsonClass_Info.GetTabInfo(DispatchBusiness.GetInstance(GlobalStaticV.UserNameForShow, GetUserIDForEncryptPassword()).GetData(_d).ToList(), true);

            return webret.ToWebZipString();

        }

        /// <summary>
        /// 再此视图，查询(因为有树形下拉框、日期控件)
        /// 获取调度月份默认起始时间（暂定月份的1号）
        /// </summary>
        /// <returns></returns>
        public String GetDispatchGraspBeginDate()
        {
            using (DbContext _Context = DbContext.CreateContext(GlobalStaticV.SqlDatabaseOfRalmevelWeb, GetUserIDForEncryptPassword()))
            {
                // The procedure name is passed through GetTranslationWords before use.
                string _cmdTxt = GlobalStaticV.GetTranslationWords(GlobalStaticObj._TableID.P_GetDispatchGraspBeginDate);
                string _CommandParameters = "";

                string _reVal = "";
                // Runs as a stored procedure with an empty parameter string; the single string it
                // yields is returned as is, not wrapped in WebResResult or zipped.
                _reVal = _Context.ExecuteSingle<string>(_CommandParameters, _cmdTxt, null, null, null, CommandType.StoredProcedure);

                return _reVal;//以json方式返回
            }
        }

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public String GetCarInfoForDispatch(GetCarInfoForDispatchModel data)
        {
            //webreturn
            WebResResult webret = new WebResResult();
            webret.Success = 0;
            try
            {
                using (DbContext _Context = DbContext.CreateContext(GlobalStaticV.SqlDatabaseOfRalmevelWeb, GetUserIDForEncryptPassword()))
                {
                    // StrWhere and CarNumberRegion are passed unchanged as named stored procedure
                    // parameters.
                    object _CommandParameters = new { StrWhere = data.StrWhere, CarNumberRegion = data.CarNumberRegion };
                    string _cmdTxt = GlobalStaticV.GetTranslationWords(GlobalStaticObj._TableID.P_GetCarInfoForDispatch);
                    DataTable _reVal = _Context.ExecDataTable(_cmdTxt, _CommandParameters, null, null, CommandType.StoredProcedure);

                    webret.Success = 0;
                    webret.Data = _reVal;
                    return webret.ToWebZipString();
                }
            }
            catch (Exception ex)
            {
                // On an exception the response carries the message in ErrMsg and a failure text in
                // Data instead of the table.
                webret.ErrMsg = ex.Message;
                webret.Data = "获取车辆信息失败！";
                return webret.ToWebZipString();
            }
        }

    }
}
