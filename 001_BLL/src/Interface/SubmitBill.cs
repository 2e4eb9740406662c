/*
 * Exposes bill-submission operations to the layer above the data code, mostly by passing arguments
 * unchanged to the DBUtility.PhoneInterface.SubmitBill held in dal. Operations that depend on the
 * edition instead get a BasePhoneInterface from GetPhoneInterface using the request's edition
 * name, then call it. Several methods turn a boolean outcome into a HashObject through
 * ReturnModel.GetReturnObject, with StringTable entry 3422 as the first argument when the call
 * returned true and 3486 when it returned false. A few add their own logic: summing payment rows,
 * building the draft-bill object, overriding sign-link event names, and gating the forced-submit
 * check on an app function right.
 */
using DBUtility.PhoneInterface;
using DBUtility;
namespace BLL.Interface
{
	using static Model.JsonClass;
	using Singletons;
	using System;
	using System.Collections.Generic;
	using System.Data;

	public partial class SubmitBill : BaseInterfaceBLL
	{
		/// <summary>
		/// Data-access object created once per instance of this class; every method that does not
		/// pick an edition-specific interface forwards to it.
		/// </summary>
		private readonly DBUtility.PhoneInterface.SubmitBill dal;

		public SubmitBill()
		{
			this.dal = new DBUtility.PhoneInterface.SubmitBill();
		}

		/// <summary>
		/// Opens a new DbContext for each call, using the provider's connection and DbName, runs
		/// the SQL and returns only the table at index IntConstants 8132. If the result set has
		/// fewer tables, the DataTableCollection indexer throws.
		/// </summary>
		public DataTable ExecuteQuery(string DbName, string sql)
		{
			return new DbContext(ConnectionStringProvider.GetConnection(), DbName).ExecuteDataSet(sql).Tables[IntConstants.GetInt(8132)];
		}

		public DataTable HHPosting(string DbName, string LoginID, string vchcode, string BillIndexType, string editionname)
		{
			return this.dal.HHPosting(DbName, LoginID, vchcode, BillIndexType, editionname);
		}

		public bool GetCargoCheckDaata(string DbName, string KTypeRecID, string klocationid)
		{
			return this.dal.GetCargoCheckDaata(DbName, KTypeRecID, klocationid);
		}

		public bool GetDaata(string DbName, string DbNameid)
		{
			return this.dal.GetDaata(DbName, DbNameid);
		}

		public bool IsAuditingBill(string DbName, string OperatorETypeID, string BillIndexType, string showReasonMx, string vchcode)
		{
			return this.dal.IsAuditingBill(DbName, OperatorETypeID, BillIndexType, showReasonMx, vchcode);
		}

		public bool AuditingBillOrderPayBill(string DbName, string OperatorETypeID, string BillIndexType, string vchcode)
		{
			return this.dal.AuditingBillOrderPayBill(DbName, OperatorETypeID, BillIndexType, vchcode);
		}

		public string GerVchcodeById(string DbName, string billnumberid)
		{
			return this.dal.GerVchcodeById(DbName, billnumberid);
		}

		/// <summary>
		/// The data-layer method takes BTypeRecID before billDate, so the two are swapped here
		/// while being passed through.
		/// </summary>
		public bool updateBillDate(string DbName, string EditionName, string billDate, int BTypeRecID)
		{
			return this.dal.updateBillDate(DbName, EditionName, BTypeRecID, billDate);
		}

		public Tuple<int, string> SubmitColligateBill(string DbName, string BillNumberID)
		{
			return this.dal.SubmitColligateBill(DbName, BillNumberID);
		}

		/// <summary>
		/// Msg, Error and CmApiErrorCode are passed by reference so the data layer can fill them in
		/// for the caller along with the boolean result.
		/// </summary>
		public bool IsSubmitBillQS(string DbName, string EditionName, string BillType, string QuickSaleBillType, string billnumberid, ref string Msg, ref string Error, ref string CmApiErrorCode)
		{
			return this.dal.IsSubmitBillQS(DbName, EditionName, BillType, QuickSaleBillType, billnumberid, ref Msg, ref Error, ref CmApiErrorCode);
		}

		public Tuple<bool, string> SubmitQuickSaleBillCheck(RootObject back)
		{
			return this.dal.SubmitQuickSaleBillCheck(back);
		}

		/// <summary>
		/// A false result becomes a failure object carrying StringTable 4808 as both detail texts.
		/// Any exception is caught and returned as a failure object whose detail is
		/// exception.ToString(), stack trace included, so callers never see this method throw.
		/// </summary>
		public RALMEVEL.HashObject.HashObject SubmitDispatchGiveBackBillList(SubmitDispatchGiveBackBillList model)
		{
			try
			{
				DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
				bool flag = basePhoneInterface.SubmitDispatchGiveBackBillList(model);
				if (flag)
				{
					return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", "");
				}
				return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(4808), StringTable.GetString(4808), "");
			}
			catch (Exception exception)
			{
				return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), exception.ToString(), StringTable.GetString(4826), "");
			}
		}

		/// <summary>
		/// BillGatheringWayTotal is added to, never reset, so the caller's starting value carries
		/// through. Rows are summed only when the count exceeds IntConstants 8204, starting at
		/// index 8208 and stepping by 8212.
		/// </summary>
		public void GetBillGatheringWay(List<BillGathering> Model, ref string BillGatheringWay, ref decimal BillGatheringWayTotal)
		{
			if (Model.Count > IntConstants.GetInt(8204))
			{
				for (int I = IntConstants.GetInt(8208); I < Model.Count; I += IntConstants.GetInt(8212))
				{
					// When a row's DispatchBackType matches StringTable 4050, StringTable 4510 is
					// placed before PayTotal before conversion. Otherwise PayTotal is converted as
					// it is. A text that is not numeric makes Convert.ToDecimal throw
					// FormatException.
					BillGatheringWayTotal = BillGatheringWayTotal + ((Model[I].DispatchBackType == StringTable.GetString(4050)) ? Convert.ToDecimal(string.Concat(StringTable.GetString(4510), Model[I].PayTotal)) : Convert.ToDecimal(Model[I].PayTotal));
				}
			}
			// Enum.Parse accepts either a member name or a numeric string, and ToString gives back
			// the member name when that value is defined. For example, "2" becomes the name of the
			// member whose value is 2. A null input, or text that is neither a name nor a number,
			// throws.
			BillGatheringWay = System.Enum.Parse(typeof(BillGatheringWayEnum), BillGatheringWay).ToString();
		}

		/// <summary>
		/// Inserts the dispatch bill index and reports the outcome both through ret and through the
		/// return value. The insert counts as done when the returned count is greater than
		/// IntConstants 8216.
		/// </summary>
		private bool SubmitDispatchBillIndex(DispatchBill model, ref ReturnList ret)
		{
			Belrator_BillIndex belrator_BillIndex = new Belrator_BillIndex();
			int count = belrator_BillIndex.Insert_DispatchBillIndex(model);
			if (count > IntConstants.GetInt(8216))
			{
				ret.Success = StringTable.GetString(3422);
				ret.MsgType = StringTable.GetString(38129);
				ret.Detail = StringTable.GetString(38129);
				// The return value comes from comparing a constant with zero, so which of the two
				// branches yields true depends on IntConstants 8220 and 8224.
				return IntConstants.GetInt(8220) != 0;
			}
			ret.Success = StringTable.GetString(3486);
			ret.MsgType = StringTable.GetString(38146);
			ret.Detail = StringTable.GetString(38146);
			return IntConstants.GetInt(8224) != 0;
		}

		public bool DispatchOpenBillAssign(DispatchMessPublic model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
			return basePhoneInterface.SubDispatchUserBill(model);
		}

		public void DispatchGraspBillComment(RootObject back)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(back.EditionName);
			basePhoneInterface.DispatchGraspBillComment(back);
		}

		public bool IsHHAuditBill(string DbName, string Vchtype, string vchcode, string BillDlyAccount)
		{
			return this.dal.IsHHAuditBill(DbName, Vchtype, vchcode, BillDlyAccount);
		}

		public string CMPostingCheck(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
		{
			return this.dal.CMPostingCheck(DbName, LoginID, Cmode, vchcode, editionname);
		}

		public DataTable CMPosting(string DbName, string LoginID, string Cmode, string vchcode, string editionname)
		{
			return this.dal.CMPosting(DbName, LoginID, Cmode, vchcode, editionname);
		}

		public Tuple<bool, string, string, string> PassBill(string DbName, string VchCode, string BillType, string BillTypeID)
		{
			return this.dal.PassBill(DbName, VchCode, BillType, BillTypeID);
		}

		/// <summary>
		/// Does nothing unless the edition name equals StringTable 38447. Only in that case is the
		/// data layer asked to delete by BillNumberID.
		/// </summary>
		public void CMPJDelData(RootObject m)
		{
			if (m.EditionName == StringTable.GetString(38447))
			{
				this.dal.CMPJDelData(m.DbName, m.BillNumberID);
			}
		}

		public bool UplodeFile(RootObject back)
		{
			return this.dal.UplodeFile(back);
		}

		/// <summary>
		/// Copies the loose arguments into a SubmitDraftBillObject and hands that single object to
		/// the data layer, which also fills Msg, Error and CmApiErrorCode.
		/// </summary>
		public bool ExecSubmitBill(string DbName, string BillNumberID, string IfEditBill, string Billtype, string PriceTrack, string EditionName, string BillImage, string billimage2, string billimage3, ref string Msg, ref string Error, ref string CmApiErrorCode)
		{
			SubmitDraftBillObject objModel = new SubmitDraftBillObject();
			objModel.DbName = DbName;
			objModel.EditionName = EditionName;
			objModel.BillNumberID = BillNumberID;
			objModel.IfEditBill = IfEditBill;
			objModel.BillType = Billtype;
			int priceTrackFlag;
			// PriceTrack is compared as a string against StringTable 3422. The chosen constant,
			// 8336 on a match or 8332 otherwise, becomes a boolean through the != 0 test on the
			// next assignment.
			if (!(PriceTrack == StringTable.GetString(3422)))
			{
				priceTrackFlag = IntConstants.GetInt(8332);
			}
			else
			{
				priceTrackFlag = IntConstants.GetInt(8336);
			}
			objModel.PriceTrack = priceTrackFlag != 0;
			objModel.BillImage = BillImage;
			objModel.billimage2 = billimage2;
			objModel.billimage3 = billimage3;
			return this.dal.ExecSubmitBill(objModel, ref Msg, ref Error, ref CmApiErrorCode);
		}

		public bool DeleteBelratorBill(string DbName, string BillNumberID)
		{
			return this.dal.DeleteBelratorBill(DbName, BillNumberID);
		}

		public bool DeleteBelratorZENMEFENBill(string DbName, string BillNumberID)
		{
			return this.dal.DeleteBelratorZENMEFENBill(DbName, BillNumberID);
		}

		public RALMEVEL.HashObject.HashObject SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
			DataTable table = new DataTable();
			bool flag = basePhoneInterface.SubmitGraspBillPrintSuccess(model);
			if (flag)
			{
				return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", "");
			}
			return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), "", "", "");
		}

		/// <summary>
		/// Unlike most wrappers here, this uses dal directly rather than an edition-specific
		/// interface. On failure it returns StringTable 4808 as both detail texts.
		/// </summary>
		public RALMEVEL.HashObject.HashObject SubmitUserLocationData(SubmitUserLocationData model)
		{
			bool flag = this.dal.SubmitUserLocationData(model);
			if (flag)
			{
				return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", "");
			}
			return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3486), StringTable.GetString(4808), StringTable.GetString(4808), "");
		}

		/// <summary>
		/// Always reports StringTable 3422 and attaches whatever object the edition-specific
		/// interface returned as the data.
		/// </summary>
		public RALMEVEL.HashObject.HashObject GetUserLocationMapArea(GetUserLocationMapArea model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
			RALMEVEL.HashObject.HashObject obj_d = basePhoneInterface.GetUserLocationMapArea(model);
			return new BLL.Interface.ReturnModel().GetReturnObject(StringTable.GetString(3422), "", "", obj_d);
		}

		/// <summary>
		/// The timestamp is the server's local DateTime.Now, formatted with the pattern in
		/// StringTable 38456.
		/// </summary>
		public bool SaveBelrator_UserSignLinkEvent(string EditionName, string DbName, string WorkBenchID, string EventID, string EventDetailID)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(EditionName);
			DateTime now = DateTime.Now;
			string ServerTime = now.ToString(StringTable.GetString(38456));
			// The default event name comes from the version interface chosen by DbName, while
			// saving uses the interface chosen by EditionName. The lookup runs even when an
			// EventID below then overrides its result.
			string text = PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).GetUserSignLinkEventName(DbName, EventID);
			string Left = EventID;
			// Each of the eight known EventID strings swaps in a fixed name from StringTable. Any
			// other EventID keeps the looked-up name.
			if (Left == StringTable.GetString(38495))
			{
				text = StringTable.GetString(38666);
			}
			else if (Left == StringTable.GetString(38518))
			{
				text = StringTable.GetString(38675);
			}
			else if (Left == StringTable.GetString(36339))
			{
				text = StringTable.GetString(38684);
			}
			else if (Left == StringTable.GetString(38543))
			{
				text = StringTable.GetString(38693);
			}
			else if (Left == StringTable.GetString(38566))
			{
				text = StringTable.GetString(38702);
			}
			else if (Left == StringTable.GetString(38595))
			{
				text = StringTable.GetString(38711);
			}
			else if (Left == StringTable.GetString(38610))
			{
				text = StringTable.GetString(38720);
			}
			else if (Left == StringTable.GetString(38631))
			{
				text = StringTable.GetString(38727);
			}
			return basePhoneInterface.SaveBelrator_UserSignLinkEvent(DbName, WorkBenchID, ServerTime, EventID, text, EventDetailID);
		}

		public int UpdateBillTime(string DbName, string BillNumberID, string ColumnName)
		{
			return this.dal.UpdateBillTime(DbName, BillNumberID, ColumnName);
		}

		public RALMEVEL.HashObject.HashObject GetDispatchTeamUser(DispatchTeamUser model)
		{
			throw new NotImplementedException();
		}

		public bool GetOpertion(Belrator_LogModel model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
			return basePhoneInterface.GetOpertion(model);
		}

		/// <summary>
		/// If the user's app function right for StringTable 38738 equals 38805, an empty
		/// SubmitCheckControlItem is returned and no check or forced submit runs.
		/// </summary>
		public SubmitCheckControlItem ForcedToSubmitBill(SubmitCheckModel Model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(Model.EditionName);
			string AppFunctionRightName = basePhoneInterface.GetAppFunctionRight(Model.DbName, Model.LoginID, StringTable.GetString(38738));
			if (AppFunctionRightName == StringTable.GetString(38805))
			{
				return new SubmitCheckControlItem();
			}
			SubmitCheckControlItem checkResult = basePhoneInterface.ForcedToSubmitBill(Model);
			// These twelve check flags are set on the interface only after ForcedToSubmitBill has
			// already run. They therefore affect ProcessForcedSubmitBill and any later calls on
			// that same object, not the check whose result is returned.
			basePhoneInterface.VirtualInventoryNegativeControlBool = IntConstants.GetInt(8384) != 0;
			basePhoneInterface.InventoryNegativeCheckBool = IntConstants.GetInt(8388) != 0;
			basePhoneInterface.TopBuyPriceCheckBool = IntConstants.GetInt(8392) != 0;
			basePhoneInterface.LowSalePriceCheckBool = IntConstants.GetInt(8396) != 0;
			basePhoneInterface.SaleBelowRecBuyPriceCheckBool = IntConstants.GetInt(8400) != 0;
			basePhoneInterface.SaleBelowCostPriceCheckBool = IntConstants.GetInt(8404) != 0;
			basePhoneInterface.BuyCostPriceAbnormalCheckBool = IntConstants.GetInt(8408) != 0;
			basePhoneInterface.SaleCostPriceAbnormalCheckBool = IntConstants.GetInt(8412) != 0;
			basePhoneInterface.SaleAllowZeroPriceCheckBool = IntConstants.GetInt(8416) != 0;
			basePhoneInterface.BuyAllowZeroPriceCheckBool = IntConstants.GetInt(8420) != 0;
			basePhoneInterface.BillAllowZeroPriceCheckBool = IntConstants.GetInt(8424) != 0;
			basePhoneInterface.BillOutZeroCostPriceCheckBool = IntConstants.GetInt(8428) != 0;
			// The emptiness of ControlItem and of GraspBillID are each turned into 1 or 0 and
			// compared with constants 8432 and 8436. The forced submit runs only when both match.
			// Its result, compared the same way with 8440, decides whether an error is logged.
			if ((string.IsNullOrEmpty(checkResult.ControlItem) ? 1 : 0) == IntConstants.GetInt(8432))
			{
				if ((string.IsNullOrEmpty(Model.GraspBillID) ? 1 : 0) == IntConstants.GetInt(8436))
				{
					bool processValue = basePhoneInterface.ProcessForcedSubmitBill(Model);
					if ((processValue ? 1 : 0) == IntConstants.GetInt(8440))
					{
						DBUtility.LogHelper.Error(StringTable.GetString(38808));
					}
				}
			}
			// The check result is returned whatever the forced submit did; a processing outcome is
			// only reflected in the log.
			return checkResult;
		}

		public string GetRALMEVEL_LogBillCode(string DBName, string BillID, string BIllTypeID, string BillType, string EditTionName)
		{
			DBUtility.PhoneInterface.BasePhoneInterface localhost = BasePhoneInterface.GetPhoneInterface(EditTionName);
			return localhost.GetRALMEVEL_LogBillCode(DBName, BillID, BIllTypeID, BillType, EditTionName);
		}

		/// <summary>
		/// BillApplyControlInt starts from IntConstants 8444 and is passed by reference, so the
		/// data layer may replace it. Whatever value it ends with is the single entry in the
		/// returned dictionary, under the key StringTable 38868.
		/// </summary>
		public RALMEVEL.HashObject.HashObject GetGraspBillBaseInfoPermission(GetGraspBillBaseInfoPermissionReqModel Model)
		{
			DBUtility.PhoneInterface.BasePhoneInterface localhost = BasePhoneInterface.GetPhoneInterface(Model.EditionName);
			string AppFunctionRightValue = StringTable.GetString(3422);
			string RightListString = "";
			int BillApplyControlInt = IntConstants.GetInt(8444);
			Dictionary<string, object> obj_obj = new Dictionary<string, object>();
			AppFunctionRightValue = this.dal.GetGraspBillBaseInfoPermission(Model, ref BillApplyControlInt);
			// RightListString stays empty unless the permission value equals StringTable 3422, in
			// which case it becomes StringTable 38837.
			if (AppFunctionRightValue == StringTable.GetString(3422))
			{
				RightListString = StringTable.GetString(38837);
			}
			obj_obj.Add(StringTable.GetString(38868), BillApplyControlInt);
			return new BLL.Interface.ReturnModel().GetReturnObject(AppFunctionRightValue, "", RightListString, obj_obj);
		}
	}
}
