/*
 * Answers mobile-side report, dispatch and stock-check requests. Each public method builds a
 * PhoneAction data access object from the connection string resolved for its request model, then
 * calls a query helper of this class. It may reshape the returned DataTable with row numbers,
 * extra columns or a flattened first row, and wraps the result with PhoneReturnXJ: status 0000 for
 * success, 9999 for failure. No fields are declared here and every call builds its own data access
 * object, so the methods need no particular call order. Comma-separated list inputs are rewritten
 * into quoted SQL list fragments before the data layer sees them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
	public partial class GetBusinessInReport : BaseInterfaceBLL
	{
		public GetBusinessInReport()
		{
		}
		/// <summary>
		/// Loads the bill list and passes it through AddColumn with the CreateCloumns set and the
		/// IsInBill key. Any exception becomes the 9999 reply with a fixed message rather than the
		/// error text.
		/// </summary>
		public HashObject GetBillListByQCode(GetBillListByQCodeModel Model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));
				DataTable DT = new DataTable();
				DT = GetBillListByQCodeDA(DA, Model);
				DT = AddColumn(CreateCloumns(), DT, "IsInBill");
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取订单列表失败", "MODBILLINFOP", "");
			}
		}
        public HashObject GetBillReportOfBillList(GetBillReportOfBillListObject model)
        {
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = new DataTable();

                #region 获取数据源
                // An empty or null BillType falls back to RIWH. The model is changed in place, so
                // the data layer sees the rewritten values rather than the request's own.
                if (string.IsNullOrEmpty(model.BillType))
                {
                    model.BillType = "RIWH";
                }
                else
                {
					// Only the display value 全部, as returned by StringCheckInficOfObj, is mapped
					// to ALL; every other value is sent as given.
					model.BillType = OEPublicCheck.StringCheckInficOfObj(model.BillType) == "全部" ? "ALL" : model.BillType;
                }
				// Busrep becomes Y only when IsSelf is exactly 9999. Any other value, null
				// included, clears it to an empty string.
				model.Busrep = model.IsSelf == "9999" ? "Y" : "";
                if (!string.IsNullOrEmpty(model.Iwhid))
                {
                    // Builds the body of a quoted SQL list. Quotes are doubled first, then each
                    // comma becomes ',' and the whole is wrapped in quotes, so A,B becomes 'A','B'
                    // and O'K becomes 'O''K'. The doubling has to come first, or the quotes added
                    // around the commas would be doubled as well.
                    model.Iwhid = "'" + model.Iwhid.Replace("'", "''").Replace(",", "','") + "'";
                }
				DT = GetBillReportOfBillListDA(DA, model);
                #endregion

                #region 格式处理 
				// Page is one-based in the request, and AddRowNum receives the zero-based page
				// index, so page 1 is passed as 0.
				DT = AddRowNum(DT, OEPublic.IntCheck(model.Page) - 1);
                DT = AddColumn(CreateCloumns(), DT, "FBILLTIME");
				#endregion

				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取订单报表失败", "MODBILLINFOP", "");
			}
		}
		public HashObject GetBillReportOfBillBody(GetBillReportOfBillBodyObject model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = new DataTable();

                #region 获取数据源
				DT = GetBillReportOfBillBodyDA(DA, model);
				DT = AddColumn(CreateCloumns(), DT, "INDEXTAG");
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
                #endregion
			}
			catch (System.Exception e)
			{
				// On failure this reply carries the exception's stack trace in the log field, not
				// a fixed code.
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取订单明细失败", "位置" + e.StackTrace, "");
			}
		}
        ///<Com>
        ///上传物流
        ///</Com>
		public bool DistributionUpData(GetDispatchBillListModel model)
		{
			// Set true only after both note-writing passes finish. Any exception is logged through
			// Check_Error and leaves the result false.
			bool check = false;
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				Dictionary<string, object> dic = new Dictionary<string, object>();
				DataTable dt = new DataTable();

                #region 上传物流
				// The original list is kept because the first pass overwrites model.Phone with the
				// fragment returned by GetBillSourceSqlWhere. The second pass restores it and
				// formats it again.
				string phone = model.Phone;
				string FLOG_MSG = string.Empty;
	            // The first pass, which uses order id 0000, and the ExecTran call run only when
	            // BillList returns true. The second pass below runs either way.
	            if (BillList(DA, model))
                {
					//格式判断
                    if (model.Phone.Contains("ALL"))
                    {
						// Contains is a case-sensitive substring test, so any value holding ALL,
						// even inside a longer entry, collapses to the literal 'ALL'.
						model.Phone = "'ALL'";
					}
                    else
                    {
						// Otherwise the comma-separated entries become a parenthesised quoted
						// list: 1,2 becomes ('1','2'), with embedded quotes doubled first.
						model.Phone = "('" + model.Phone.Replace("'", "''").Replace(",", "','") + "')";
					}
					// FLOG_MSG is filled by reference during this call and then stored through
					// AddNOTE, so the note belongs to this pass's filter.
					model.Phone = GetBillSourceSqlWhere(DA, model.userCode, GetConnstrng(model), model.Phone, "0000", "LXFS", ref FLOG_MSG);
					AddNOTE(model, FLOG_MSG);
					// Runs after the note is written, with model.Phone still holding the rewritten
					// filter from this pass.
					ExecTran(DA, model);
				}
				model.Phone = phone;
                if (model.Phone.Contains("ALL"))
                {
					model.Phone = "'ALL'";
				}
                else
                {
					model.Phone = "('" + model.Phone.Replace("'", "''").Replace(",", "','") + "')";
				}
				// Cleared so that the second note does not carry text left over from the first
				// pass.
				FLOG_MSG = string.Empty;
				// This pass uses the request's own Ordid instead of 0000, and no ExecTran follows
				// it.
				model.Phone = GetBillSourceSqlWhere(DA, model.userCode, GetConnstrng(model), model.Phone, model.Ordid, "LXFS", ref FLOG_MSG);
				AddNOTE(model, FLOG_MSG);
				check = true;
				#endregion
			}
			catch (System.Exception e)
			{
				// Logs the full exception text under the connection string of the request; the
				// method then returns false.
				Check_Error(GetConnstrng(model), "BLL。上传物流", e.ToString());
			}
			return check;
		}
		public HashObject GetDispatchCarInfo(GetDispatchCarInfoModel Model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));
				// Calls the overload that takes the data access object; it returns a typed list
				// rather than a DataTable.
				List<DispatchCarInfoResData> DT = GetDispatchCarInfo(DA, Model);
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取车辆信息失败", "MODBASINFOP", "");
			}
		}
		//获得订单追踪列表
		public DataTable GetOrderCallListData(OrderCallList json)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(json));
			int PageSize = BaseInterfaceBLL.NewPageSize;
			// Converts the one-based page into a row offset. Page 3 with a page size of 20 gives
			// (3-1)*20 = 40 rows skipped.
			int PageIndex = (OEPublic.IntCheck(json.page) - 1) * PageSize;
			DataTable DT = GetOrderCallList(DA, json, PageSize, PageIndex);
			// No exception handling here, so data-layer errors reach the caller.
			DT = AddColumn(CreateCloumns(), DT, "curr_row");
			return DT;
		}
		//检查盘点表单
		public DataTable GetCheckFillBillList(GetCheckFillBillListObject mode)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(mode));

			//1，设置查询的页数，每页显示数量
			int PageSize = NewPageSize;
			// Same page-to-offset conversion as the order call list; the table is returned without
			// extra columns.
			int PageIndex = (OEPublic.IntCheck(mode.PageIndex) - 1) * PageSize;
            #region 获取数据源
			DataTable DT = GetCheckFillBillList(DA, mode, PageSize, PageIndex);
			#endregion
			return DT;
		}
        /*检查是否有正在下载的盘点单的单号*/
        public bool GetCheckDownLoadState(GetCheckDownLoadStateObject mode)
        {
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(mode));
		
            #region 获取数据源
			// Returns the data layer's answer directly, and any exception propagates.
			return GetCheckDownLoadStateDA(DA, mode);
            #endregion
		}
        ///<Com>
        ///订单报表-按客户统计的数据
        ///</Com>
		public HashObject GetOrderReportOfBType(GetOrderReportOfBTypeObject back)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(back));
			#region 设置分页

			int PageSize = NewPageSize;
			// Page 0 is treated as the first page, giving offset 0 rather than -PageSize.
			// Otherwise page 2 with a size of 20 gives offset 20.
			int PageIndex = OEPublic.IntCheck(back.page) == 0 ? 0 : (OEPublic.IntCheck(back.page) - 1) * PageSize;
			// The six totals start empty and are filled by reference by the query. Any total the
			// query leaves untouched is sent as an empty string.
			string iCount = "";    //订单
			string iNum = "";      //数量
			string iMoney = "";    //金额
			string iWTMoney = "";  //无税金额
			string iWeight = "";   //重量
			string iVolume = "";   //体积

			#endregion
			// The query runs outside the try, so its exceptions propagate; only failures while
			// building the reply become 9999. PageSize and PageIndex go by reference and may come
			// back changed.
			DataTable dt = GetOrderReportOfBTypeDA(DA, back, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
			try
			{
				HashObject o = new HashObject();
				o.Add("iCount", iCount);
				o.Add("iNum", iNum);
				o.Add("iMoney", iMoney);
				o.Add("iWTMoney", iWTMoney);
				o.Add("iWeight", iWeight);
				o.Add("iVolume", iVolume);
				// Detail holds the page rows, converted through DataChangeToStr against the
				// NewDataTable column set, beside the totals.
				o.Add("Detail", DataChangeToStr(NewDataTable(), dt));
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", o);
			}
			catch
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "系统发生异常", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///订单报表-按商品统计的数据
        ///</Com>
		public HashObject GetOrderReportOfPType(GetOrderReportOfPTypeObject back)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(back));
			#region 设置分页

			int PageSize = NewPageSize;
			// Same paging and by-reference totals as the per-customer report; only the query
			// differs.
			int PageIndex = OEPublic.IntCheck(back.page) == 0 ? 0 : (OEPublic.IntCheck(back.page) - 1) * PageSize;
			string iCount = "";    //订单
			string iNum = "";      //数量
			string iMoney = "";    //金额
			string iWTMoney = "";  //无税金额
			string iWeight = "";   //重量
			string iVolume = "";   //体积

			#endregion
			DataTable dt = GetOrderReportOfPTypeDA(DA, back, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
			try
			{
				HashObject o = new HashObject();
				o.Add("iCount", iCount);
				o.Add("iNum", iNum);
				o.Add("iMoney", iMoney);
				o.Add("iWTMoney", iWTMoney);
				o.Add("iWeight", iWeight);
				o.Add("iVolume", iVolume);
				o.Add("Detail", DataChangeToStr(NewDataTable(), dt));
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", o);
			}
			catch
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "系统发生异常", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///订单报表-按日期统计的数据
        ///</Com>
		public HashObject GetOrderReportOfEType(GetOrderReportOfETypeObject back)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(back));
			#region 设置分页

			int PageSize = NewPageSize;
			// Same paging and totals pattern as the other two order reports, with the date-based
			// query.
			int PageIndex = OEPublic.IntCheck(back.page) == 0 ? 0 : (OEPublic.IntCheck(back.page) - 1) * PageSize;
			string iCount = "";    //订单
			string iNum = "";      //数量
			string iMoney = "";    //金额
			string iWTMoney = "";  //无税金额
			string iWeight = "";   //重量
			string iVolume = "";   //体积

			#endregion
			DataTable dt = GetOrderReportOfETypeDA(DA, back, ref PageSize, ref PageIndex, ref iCount, ref iNum, ref iMoney, ref iWTMoney, ref iWeight, ref iVolume);
			try
			{
				HashObject o = new HashObject();
				o.Add("iCount", iCount);
				o.Add("iNum", iNum);
				o.Add("iMoney", iMoney);
				o.Add("iWTMoney", iWTMoney);
				o.Add("iWeight", iWeight);
				o.Add("iVolume", iVolume);
				o.Add("Detail", DataChangeToStr(NewDataTable(), dt));
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", o);
			}
			catch
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "系统发生异常", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///任务计划年报表
        ///</Com>
        public HashObject GetTaskScheduleYearList(GetTaskScheduleYearListObject back)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(back));
				// The table is wrapped as returned. A failure hides the exception behind a fixed
				// message.
				DataTable DT = GetTaskScheduleYearListDA(DA, back);
			    return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "系统发生异常", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///业务员任务计划报表
        ///</Com>
		public HashObject GetTaskScheduleReport(GetTaskScheduleReportObject back)
		{	
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(back));
		
            #region 设定值
			string dateDesc = "";
			string yest = "";
			#endregion

			try
			{
				// At this point dateDesc is still empty and strTitle comes from the request. The
				// first row of the result then supplies the title, date description, yest value
				// and the default begin and end dates.
				DataTable dsSourece = GetSalesData(DA, back.userCode, dateDesc, back.strTitle);
				// With no source rows the method returns a 9999 reply without raising an
				// exception.
				if (dsSourece.Rows.Count > 0)
				{
					back.strTitle = dsSourece.Rows[0]["strTitle"].ToString();
					dateDesc = dsSourece.Rows[0]["dateDesc"].ToString();
					yest = dsSourece.Rows[0]["yest"].ToString();
					string BeginDate = dsSourece.Rows[0]["BeginDate"].ToString();
					string EndDate = dsSourece.Rows[0]["EndDate"].ToString();

					#region 计算时间
					// cyclicdate Y recomputes the range from BeginDate at day granularity, and S
					// at year granularity with the request's dateDesc as the end. Any other value
					// keeps the source row's dates unchanged.
					if (back.cyclicdate == "Y")
					{
						if (back.EndDate == "9999")
						{
							DateTime Now = DateTime.Now;
							// Counts months from BeginDate to now, both ends included. Beginning
							// in month 11 with now in month 2 of the next year gives
							// (1*12+1)+(2-11) = 4. This is only computed when EndDate is the 9999
							// marker.
							int Num = (Now.Year - Convert.ToDateTime(BeginDate).Year) * 12 + 1;
							Num = Num + (Now.Month - Convert.ToDateTime(BeginDate).Month);
							back.MonthNum = Num.ToString();
						}
						EndDate = back.EndDate;
						// GetDateRange rewrites both dates by reference, starting from BeginDate
						// and the end value taken from the request.
						GetDateRange(BeginDate, DateTimeClass.GetDateEnum.ymd, ref BeginDate, ref EndDate);
					}
					if (back.cyclicdate == "S")
					{
						EndDate = back.dateDesc;
						GetDateRange(BeginDate, DateTimeClass.GetDateEnum.y, ref BeginDate, ref EndDate);
					}
					#endregion

					#region 执行查询结果
					// Both dates must parse with Convert.ToDateTime. An unparsable value throws
					// and is answered through the catch with the full exception text.
					DataTable dsResult = GetSalesDetail(DA, back, Convert.ToDateTime(BeginDate).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(EndDate).ToString("yyyy-MM-dd HH:mm:ss"));
					DataTable dtReault = new DataTable();
					// The rows are numbered from the zero-based page index, while the sums below
					// are computed on dsResult.
					dtReault = AddRowNum(dsResult, OEPublic.IntCheck(back.Page) - 1);
					#endregion

					HashObject o = new HashObject();
					o.Add("cyclicdate", back.cyclicdate);
					o.Add("strTitle", back.strTitle);
					o.Add("dateDesc", dateDesc);
					o.Add("yest", yest);
					// The Y key echoes the request's EndDate as received, including the 9999
					// marker.
					o.Add("Y", back.EndDate);
					// DataTable.Compute returns DBNull when there are no rows, so each sum is sent
					// as an empty string for an empty result.
					o.Add("SumPlanNum", dsResult.Compute("sum(PlanNum)", "").ToString());
					o.Add("SumSaleNum", dsResult.Compute("sum(SaleNum)", "").ToString());
					o.Add("SumSaleMoney", dsResult.Compute("sum(SaleMoney)", "").ToString());
					o.Add("Detail", DataChangeToStr(NewDataTable(), dtReault));
					return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", o);
				}
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "系统发生异常！", "系统发生异常！", "");
			}
			catch (System.Exception ex)
			{
                // The failure reply carries the full exception text as its message.
                return PhoneReturnXJ(new PhoneReturnModel(), "9999", ex.ToString(), "MODTASKINFOP", "");
			}
		}
        ///<Com>
        ///获取配送车辆装车单列表
        ///</Com>
		public HashObject GetDispatchCarLoadBillList(GetDispatchCarLoadBillListModel model)
		{
			//用于标记是否有权限改查
			int HaveCheckEqualSaleManInfo = new SaleManAction(GetConnstrng(model)).CheckEqualSaleManInfo(model.userCode);
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
			bool check = false;
			// check is set by reference by the query, and true means no permission; the table is
			// then dropped.
			DataTable DT = GetDispatchCarLoadBillListDA(DA, model, ref check);
			if (check) return PhoneReturnXJ(new PhoneReturnModel(), "9999", "无权限查看", "无权限查看", "");
			else return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
		}
		public HashObject GetDispatchBillStatusList(GetDispatchBillStatusListModel model)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
			#region 格式转换 参数
			// Same list formatting as the phone filter: any ALL gives 'ALL', otherwise the entries
			// become a parenthesised quoted list.
			if (model.BillStatus.Contains("ALL")) model.BillStatus = "'ALL'";
			else model.BillStatus = "('" + model.BillStatus.Replace("'", "''").Replace(",", "','") + "')";
			string strMsg = string.Empty;
			#endregion
			// The status filter is replaced by GetBillSourceSqlWhere's result, and its message is
			// stored on the model for the status query. An empty result is treated below as having
			// no permission to view.
			model.BillStatus = GetBillSourceSqlWhere(DA, model.userCode, GetConnstrng(model), model.BillStatus, model.Ordid, "WLZT", ref strMsg);
			model.Msg = strMsg;
			#region 验证是否有权限查看列表
			if (string.IsNullOrEmpty(model.BillStatus)) return PhoneReturnXJ(new PhoneReturnModel(), "9999", "无权限查看", "无权限查看", "");
			#endregion
			else
			{
				DataTable DT = GetDispatchBillStatusList(DA, model);
				#region 格式转换行号
				// Row numbers use the zero-based page index; nothing in this method catches
				// exceptions.
				DT = AddRowNum(DT, OEPublic.IntCheck(model.Page) - 1);
				#endregion
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
		}
		public HashObject GetDispatchBillCourse(GetDispatchBillCourse Model)
		{
			try
			{
				string Status = "0000";
				string FMSGID = string.Empty;
				string FMSG_LOG = string.Empty;
				//获取连接数据库对象
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));
				DataTable DT = GetDispatchBillCourseData(DA, Model);
				// Status and message keep their success defaults; only an exception leads to the
				// 9999 reply.
				return PhoneReturnXJ(new PhoneReturnModel(), Status, FMSGID, FMSG_LOG, DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取配送过程失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///商发取消
        ///</Com>
		public HashObject DispatchBillCancel(GetBillListByQCodeModel model)
		{
			// Starts as failure; only a successful delete changes it to 0000.
			string Status = "9999";
			string FMsgId = string.Empty;
			//定义变量
			bool IsAllow = false;
			int DeleteCount = 0;
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
            #region 发送消息
            // Shared context used to look up both the receivers and the CC recipients.
            DispatchMessPublic data = new DispatchMessPublic();
	        data.userCode = model.userCode;
	        data.strCompId = GetConnstrng(model);
	        data.BillID = model.BillID;
	        data.TASK_CODE = model.AppDoc;
	        data.EditChName = model.userChineseName;
	        data.UserName = model.userName;

            SendMessageXG SXG = new SendMessageXG();
            DataTable dtreceiver = GetSendMsgObjArray(DA, data); //接收人
            DataTable dtCC = GetCCMsgObjArray(DA, data); //抄送
            // Receivers get message type 6 and CC recipients type 7. Both notices are sent before
            // the delete is attempted, so they go out however the delete ends. docNo is queried
            // separately for each notice.
            SendMessageXG.SendMessageDispatchModel DispatchSendMsg = new SendMessageXG.SendMessageDispatchModel()
            {
	            businessType = 3,
	            messageType = 6,
	            weixinSend = 0,
	            smsSend = 0,
	            billId = model.BillID,
	            docNo = GetDispatchDocNo(DA, model.BillID, model.userCode),
	            @operator = model.userCode,
	            sellId = GetConnstrng(model),
	            msgId = ""
            };
			SXG.SendMessageDispatch(dtreceiver, DispatchSendMsg);
			DispatchSendMsg = new SendMessageXG.SendMessageDispatchModel()
			{
				businessType = 3,
				messageType = 7,
				weixinSend = 0,
				smsSend = 0,
				billId = model.BillID,
				docNo = GetDispatchDocNo(DA, model.BillID, model.userCode),
				@operator = model.userCode,
				sellId = GetConnstrng(model),
				msgId = ""
			};
			SXG.SendMessageDispatch(dtCC, DispatchSendMsg);
            #endregion
	        // DeleteDispatchBill returns success and sets a count by reference. On failure, a
	        // nonzero count selects the "state changed, cannot cancel" message and zero selects
	        // the "delete error" message.
	        IsAllow = DeleteDispatchBill(DA, model, ref DeleteCount);
            if (IsAllow)
            {
				Status = "0000";
			}
            else
            {
                if (DeleteCount != 0)
				{
					Status = "9999";
					FMsgId = "节点通知状态已变更，不可取消！";
				}
				else
				{
					Status = "9999";
					FMsgId = "配送计划删除异常！";
				}
			}
			// The same text is sent as both the message id and the log.
			return PhoneReturnXJ(new PhoneReturnModel(), Status, FMsgId, FMsgId, "");
		}
        ///<Com>
        ///物流模块：获取配送单列表
        ///</Com>
		public HashObject GetStoreDeliveryApplyOfBillList(GetStoreDeliveryApplyOfBillListModel model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryApplyOfBillListDA(DA, model);
				// The rows are numbered from the zero-based page index.
				DT = AddRowNum(DT, OEPublic.IntCheck(model.Page) - 1);    //加行号
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取配送单列表失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块:获取配送单表头数据
        ///</Com>
		public HashObject GetStoreDeliveryApplyOfBillHead(GetStoreDeliveryApplyOfBillHeadModel model)
		{
			Dictionary<string, object> map = new Dictionary<string, object>();
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryApplyOfBillHeadDA(DA, model);
				DT = AddColumn(CreateCloumns(), DT, "FDELIVERYDATE");
                // Flattens the first row into a column-name to string map, ignoring any further
                // rows. An empty result still returns 0000 with an empty map.
                if (DT.Rows.Count > 0)
                {
					foreach (DataColumn dc in DT.Columns)
					{
						map.Add(dc.ColumnName, DT.Rows[0][dc.ColumnName].ToString());
					}
				}

				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", map);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取配送单表头失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块:获取配送单表身数据
        ///</Com>
		public HashObject GetStoreDeliveryApplyOfBillBody(GetStoreDeliveryApplyOfBillBodyModel model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryApplyOfBillBodyDA(DA, model);
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取配送单表身失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块:获取商发单列表
        ///</Com>
		public HashObject GetStoreDeliveryOfBillList(GetStoreDeliveryOfBillList model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryOfBillListDA(DA, model);
				DT = AddRowNum(DT, OEPublic.IntCheck(model.Page) - 1);    //加行号
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取商发单列表失败", "MODBASINFOP", "");
			}
		}

        ///<Com>
        ///物流模块:获取商发单表头数据
        ///</Com>
		public HashObject GetStoreDeliveryOfBillHead(GetStoreDeliveryOfBillHead model)
		{
			Dictionary<string, object> map = new Dictionary<string, object>();
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryOfBillHeadDA(DA, model);
                // Same first-row flattening as the delivery-apply header, without the added
                // FDELIVERYDATE column.
                if (DT.Rows.Count > 0)
                {
					foreach (DataColumn dc in DT.Columns)
					{
						map.Add(dc.ColumnName, DT.Rows[0][dc.ColumnName].ToString());
					}
				}
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", map);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取商发单表头失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块：获取商发单表身数据
        ///</Com>
		public HashObject GetStoreDeliveryOfBillBody(GetStoreDeliveryOfBillBody model)
		{
			try
			{
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
				DataTable DT = GetStoreDeliveryOfBillBodyDA(DA, model);
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "获取商发单表身失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块：提交商发单检查
        ///</Com>
		public HashObject SubmitStoreDeliveryBillCheck(SubmitStoreDeliveryBillCheck model)
		{	
			try
			{
				string fMsgId = "";
				string fMsgLog = "";
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(model));
                #region 数据源
				// The data layer fills fMsgId and fMsgLog by reference, and both are returned on
				// the success path and the failure path.
				bool check = SubmitStoreDeliveryBillCheckDA(DA, model, ref fMsgId, ref fMsgLog);
				#endregion

                if (check)
                {
					return PhoneReturnXJ(new PhoneReturnModel(), "0000", fMsgId, fMsgLog, "");
				}
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", fMsgId, fMsgLog, "");
			}
			catch (System.Exception)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", "提交商发单检查失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块：获取盘点单是否可以过账状态
        ///</Com>
		public HashObject GetStockCheckStatus(GetStockCheckStatus Model)
		{
			try
			{
			    string fMsgId = "";
			    string fMsgLog = "";
			    BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));

                #region 获取数据源
			    DataTable DT = GetStockCheckStatus(DA, Model);
				#endregion

				// Only the first row is converted. An empty result throws on Rows[0] and is
				// answered through the catch as 9999.
				return PhoneReturnXJ(new PhoneReturnModel(), "0000", fMsgId, fMsgLog, DataChangeToStr(NewDataTable(), DT, DT.Rows[0]));
			}
			catch (System.Exception e)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", e?.ToString() + "获取盘点单状态失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///物流模块：提交盘点单保存并审核
        ///</Com>
		public HashObject SubmitStockCheckNewCheck(SubmitStockCheckNewCheck Model)
		{
			try
			{
				DataTable DT = new DataTable();
				string fMsgId = "";
				string fMsgLog = "";
				BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));
                #region 执行savecheckbill
                // The bill is saved first, and the submit query runs only when the save succeeds.
                bool check = SavechechBill(DA, Model);
                if (check)
				{
					DT = SubmitStockCheckNewCheckDA(DA, Model);
					return PhoneReturnXJ(new PhoneReturnModel(), "0000", fMsgId, fMsgLog, DataChangeToStr(NewDataTable(), DT, DT.Rows[0]));
				}
				#endregion
				fMsgId = "MODBASINFOP";
				fMsgLog = "MODBASINFOP";
				// With no data row to convert, a blank row made from the still-empty table is
				// passed in place of Rows[0].
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", fMsgId, fMsgLog, DataChangeToStr(NewDataTable(), DT, DT.NewRow()));
			}
			catch (System.Exception e)
			{
				return PhoneReturnXJ(new PhoneReturnModel(), "9999", e?.ToString() + "提交盘点单失败", "MODBASINFOP", "");
			}
		}
        ///<Com>
        ///是否可以生成盘点表，判断起始日期
        ///</Com>
		public bool IsSubmitStockCheck(GetStockCheckStatus Model, string EndDate, ref string MsgType, ref string Detail)
		{
			BasePhoneInterface DA = new PhoneAction(GetConnstrng(Model));
			DataTable DT = GetStockCheckStatus(DA, Model);
			// With no status rows the method returns false and leaves MsgType as passed in.
			if (DT.Rows.Count > 0)  
			{
				// Code 0000 blocks with ERRTDATE. Code 1 runs the date check against EndDate: any
				// returned rows give false with MsgType unchanged, and none give true with MsgType
				// set to ERRTDATE. Every other code gives false.
				if (DT.Rows[0]["fStockCode"].ToString() == "0000")
				{
					MsgType = "ERRTDATE";
					return false;
				}
				else if (DT.Rows[0]["fStockCode"].ToString() == "1")
				{
					DT = GetStockDateCheck(DA, Model, EndDate);    
					if (DT.Rows.Count > 0)
					{
						return false;
					}
					else
					{
						MsgType = "ERRTDATE";
						return true;
					}
				}
				else if (DT.Rows[0]["fStockCode"].ToString() == "1")
				{
					MsgType = "NOTDATE";
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
