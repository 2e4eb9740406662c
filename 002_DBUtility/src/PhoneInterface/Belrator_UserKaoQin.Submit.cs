/*
 * Records one mobile attendance sign-in or sign-out for a login and returns the outcome as a
 * one-item list of Model.JsonClass.ReturnList. SubmitUserKaoQin runs a chain of checks (the
 * login/team check, an existing-sign check, a phone number bound to another login, whether today
 * is an allowed attendance day) and returns early with a fixed message when one fails. It then
 * reads the shift's start and end times and the team's late and leave-early thresholds, classifies
 * the sign, and saves any images through PublicHelper. It sends one SQL batch, the
 * delete-parameter text followed by the insert-parameter text, and maps the affected-row count to
 * the Success text. Every string value taken from the caller goes through EscapeSqlLiteral before
 * being spliced into SQL text.
 */
using Model;
using Singletons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace DBUtility.PhoneInterface
{
	public partial class Belrator_UserKaoQin
	{
		/// <summary>
		/// Returns a list that always holds exactly one item, on each early exit, on success and on
		/// any exception. Success carries the outcome text, and MsgType and Detail are filled only
		/// for rejections or errors.
		/// </summary>
		public List<Model.JsonClass.ReturnList> SubmitUserKaoQin(string DbName, string EditionName, string LoginID, string SignType, string Longitude, string Latitude, string Address, string Distance, List<string> imglist, string SAY, string PhoneNum, string TeamID, string TimeID)
		{
			// msg keeps this initial value unless the ExecuteSql result is reached, so the catch
			// block reports it as the Success text for any failure before that point.
			string msg = StringResources.GetString(44250);
			List<Model.JsonClass.ReturnList> JsonTemp = new List<Model.JsonClass.ReturnList>();
			try
			{
				StringBuilder sb = new StringBuilder();
				PublicHelper pub = new PublicHelper();
				// pam collects the saved-image results; three of its slots are pre-set to empty
				// strings, and those three positions are the ones later spliced into the insert.
				string[] pam = new string[IntConstants.GetInt(304876)];
				pam[IntConstants.GetInt(304880)] = "";
				pam[IntConstants.GetInt(304884)] = "";
				pam[IntConstants.GetInt(304888)] = "";
				// Each of the three timestamps reads the clock on its own and formats it with a
				// different resource format. dmStartTime is used as the day key in queries,
				// oadmStartTime as the moment compared with shift times, and recordTime as the
				// stored record time.
				DateTime now = DateTime.Now;
				string dmStartTime = now.ToString(StringResources.GetString(153699));
				string SignWorkType = StringResources.GetString(44250);
				now = DateTime.Now;
				string oadmStartTime = now.ToString(StringResources.GetString(12150932));
				now = DateTime.Now;
				string recordTime = now.ToString(StringResources.GetString(12150949));

				// The boolean is mapped to 1 or 0 and compared with a looked-up constant, so which
				// result of ifloginids rejects the call depends on that constant; the pattern
				// repeats in the later checks.
				if ((this.ifloginids(DbName, LoginID, TeamID) ? 1 : 0) == IntConstants.GetInt(304892))
				{
					Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
					ReturnList.Success = StringResources.GetString(152972);
					ReturnList.MsgType = "";
					ReturnList.Detail = StringResources.GetString(12150958);
					JsonTemp.Add(ReturnList);
					return JsonTemp;
				}

				// Only for this SignType, a scalar count query keyed on TimeID, the day and
				// LoginID must pass before signing is allowed.
				if (SignType == StringResources.GetString(152958))
				{
					string SlpCondition = string.Format(StringResources.GetString(12150983), EscapeSqlLiteral(TimeID), dmStartTime, EscapeSqlLiteral(LoginID));
					// The scalar is unboxed straight to int, so a null result or a non-int column
					// type throws and ends in the catch block.
					if (((int)DbHelperSQL.GetSingle(string.Concat(ConnectionStrings.ServerPrefix(), DbName), SlpCondition) > IntConstants.GetInt(304896) ? 1 : 0) == IntConstants.GetInt(304900))
					{
						Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
						ReturnList.Success = StringResources.GetString(46077);
						ReturnList.MsgType = "";
						ReturnList.Detail = StringResources.GetString(12151207);
						JsonTemp.Add(ReturnList);
						return JsonTemp;
					}
				}

				// GetIfQian reports an existing sign for the same day, login, type, team and time
				// slot; the Detail text depends on which SignType was sent.
				if (this.GetIfQian(DbName, dmStartTime, LoginID, SignType, TeamID, TimeID))
				{
					Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
					ReturnList.Success = StringResources.GetString(46367);
					ReturnList.MsgType = "";
					ReturnList.Detail = SignType == StringResources.GetString(152958) ? StringResources.GetString(12151253) : StringResources.GetString(12151236);
					JsonTemp.Add(ReturnList);
					return JsonTemp;
				}

				// Looks up which login this phone number is tied to for the day; a row whose first
				// indexed column differs from LoginID rejects the sign, and a named column from
				// that row is embedded in the Detail message.
				DataTable udt = this.GetLoginid(DbName, PhoneNum, dmStartTime);
				if (udt.Rows.Count > IntConstants.GetInt(304904))
				{
					if (udt.Rows[IntConstants.GetInt(304908)][IntConstants.GetInt(304912)].ToString() != LoginID)
					{
						Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
						ReturnList.Success = StringResources.GetString(46131);
						ReturnList.MsgType = "";
						ReturnList.Detail = string.Concat(StringResources.GetString(12151270), udt.Rows[IntConstants.GetInt(304916)][StringResources.GetString(12151289)].ToString(), StringResources.GetString(12151308));
						JsonTemp.Add(ReturnList);
						return JsonTemp;
					}
				}

				// Week() yields the key for the current weekday. If that weekday is valid for the
				// team, ifdates checks the specific date; otherwise ifdatesjiaban does. Both
				// branches reject with the same message.
				string timeZone = this.Week();
				if ((this.IsWeekAttendanceValid(DbName, timeZone, TeamID) ? 1 : 0) == IntConstants.GetInt(304920))
				{
					if ((this.ifdates(DbName, dmStartTime, TeamID) ? 1 : 0) == IntConstants.GetInt(304924))
					{
						Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
						ReturnList.Success = StringResources.GetString(152958);
						ReturnList.MsgType = "";
						ReturnList.Detail = StringResources.GetString(12151319);
						JsonTemp.Add(ReturnList);
						return JsonTemp;
					}
				}
				else
				{
					if (this.ifdatesjiaban(DbName, dmStartTime, TeamID))
					{
						Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
						ReturnList.Success = StringResources.GetString(152958);
						ReturnList.MsgType = "";
						ReturnList.Detail = StringResources.GetString(12151319);
						JsonTemp.Add(ReturnList);
						return JsonTemp;
					}
				}

				DateTime startTime;
				DateTime endTime;
				// Builds the shift lookup by concatenating literal fragments with the escaped
				// TimeID and TeamID; with no matching row the call returns a rejection, so
				// startTime and endTime are always set past this point.
				string[] param = new string[IntConstants.GetInt(304928)];
				param[IntConstants.GetInt(304932)] = StringResources.GetString(12151342);
				param[IntConstants.GetInt(304936)] = EscapeSqlLiteral(TimeID);
				param[IntConstants.GetInt(304940)] = StringResources.GetString(12151484);
				param[IntConstants.GetInt(304944)] = EscapeSqlLiteral(TeamID);
				param[IntConstants.GetInt(304948)] = StringResources.GetString(391758);
				string Condition = string.Concat(param);
				DataTable dt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), Condition).Tables[IntConstants.GetInt(304952)];
				if (dt.Rows.Count > IntConstants.GetInt(304956))
				{
					// Each shift time is formatted with the same format as oadmStartTime and
					// parsed back, so both sides of the later DateTime.Compare calls carry the
					// same precision.
					now = Convert.ToDateTime(dt.Rows[IntConstants.GetInt(304960)][StringResources.GetString(12151513)].ToString());
					startTime = Convert.ToDateTime(now.ToString(StringResources.GetString(12150932)));
					now = Convert.ToDateTime(dt.Rows[IntConstants.GetInt(304964)][StringResources.GetString(12151532)].ToString());
					endTime = Convert.ToDateTime(now.ToString(StringResources.GetString(12150932)));
				}
				else
				{
					Model.JsonClass.ReturnList ReturnList = new Model.JsonClass.ReturnList();
					ReturnList.Success = StringResources.GetString(152997);
					ReturnList.MsgType = "";
					ReturnList.Detail = StringResources.GetString(12151547);
					JsonTemp.Add(ReturnList);
					return JsonTemp;
				}

				// LateTime and LeaveEarlyTime start from defaults and are replaced by the team
				// row's values when those columns are non-empty; a non-numeric value makes
				// int.Parse throw into the catch.
				int LateTime = IntConstants.GetInt(304968);
				int LeaveEarlyTime = IntConstants.GetInt(304972);
				string signWorkCondition = string.Concat(StringResources.GetString(12151566), EscapeSqlLiteral(TeamID), StringResources.GetString(50560));
				DataTable dtSignWorkType = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), signWorkCondition).Tables[IntConstants.GetInt(304976)];
				if (dtSignWorkType.Rows.Count > IntConstants.GetInt(304980))
				{
					if ((string.IsNullOrEmpty(dtSignWorkType.Rows[IntConstants.GetInt(304984)][StringResources.GetString(12151824)].ToString()) ? 1 : 0) == IntConstants.GetInt(304988))
					{
						LateTime = int.Parse(dtSignWorkType.Rows[IntConstants.GetInt(304992)][StringResources.GetString(12151824)].ToString());
					}
					if ((string.IsNullOrEmpty(dtSignWorkType.Rows[IntConstants.GetInt(304996)][StringResources.GetString(12151853)].ToString()) ? 1 : 0) == IntConstants.GetInt(305000))
					{
						LeaveEarlyTime = int.Parse(dtSignWorkType.Rows[IntConstants.GetInt(305004)][StringResources.GetString(12151853)].ToString());
					}
				}

				// workMinutes, differenceMinutes and signRemark keep these defaults for any
				// SignType that matches neither branch below, and are stored as they are.
				string workMinutes = StringResources.GetString(44250);
				string differenceMinutes = StringResources.GetString(44250);
				string signRemark = "";
				if (SignType == StringResources.GetString(44253))
				{
					// When the comparison with the current time falls in the matching case, the
					// sign gets the default type and no difference is computed.
					if ((DateTime.Compare(startTime, Convert.ToDateTime(oadmStartTime)) < IntConstants.GetInt(305008) ? 1 : 0) == IntConstants.GetInt(305012))
					{
						SignWorkType = StringResources.GetString(44250);
					}
					else
					{
						TimeSpan start = new TimeSpan(startTime.Ticks);
						now = Convert.ToDateTime(oadmStartTime);
						TimeSpan end = new TimeSpan(now.Ticks);
						// Duration() makes the span absolute, so the order of subtraction does not
						// matter. Only Hours and Minutes are read, so whole days and seconds in
						// the span are not counted. Example: start 09:00, sign at 09:10 gives
						// Hours 0 and Minutes 10, so a total of 10.
						TimeSpan ts = start.Subtract(end).Duration();
						string hours = ts.Hours.ToString();
						string minutes = ts.Minutes.ToString();
						// A difference above LateTime gives the same type and remark as an
						// over-threshold early leave; otherwise the minute count is kept in
						// differenceMinutes and appended to the remark.
						if (int.Parse(hours) * IntConstants.GetInt(305016) + int.Parse(minutes) > LateTime)
						{
							SignWorkType = StringResources.GetString(152958);
							signRemark = StringResources.GetString(12151882);
						}
						else
						{
							int total = int.Parse(hours) * IntConstants.GetInt(305020) + int.Parse(minutes);
							differenceMinutes = total.ToString();
							signRemark = string.Concat(StringResources.GetString(12151887), differenceMinutes);
							SignWorkType = StringResources.GetString(44253);
						}
					}
				}
				else if (SignType == StringResources.GetString(152958))
				{
					// Queries the login's sign row for today, team and time slot; Rows is indexed
					// directly, so an empty result throws an IndexOutOfRange into the catch block.
					string[] param2 = new string[IntConstants.GetInt(305024)];
					param2[IntConstants.GetInt(305028)] = StringResources.GetString(12151902);
					param2[IntConstants.GetInt(305032)] = EscapeSqlLiteral(LoginID);
					param2[IntConstants.GetInt(305036)] = StringResources.GetString(12152029);
					now = DateTime.Now;
					param2[IntConstants.GetInt(305040)] = now.ToString(StringResources.GetString(153699));
					param2[IntConstants.GetInt(305044)] = StringResources.GetString(12152096);
					param2[IntConstants.GetInt(305048)] = EscapeSqlLiteral(TeamID);
					param2[IntConstants.GetInt(305052)] = StringResources.GetString(12152125);
					param2[IntConstants.GetInt(305056)] = EscapeSqlLiteral(TimeID);
					param2[IntConstants.GetInt(305060)] = StringResources.GetString(51021);
					string lastCondition = string.Concat(param2);
					DataTable udt1 = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), lastCondition).Tables[IntConstants.GetInt(305064)];
					string lastRegDate = udt1.Rows[IntConstants.GetInt(305068)][StringResources.GetString(12152154)].ToString();
					now = DateTime.Now;
					// Now is truncated through the same format as the shift times, and workMinutes
					// is the absolute hours-and-minutes span between the stored sign time and now,
					// with days ignored as above.
					now = Convert.ToDateTime(now.ToString(StringResources.GetString(12150932)));
					TimeSpan current = new TimeSpan(now.Ticks);
					now = Convert.ToDateTime(lastRegDate);
					TimeSpan last = new TimeSpan(now.Ticks);
					TimeSpan ts = last.Subtract(current).Duration();
					string hours = ts.Hours.ToString();
					string minutes = ts.Minutes.ToString();
					int total = int.Parse(hours) * IntConstants.GetInt(305072) + int.Parse(minutes);
					workMinutes = total.ToString();
					// Only in the matching comparison case is the gap to the shift end measured
					// against LeaveEarlyTime; otherwise the sign keeps the default type.
					if ((DateTime.Compare(endTime, Convert.ToDateTime(oadmStartTime)) < IntConstants.GetInt(305076) ? 1 : 0) == IntConstants.GetInt(305080))
					{
						TimeSpan end = new TimeSpan(endTime.Ticks);
						ts = end.Subtract(current).Duration();
						hours = ts.Hours.ToString();
						minutes = ts.Minutes.ToString();
						if (int.Parse(hours) * IntConstants.GetInt(305084) + int.Parse(minutes) > LeaveEarlyTime)
						{
							SignWorkType = StringResources.GetString(152958);
							signRemark = StringResources.GetString(12151882);
						}
						else
						{
							total = int.Parse(hours) * IntConstants.GetInt(305088) + int.Parse(minutes);
							differenceMinutes = total.ToString();
							signRemark = string.Concat(StringResources.GetString(12152173), differenceMinutes);
							SignWorkType = StringResources.GetString(44253);
						}
					}
					else
					{
						SignWorkType = StringResources.GetString(44250);
					}
				}

				// Each image is saved under a name built from LoginID, a resource string and its
				// index, and the element read from SaveImage's result goes into pam at that index.
				// pam has a fixed length, so more images than slots throws into the catch.
				for (int index = IntConstants.GetInt(305092); index < imglist.Count; index += IntConstants.GetInt(305100))
				{
					pam[index] = pub.SaveImage(imglist[index], string.Concat(LoginID, StringResources.GetString(44250), index.ToString()), DbName)[IntConstants.GetInt(305096)].ToString();
				}

				// The delete-parameter fragments are appended to sb before the insert-parameter
				// fragments, so both run in one ExecuteSql call and in that order.
				string[] deleteParam = new string[IntConstants.GetInt(305104)];
				deleteParam[IntConstants.GetInt(305108)] = StringResources.GetString(12152188);
				deleteParam[IntConstants.GetInt(305112)] = EscapeSqlLiteral(LoginID);
				deleteParam[IntConstants.GetInt(305116)] = StringResources.GetString(12152318);
				// dmStartTime comes from DateTime formatting rather than from the caller, so it is
				// spliced in without EscapeSqlLiteral, as are the other formatted times and the
				// computed values in the insert.
				deleteParam[IntConstants.GetInt(305120)] = dmStartTime;
				deleteParam[IntConstants.GetInt(305124)] = StringResources.GetString(12152343);
				deleteParam[IntConstants.GetInt(305128)] = EscapeSqlLiteral(SignType);
				deleteParam[IntConstants.GetInt(305132)] = StringResources.GetString(12122260);
				deleteParam[IntConstants.GetInt(305136)] = EscapeSqlLiteral(TeamID);
				deleteParam[IntConstants.GetInt(305140)] = StringResources.GetString(12122229);
				deleteParam[IntConstants.GetInt(305144)] = EscapeSqlLiteral(TimeID);
				deleteParam[IntConstants.GetInt(305148)] = StringResources.GetString(393309);
				sb.Append(string.Concat(deleteParam));
				sb.Append(StringResources.GetString(12152376));
				sb.Append(StringResources.GetString(12152391));

				// Values and the separator resource 102732 alternate, so adding a column means
				// adding a value slot and a separator slot and keeping the array length in step.
				string[] insertParam = new string[IntConstants.GetInt(305152)];
				insertParam[IntConstants.GetInt(305156)] = StringResources.GetString(12152809);
				insertParam[IntConstants.GetInt(305160)] = EscapeSqlLiteral(LoginID);
				insertParam[IntConstants.GetInt(305164)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305168)] = dmStartTime;
				insertParam[IntConstants.GetInt(305172)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305176)] = recordTime;
				insertParam[IntConstants.GetInt(305180)] = StringResources.GetString(55266);
				insertParam[IntConstants.GetInt(305184)] = EscapeSqlLiteral(SignType);
				insertParam[IntConstants.GetInt(305188)] = StringResources.GetString(587359);
				insertParam[IntConstants.GetInt(305192)] = oadmStartTime;
				insertParam[IntConstants.GetInt(305196)] = StringResources.GetString(55266);
				insertParam[IntConstants.GetInt(305200)] = SignWorkType;
				insertParam[IntConstants.GetInt(305204)] = StringResources.GetString(587359);
				insertParam[IntConstants.GetInt(305208)] = EscapeSqlLiteral(Longitude);
				insertParam[IntConstants.GetInt(305212)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305216)] = EscapeSqlLiteral(Latitude);
				insertParam[IntConstants.GetInt(305220)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305224)] = EscapeSqlLiteral(Address);
				insertParam[IntConstants.GetInt(305228)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305232)] = EscapeSqlLiteral(Distance);
				insertParam[IntConstants.GetInt(305236)] = StringResources.GetString(102732);
				// These three pam slots are the ones pre-set to empty strings, so a submit with
				// fewer images still has text in each position.
				insertParam[IntConstants.GetInt(305240)] = pam[IntConstants.GetInt(305244)];
				insertParam[IntConstants.GetInt(305248)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305252)] = pam[IntConstants.GetInt(305256)];
				insertParam[IntConstants.GetInt(305260)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305264)] = pam[IntConstants.GetInt(305268)];
				insertParam[IntConstants.GetInt(305272)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305276)] = EscapeSqlLiteral(SAY);
				insertParam[IntConstants.GetInt(305280)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305284)] = EscapeSqlLiteral(PhoneNum);
				insertParam[IntConstants.GetInt(305288)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305292)] = EscapeSqlLiteral(TimeID);
				insertParam[IntConstants.GetInt(305296)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305300)] = EscapeSqlLiteral(TeamID);
				insertParam[IntConstants.GetInt(305304)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305308)] = workMinutes;
				insertParam[IntConstants.GetInt(305312)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305316)] = differenceMinutes;
				insertParam[IntConstants.GetInt(305320)] = StringResources.GetString(102732);
				insertParam[IntConstants.GetInt(305324)] = signRemark;
				insertParam[IntConstants.GetInt(305328)] = StringResources.GetString(102739);
				sb.Append(string.Concat(insertParam));
				sb.Append(StringResources.GetString(12152830));

				// Success is the first resource when ExecuteSql reports more affected rows than
				// the constant, and the default resource otherwise.
				msg = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sb.ToString()) > IntConstants.GetInt(305332) ? StringResources.GetString(44253) : StringResources.GetString(44250);

				Model.JsonClass.ReturnList resultItem = new Model.JsonClass.ReturnList();
				resultItem.Success = msg;
				resultItem.MsgType = "";
				resultItem.Detail = "";
				JsonTemp.Add(resultItem);
			}
			catch (Exception ex)
			{
				// Any exception in the whole flow becomes a single item whose MsgType and Detail
				// both carry ex.Message.
				Model.JsonClass.ReturnList errorItem = new Model.JsonClass.ReturnList();
				errorItem.Success = msg;
				errorItem.MsgType = ex.Message;
				errorItem.Detail = ex.Message;
				JsonTemp.Add(errorItem);
			}
			return JsonTemp;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// a'b becomes a''b; null is returned unchanged, and string.Concat then adds it as empty
		/// text.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

	}

}
