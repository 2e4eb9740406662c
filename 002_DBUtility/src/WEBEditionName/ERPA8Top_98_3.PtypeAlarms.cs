/*
 * Builds "@Name=Value" command strings to update, clear or count per-product alarm quantity
 * settings, and runs them through shared call helpers against a connection string resolved from
 * DBName. Update and delete first look up a login id for the given ptypeid. They then join fixed
 * label segments with caller values into one string that ends in an empty "@Where=" segment. The
 * check method runs a grouped count query and returns a table.
 */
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
			// The login id comes from base data for this ptypeid, and its text is written into the
			// command.
			int LoginId = GraspBaseDataOperate.GetGraspBaseData(graspBaseData, DBName, EditionName, GraspBaseDataEnum.LoginId, ptypeid);

			// For a type other than the three below, Command stays empty and that empty string is
			// still passed to the helper.
			string Command = string.Empty;
			// string.Equals is ordinal and case-sensitive, so "safenum" matches no branch.
			if (type.Equals("SafeNum"))
			{
				// Single sets both fields, e.g. fieldValue "5" and fieldValue2 "20" give
				// "...SafeNum@FieldValue=5@FieldName2=TopNum@FieldValue2=20@FieldName3=...".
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
				// This OPERCol form sets only SafeNum, so fieldValue2 is not used.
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
			// Returns the helper's row count unchanged.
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


			// OPERDelCol names SafeNum and TopNum without giving them values.
			string[] Params = new string[5];
			Params[0] = "@Type=OPERDelCol@FieldName=SafeNum@FieldName2=TopNum@FieldName3=EditType@FieldValue3=";
			Params[1] = billnumberid;
			Params[2] = "@FieldName4=OperateDateTime@FieldValue4=";
			Params[3] = LoginId.ToString();
			Params[4] = "@Where=";
			string Command = string.Concat(Params);

			// Any positive count gives true; zero or a negative count gives false.
			return CommonCallMethods.CommonCallUpdateNotCheckUserCallById(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), Command) > 0 ? true : false;
		}
		#endregion
		#region 检测是否存在报警量记录
		public override DataTable CheckCusPtypeAlarmSet(string btypeid, string DBName)
		{
			// btypeid is appended as a separate "@BTypeID=" segment. Grouping on the filtered id
			// yields one row, or no rows when nothing matches.
			string SqlString = "@SqlString=SELECT BTypeID,COUNT(0) AS ICount FROM dbo.GraspBaseData WHERE Type='Ptype' and BTypeID=@BTypeID GROUP BY BTypeID" + "@BTypeID=" + btypeid;
			return DataOperate.GetTable(QueryCommandCollection.GetCommonCall(QueryCommandCollection.QueryStrinigToCommand(BasicSocket.GetConnectionString(BasicSocket.GetKeyString(), DBName), SqlString)), 10);
		}
		#endregion


	}
}
