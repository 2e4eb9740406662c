/*
 * Takes a batch of dispatch rows for one plate number, qualifies each row against the database,
 * and runs the dispatch steps and an insert fragment for each row that qualifies. All inserts then
 * run in one batch, and success depends on that call affecting rows. Each qualifying row is also
 * sorted into one of ten message buffers by a status code the database returns. Those buffers are
 * pushed out through SendMessageXG only after the batched insert succeeds. One DbContext is shared
 * by every query in the method and is closed in a finally block.
 */
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using static Model.Web_Query;
using OMS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http;

namespace EVTAVIA.Controllers
{
	public partial class RalmevelDispatchController : BaseController
	{
		/// <summary>
		/// Returns a WebResResult serialized with ResToString. Code stays 0 on every path except
		/// the one where the batched insert affects at least one row. If DataSourceStr is null,
		/// Count throws and the outer catch returns the error message with the exception text.
		/// </summary>
		public string SetDispatchUserInfo(SetDispatchInfo data)
		{
			// Code starts at 0 and is raised to 1 only just before the success return, so every
			// early return and the catch block report failure.
			WebResResult webResResult = new WebResResult();
			webResResult.Code = 0;
			try
			{
				// An empty batch never opens a connection and falls through to the Info438428
				// message at the end of the method.
				if (data.DataSourceStr.Count<CheckDispatchBillInfo>() > 0)
				{
					string msgSql1 = "";
					string msgSql2 = "";
					string msgSql3 = Tips.Info30570;
					string msgSql4 = "";
					DataTable msgTable4 = new DataTable();
					string msgSql5 = "";
					string msgSql6 = "";
					string msgSql7 = "";
					string msgSql8 = "";
					string msgSql9 = "";
					DataTable msgTable9 = new DataTable();
					string msgSql10 = "";
					// Every one of the ten buffers starts with the same Info407536 text, which
					// overwrites the Info30570 value msgSql3 was first given. Fragments are
					// appended per row, so a buffer with no matching rows still holds just this
					// shared text when it is handed to GetDataTable.
					string msg = Tips.Info407536;
					msgSql10 = msg;
					msgSql9 = msg;
					msgSql8 = msg;
					msgSql7 = msg;
					msgSql6 = msg;
					msgSql5 = msg;
					msgSql4 = msg;
					msgSql3 = msg;
					msgSql2 = msg;
					msgSql1 = msg;
					// One DispatchBillPubClass instance serves every row, both in the qualifying
					// loop and in the later WriteGraspBill loop.
					DispatchBillPubClass dispatchBillPubClass = new DispatchBillPubClass();
					// The connection is scoped to the Dispatch app and the caller's PCSB_NameCode.
					// The finally block below closes it on every path out of the inner try.
					DbContext dbc = DapperClass.CreatSqlLink(AppName.Dispatch, base.PCSB_NameCode);
					try
					{
						// Looked up once per request with PlateNumber as a bound parameter. The
						// resulting dispatchNo is embedded in the Operations text of every course
						// record written in the loop.
						string strSql = Tips.Info407848;
						object param = new
						{
							data.PlateNumber
						};
						// ExecuteSingle is given "" as its default, which is presumably the value
						// used when the query yields nothing.
						string dispatchNo = DapperExtensions.ExecuteSingle<string>(dbc, "", strSql, param, null, null, CommandType.Text);
						string insertSql = "";
						string billId = Tips.Info408096;
						string strSQL = "";
						// First pass over the batch. Each row is qualified on its own, and
						// qualifying rows append to insertSql and to the message buffers instead
						// of writing the insert immediately.
						using (List<CheckDispatchBillInfo>.Enumerator enumerator = data.DataSourceStr.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								CheckDispatchBillInfo currDataSource = enumerator.Current;
								// The branch depends only on the first two characters of the
								// caller's UserName, so every row in a request takes the same
								// query variant. A UserName shorter than two characters throws
								// here and ends up in the outer catch.
								if (base.UserName.Substring(0, 2) == Tips.Info81229)
								{
									strSQL = string.Format(string.Concat(new string[]
									{
										Tips.Info408105,
										EscapeSqlValue(currDataSource.ItemCode),
										Tips.Info408341,
										EscapeSqlValue(currDataSource.Procedure),
										Tips.Info408382,
										EscapeSqlValue(currDataSource.ItemCode),
										Tips.Info408756
									}));
								}
								else
								{
									// This variant binds ItemCode and Procedure twice, while the
									// first variant binds Procedure once.
									strSQL = string.Format(string.Concat(new string[]
									{
										Tips.Info408797,
										EscapeSqlValue(currDataSource.ItemCode),
										Tips.Info409005,
										EscapeSqlValue(currDataSource.Procedure),
										Tips.Info409036,
										EscapeSqlValue(currDataSource.ItemCode),
										Tips.Info409005,
										EscapeSqlValue(currDataSource.Procedure),
										Tips.Info83841
									}));
								}
								// Only the first cell of the first row is used as billId. It is
								// reset to the default on every row, so one row's bill id never
								// carries over to the next.
								DataTable billTable = DapperExtensions.SqlQuery(dbc, strSQL, null, null, null, CommandType.Text);
								if (billTable.Rows.Count > 0)
								{
									billId = billTable.Rows[0][0].ToString();
								}
								else
								{
									billId = Tips.Info408096;
								}
								// The row qualifies only when this count-style check returns
								// exactly 1. Zero, a missing result (default 0) or any larger
								// value skips every step below for this row.
								string strSql2 = string.Format(string.Concat(new string[]
								{
									Tips.Info409390,
									EscapeSqlValue(currDataSource.ItemCode),
									Tips.Info384989,
									EscapeSqlValue(currDataSource.Procedure),
									Tips.Info240478
								}));
								if (DapperExtensions.ExecuteSingle<int>(dbc, 0, strSql2, null, null, null, CommandType.Text) == 1)
								{
									// A row with an empty or null Procedure is skipped even when
									// the check returned 1.
									if (!string.IsNullOrEmpty(currDataSource.Procedure))
									{
										// Each qualifying row adds one statement fragment; nothing
										// is executed until after the loop. Most values go through
										// EscapeSqlValue, but base.Nick, the formatted current
										// time and billId are concatenated directly. For example,
										// with three rows where A passes, B's check returns 0 and
										// C passes with an empty Procedure, insertSql holds only
										// A's fragment.
										insertSql = insertSql + string.Format(string.Concat(new string[]
										{
											Tips.Info384835,
											EscapeSqlValue(currDataSource.ItemCode),
											Tips.Info384989,
											EscapeSqlValue(currDataSource.Procedure),
											Tips.Info385047,
											EscapeSqlValue(currDataSource.TiaoMa),
											Tips.Info409564,
											EscapeSqlValue(data.PlateNumber),
											Tips.Info385424,
											EscapeSqlValue(data.Nick),
											Tips.Info409988,
											EscapeSqlValue(currDataSource.Procedure),
											Tips.Info367243,
											EscapeSqlValue(currDataSource.ItemCode),
											Tips.Info385047,
											EscapeSqlValue(currDataSource.TiaoMa),
											Tips.Info410144,
											EscapeSqlValue(currDataSource.TiaoMa),
											Tips.Info119141,
											EscapeSqlValue(currDataSource.Amount),
											Tips.Info119141,
											EscapeSqlValue(currDataSource.Procedure),
											Tips.Info119141,
											EscapeSqlValue(currDataSource.ItemCode),
											Tips.Info119141,
											EscapeSqlValue(currDataSource.Operator),
											Tips.Info412340,
											EscapeSqlValue(data.Nick),
											Tips.Info119141,
											EscapeSqlValue(data.PlateNumber),
											Tips.Info387877,
											base.Nick,
											Tips.Info119141,
											DateTime.Now.ToString(Tips.Info83444),
											Tips.Info360414,
											billId,
											Tips.Info412363
										}));
										// The course record uses the startdispatch step. Its
										// Operations text combines the dispatchNo looked up before
										// the loop with the target Nick from the request.
										DispatchBillPubClass.Belrator_DispatchBillCourse model = new DispatchBillPubClass.Belrator_DispatchBillCourse
										{
											PCSB_NameCode = base.PCSB_NameCode,
											TiaoMa = currDataSource.TiaoMa,
											ItemCode = currDataSource.ItemCode,
											Operator = currDataSource.Operator,
											StepEnum = DispatchBillPubClass.Steps.startdispatch,
											ProcessCoding = Tips.Info377310,
											Nick = base.Nick,
											Operations = Tips.Info412565 + dispatchNo + Tips.Info412574 + data.Nick,
											LVAmounts = Tips.Info412587
										};
										// The four DispatchBillPubClass calls run in sequence for
										// each qualifying row. Their bool results are only stored
										// in locals, so each runs whatever the previous one
										// returned. They also run before the batched insert, so
										// their effects happen even when that insert later affects
										// no rows.
										bool courseSaved = dispatchBillPubClass.SetDispatchCourseDb(model);
										// Nick is deliberately left empty here. The plate number
										// goes into TheOperation and the request's Nick goes into
										// ZBling.
										DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel model2 = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
										model2.PCSB_NameCode = base.PCSB_NameCode;
										model2.TiaoMa = currDataSource.TiaoMa;
										model2.ItemCode = currDataSource.ItemCode;
										model2.Nick = "";
										model2.Processing = Tips.Info388099;
										model2.TheOperation = data.PlateNumber;
										model2.ZBling = data.Nick;
										bool indexUpdated = dispatchBillPubClass.UpdateItemCodeTiaoMaLight(model2);
										// Unlike the course model, which uses base.Nick, this
										// detail model takes base.UserName as its Nick.
										DispatchBillPubClass.Belrator_DispatchBillBodyDetail model3 = new DispatchBillPubClass.Belrator_DispatchBillBodyDetail
										{
											PCSB_NameCode = base.PCSB_NameCode,
											Nick = base.UserName,
											TiaoMa = currDataSource.TiaoMa,
											ItemCode = currDataSource.ItemCode
										};
										bool flag = dispatchBillPubClass.DistributionOrderBodyToBillBodyDb(model3);
										// The State value comes from Tips.Info81033, and both the
										// caller's UserName and the request's PlateNumber and Nick
										// go into this submission.
										DispatchBillPubClass.SubmitBillDispatchDataModel model4 = new DispatchBillPubClass.SubmitBillDispatchDataModel
										{
											PCSB_NameCode = base.PCSB_NameCode,
											UserName = base.UserName,
											TiaoMa = currDataSource.TiaoMa,
											ItemCode = currDataSource.ItemCode,
											PlateNumber = data.PlateNumber,
											Nick = data.Nick,
											State = Tips.Info81033
										};
										bool submitted = dispatchBillPubClass.SubmitBillDispatchData(model4);
										// A parameterized query whose result code, from 1 to 4,
										// decides which message buffers this row is added to. Any
										// other result, including the default 0, adds the row to
										// none of them.
										string strSql4 = string.Format(Tips.Info412602);
										var value = new
										{
											currDataSource.ItemCode,
											currDataSource.TiaoMa,
											data.PlateNumber,
											data.Nick
										};
										int result = DapperExtensions.ExecuteSingle<int>(dbc, 0, strSql4, value, null, null, CommandType.Text);
										// Status 1 adds to buffers 1 and 2. Buffer 1 starts with
										// the Storehouse-led prefix Info420238, and buffer 2
										// starts with the plate-number-led prefix Info423004.
										if (result == 1)
										{
											msgSql1 = msgSql1 + string.Format(string.Concat(new string[]
											{
												Tips.Info420238,
												EscapeSqlValue(currDataSource.Storehouse),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info421314
											}));
											msgSql2 = msgSql2 + string.Format(string.Concat(new string[]
											{
												Tips.Info423004,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info423888
											}));
										}
										else if (result == 2)
										{
											// Status 2 adds to buffers 3, 5 and 4. Buffer 3 is
											// Storehouse-led, and buffers 5 and 4 are plate-led.
											// Buffer 5 shares its opening piece with buffer 10,
											// and buffer 4 shares its opening and closing pieces
											// with buffer 9.
											msgSql3 = msgSql3 + string.Format(string.Concat(new string[]
											{
												Tips.Info425620,
												EscapeSqlValue(currDataSource.Storehouse),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info426528
											}));
											msgSql5 = msgSql5 + string.Format(string.Concat(new string[]
											{
												Tips.Info428266,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info429166
											}));
											msgSql4 = msgSql4 + string.Format(string.Concat(new string[]
											{
												Tips.Info430944,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info431874
											}));
										}
										else if (result == 3)
										{
											// Status 3 adds to buffers 6 and 7. Buffer 6 is built
											// from exactly the same pieces as buffer 1, and buffer
											// 7 shares its opening and closing pieces with buffer
											// 10's closing piece Info434932.
											msgSql6 = msgSql6 + string.Format(string.Concat(new string[]
											{
												Tips.Info420238,
												EscapeSqlValue(currDataSource.Storehouse),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info421314
											}));
											msgSql7 = msgSql7 + string.Format(string.Concat(new string[]
											{
												Tips.Info434024,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info434932
											}));
										}
										else if (result == 4)
										{
											// Status 4 adds to buffers 8, 10 and 9. Buffer 8
											// differs from buffers 1 and 6 only in its closing
											// piece, Info436712.
											msgSql8 = msgSql8 + string.Format(string.Concat(new string[]
											{
												Tips.Info420238,
												EscapeSqlValue(currDataSource.Storehouse),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info436712
											}));
											msgSql10 = msgSql10 + string.Format(string.Concat(new string[]
											{
												Tips.Info428266,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info434932
											}));
											msgSql9 = msgSql9 + string.Format(string.Concat(new string[]
											{
												Tips.Info430944,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421122,
												EscapeSqlValue(currDataSource.ItemCode),
												Tips.Info421145,
												EscapeSqlValue(currDataSource.Procedure),
												Tips.Info421168,
												EscapeSqlValue(currDataSource.TiaoMa),
												Tips.Info421199,
												EscapeSqlValue(currDataSource.Operator),
												Tips.Info421250,
												EscapeSqlValue(data.PlateNumber),
												Tips.Info421277,
												EscapeSqlValue(data.Nick),
												Tips.Info431874
											}));
										}
									}
								}
							}
						}
						// Buffers 4 and 9 are turned into tables here, before the batched insert
						// runs. The other eight are converted later inside the notification block,
						// after the insert has run.
						msgTable4 = GetDataTable(msgSql4);
						msgTable9 = GetDataTable(msgSql9);
						// All collected fragments run in a single call. Success requires the
						// affected-row total to be above zero; otherwise no grasp bills are
						// written, no messages are sent and Code stays 0.
						if (DapperExtensions.ExecuteNonQuery(dbc, insertSql, null, null, null, null) > 0)
						{
							// This second pass walks the whole batch, not only the rows that
							// qualified. In the three-row example, WriteGraspBill is called for A,
							// B and C alike.
							using (List<CheckDispatchBillInfo>.Enumerator enumerator2 = data.DataSourceStr.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									CheckDispatchBillInfo graspDataSource = enumerator2.Current;
									DispatchWriteGraspBillModel graspModel = new DispatchWriteGraspBillModel
									{
										Nick = base.UserName,
										PCSB_NameCode = base.PCSB_NameCode,
										ItemCode = graspDataSource.ItemCode,
										TiaoMa = graspDataSource.TiaoMa,
										Remark = ""
									};
									// The returned bool is not checked, so a failed write for one
									// row does not stop the loop or change the response.
									bool graspWritten = dispatchBillPubClass.WriteGraspBill(graspModel);
								}
							}
							// The ten sends go out in order with MessageType 1 through 10, each
							// paired with the buffer of the same number. The empty catch means an
							// exception in any send skips the remaining sends, but the method
							// still reports success.
							try
							{
								SendMessageXG sendMessageXG = new SendMessageXG();
								SendMessageXG.SendMessageDispatchModel sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 1,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								// Every send uses the same caller context (Nick, WorkShop,
								// PCSB_NameCode, UserName, ProductCategory). Only MessageType
								// changes between the ten models.
								sendMessageXG.SendFYXX(GetDataTable(msgSql1), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 2,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql2), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 3,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql3), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 4,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								// Uses the table built before the batched insert rather than
								// converting msgSql4 at this point.
								sendMessageXG.SendFYXX(msgTable4, sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 5,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql5), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 6,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql6), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 7,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql7), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 8,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql8), sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 9,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								// Like MessageType 4, this uses the table captured before the
								// insert ran.
								sendMessageXG.SendFYXX(msgTable9, sendMessageDispatchModel);
								sendMessageDispatchModel = new SendMessageXG.SendMessageDispatchModel
								{
									AppType = 1,
									MessageType = 10,
									InfoType = 0,
									PushType = 0,
									NickName = base.Nick,
									WorkShop = base.WorkShop,
									PCSB_NameCode = base.PCSB_NameCode,
									UserName = base.UserName,
									ProductCategory = base.ProductCategory
								};
								sendMessageXG.SendFYXX(GetDataTable(msgSql10), sendMessageDispatchModel);
							}
							catch (Exception)
							{
							}
							// Reached once the insert affected rows, whether or not the
							// notification block threw.
							webResResult.Code = 1;
							webResResult.Msg = Tips.Info438400;
							return webResResult.ResToString();
						}
						// The batched insert affected no rows; Code is still 0 from
						// initialization.
						webResResult.Msg = Tips.Info438415;
						return webResResult.ResToString();
					}
					finally
					{
						// The null check guards against CreatSqlLink returning no context. Closing
						// here covers the success return, the no-rows return and any exception
						// thrown inside the inner try.
						if (dbc != null)
						{
							dbc.Close();
						}
					}
				}
				// Reached only when DataSourceStr exists but contains no rows.
				webResResult.Msg = Tips.Info438428;
				return webResResult.ResToString();
			}
			catch (Exception ex)
			{
				// The full exception text is appended to the result before the generic message is
				// set. Code stays 0 because it is only ever raised on the success path.
				webResResult.Append(ex.ToString());
				webResResult.Msg = Tips.Info407521;
				return webResResult.ResToString();
			}
		}
	}
}
