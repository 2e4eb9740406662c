using System;
using System.Data;
using Model;
using DBUtility.WEBEditionName;

namespace DBUtility.WEBEditionName
{
	partial class ERPA8Top_98_3 : BaseWEBEditionName
	{
		#region 编辑自定义商品报警量设置
		/// <summary>
		/// 編輯自定義商品報警量設置
		/// </summary>
		/// <returns>影響行數</returns>
		public override int UpdatePtypeAlarmSetValue(string ptypeid, string fieldValue, string fieldValue2, string type, string billnumberid, string DBName, string EditionName)
		{
			GraspBaseData graspBaseData = new GraspBaseData();
			int LoginId = GraspBaseDataOperate.GetGraspBaseData(graspBaseData, DBName, EditionName, GraspBaseDataEnum.LoginId, ptypeid);

			string Command = string.Empty;
			if (type.Equals("SafeNum"))
			{
				string[] Params = new string[9];
				Params[0] = "@Type=Single@FieldName=SafeNum@FieldValue=";
				Params[1] = fieldValue;
				Params[2] = "@FieldName2=TopNum@FieldValue2=";
				Params[3] = fieldValue2;
				Params[4] = "@FieldName3=EditType@FieldValue3=";
				Params[5] = LoginId.ToString();
				Params[6] = "@FieldName4=OperateDateTime@FieldValue4=";
				Params[7] = billnumberid;
				Params[8] = "@Where=";
				Command = string.Concat(Params);
			}
			else if (type.Equals("SafeNum_OP"))
			{
				string[] Params = new string[7];
				Params[0] = "@Type=OPERCol@FieldName=SafeNum@FieldValue=";
				Params[1] = fieldValue;
				Params[2] = "@FieldName3=EditType@FieldValue3=";
				Params[3] = LoginId.ToString();
				Params[4] = "@FieldName4=OperateDateTime@FieldValue4=";
				Params[5] = billnumberid;
				Params[6] = "@Where=";
				Command = string.Concat(Params);
			}
			else if (type.Equals("TopNum_OP"))
			{
				string[] Params = new string[7];
				Params[0] = "@Type=OPERCol@FieldName=TopNum@FieldValue=";
				Params[1] = fieldValue;
				Params[2] = "@FieldName3=EditType@FieldValue3=";
				Params[3] = LoginId.ToString();
				Params[4] = "@FieldName4=OperateDateTime@FieldValue4=";
				Params[5] = billnumberid;
				Params[6] = "@Where=";
				Command = string.Concat(Params);
			}
			return CommonCallMethods.CommonCallUpdateNotCheckUserCallById(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), Command);


		}
		#endregion


		#region 删除自定义商品报警量设置
		/// <summary>
		/// 删除自定义商品报警量设置
		/// </summary>
		/// <returns>true代表成功，false代表失败</returns>
		public override bool DelCusPtypeAlarmSet(string ptypeid, string billnumberid, string DBName, string EditionName)
		{
			GraspBaseData graspBaseData = new GraspBaseData();
			int LoginId = GraspBaseDataOperate.GetGraspBaseData(graspBaseData, DBName, EditionName, GraspBaseDataEnum.LoginId, ptypeid);


			string[] Params = new string[5];
			Params[0] = "@Type=OPERDelCol@FieldName=SafeNum@FieldName2=TopNum@FieldName3=EditType@FieldValue3=";
			Params[1] = billnumberid;
			Params[2] = "@FieldName4=OperateDateTime@FieldValue4=";
			Params[3] = LoginId.ToString();
			Params[4] = "@Where=";
			string Command = string.Concat(Params);

			return CommonCallMethods.CommonCallUpdateNotCheckUserCallById(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), Command) > 0 ? true : false;
		}
		#endregion
		#region 检测是否存在报警量记录
		public override DataTable CheckCusPtypeAlarmSet(string btypeid, string DBName)
		{
			string SqlString = "@SqlString=SELECT BTypeID,COUNT(0) AS ICount FROM dbo.GraspBaseData WHERE Type='Ptype' and BTypeID=@BTypeID GROUP BY BTypeID" + "@BTypeID=" + btypeid;
			DataTable tempData = DataOperate.GetTable(QueryCommandCollection.GetCommonCall(QueryCommandCollection.QueryStrinigToCommand(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), SqlString)), 10);
			return tempData;
		}
		#endregion

		public override bool ImportPeriodPromotionData(string billCode, string staDate, string endDate1, string btypeids, string LoginId, string DBName)
		{
			string SqlString = "@SqlString=SELECT B.BTypeID,B.SafeNum,B.TopNum,B.BarCode,B.PID,B.Specification,B.Unitid,B.ComPID,B.PTypeID FROM T_Franchisee AS A WITH ( NOLOCK ) INNER JOIN dbo.T_DecideTieredPrice AS B WITH ( NOLOCK ) ON A.PTypeID = B.BTypeID WHERE A.OperateDateTime <= @EndDate AND A.OperateDateTime >= @StaDate GROUP BY B.BTypeID,B.TopNum,B.SafeNum,B.BarCode,B.PID,B.Specification,B.Unitid,B.ComPID,B.PTypeID" + "@EndDate=" + endDate1 + "@StaDate=" + staDate;

			DataTable tempData = DataOperate.GetTable(QueryCommandCollection.GetCommonCall(QueryCommandCollection.QueryStrinigToCommand(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), SqlString)), 10);

			string Command = string.Empty;
			string sCode = string.Empty;
			string mCode = string.Empty;
			string EditType = string.Empty;
			string EditOperator = string.Empty;
			string EditTypeQuery = string.Empty;
			if (tempData.Rows.Count > 0)
			{
				for (int i = 0; i < tempData.Rows.Count; i++)
				{
					billCode = GetOTypeQueryBillNumberBackID(DBName);
					EditOperator = getLoginName();
					DateTime rowDateTime = DateTime.Parse(tempData.Rows[i]["BillDateTime"].ToString());
					sCode = rowDateTime.ToString("yyyy-MM-dd HH:mm");
					rowDateTime = DateTime.Parse(tempData.Rows[i]["OperateDateTime"].ToString());
					mCode = rowDateTime.ToString("yyyy-MM-dd HH:mm");
					EditType = "Alarm";
					string remarkFormat = "{0} {1}";
					string remark = tempData.Rows[i]["Remark"].ToString();
					rowDateTime = DateTime.Parse(tempData.Rows[i]["EditType"].ToString());
					EditTypeQuery = string.Format(remarkFormat, remark, rowDateTime.ToString("yy-MM-dd HH:mm"));

					string insertFormat = "query=INSERT INTO dbo.T_Franchisee VALUES('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6}, '{7}', '{8}', '{9}', {10}, '{11}'); ";
					object[] insertValues = new object[12];
					insertValues[0] = EditOperator;
					insertValues[1] = billCode.Split(new char[] { '-' })[0];
					insertValues[2] = EditTypeQuery;
					insertValues[3] = LoginId;
					insertValues[4] = sCode;
					insertValues[5] = mCode;
					insertValues[6] = 0;
					insertValues[7] = EditType;
					insertValues[8] = "T_Franchisee";
					insertValues[9] = "Alarm";
					insertValues[10] = 0;
					insertValues[11] = "";
					Command = string.Format(insertFormat, insertValues);
					Command = string.Concat(Command, " ", EditOperator, ";");

					int SqlData = CommonCallMethods.CommonCallUpdateNotCheckUserCallById(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), Command);
					string ptypeId = tempData.Rows[i]["PTypeID"].ToString();
					string safeNum = tempData.Rows[i]["SafeNum"].ToString();
					string topNum = tempData.Rows[i]["TopNum"].ToString();
					string barCode = tempData.Rows[i]["BarCode"].ToString();
					string specification = tempData.Rows[i]["Specification"].ToString();
					string comPid = tempData.Rows[i]["ComPID"].ToString();
					if (SqlData > 0)
					{
						int SqlData1 = InsertOrderDataHandler(EditOperator, ptypeId, safeNum, DBName, barCode);
						int SqlData2 = InsertPayCodeHandler(EditOperator, topNum, DBName);
						int SqlData3 = InsertSpecificationHandler(EditOperator, specification, DBName);
						int SqlData4 = InsertComPidHandler(EditOperator, comPid, DBName);
					}
				}
				return tempData.Rows.Count > 0;
			}
			else
			{
				return tempData.Rows.Count > 0;
			}
		}

	}
}
