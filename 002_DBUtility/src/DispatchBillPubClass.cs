/*
 * Writes dispatch bill records to the database named by each model's DbName. Every public method
 * follows the same path: it builds SQL text from string resources, opens a DbContext over
 * ConnectionStringProvider's connection, executes the SQL once with values taken from the model,
 * and disposes the context in a finally block. The first two methods commit on success, roll back
 * and rethrow on failure, and report whether any row was affected. SubmitBillDispatchData first
 * asks a BasePhoneInterface for server configuration, then assembles its SQL from a common prefix
 * plus fragments chosen by UploadType and PublicSite.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Model;
using static Model.JsonClass;
using DBUtility.PhoneInterface;
using Singletons;

namespace DBUtility
{
      public partial class DispatchBillPubClass
      {
           public DispatchBillPubClass() { }

           /// <summary>
           /// Built once per instance by joining two WLTPubClass values with a resource string,
           /// which is then passed through string.Format.
           /// </summary>
           private readonly string Url = string.Format(WLTPubClass.wltzcurl1 + WLTPubClass.wltzcurl2 + StringResources.GetString(176277));

           public bool Belrator_SaveDispatchBillCourse(Belrator_DispatchBillCourse Model)
           {
                if (!string.IsNullOrWhiteSpace(Model.BillNo))
                {
                     // The substitution only runs for a non-blank BillNo, so null or whitespace
                     // bill numbers reach the SQL unchanged.
                     Model.BillNo = Model.BillNo.Replace(StringResources.GetString(58091), StringResources.GetString(58094));
                }

                StringBuilder Qstr = new StringBuilder();
                int result = 0;

                Qstr.AppendFormat(StringResources.GetString(58099));

                DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), Model.DbName);
                try
                {
                    // Steps is sent as the enum member's name, not its number; Enum.GetName yields
                    // null when StepEnum holds a value that is not a defined member.
                    result = db.Execute(Qstr.ToString(), new
                    {
                         Steps = Enum.GetName(typeof(Steps), Model.StepEnum),
                         BillStatus = Model.BillStatus,
                         FinishDate = Model.FinishDate,
                         BillNo = Model.BillNo,
                         PulpingLineNo = Model.PulpingLineNo,
                         PulpingLineName = Model.PulpingLineName,
                         SubmitDate = Model.SubmitDate,
                         PlantCode = Model.PlantCode,
                    }, db.Transaction);
                    // Commit happens inside the try, so a failed commit also goes through the
                    // rollback path below.
                    db.Commit();
                }
                catch (System.Exception e)
                {
                     // Rollback is attempted only while a transaction is still open, and the
                     // exception is rethrown so callers never receive false for a database error.
                     if (db.IsInTransaction)
                     {
                          db.Rollback();
                     }
                     throw;
                }
                finally
                {
                     if (db != null)
                     {
                          db.Dispose();
                     }
                }
                // Any positive affected-row count counts as saved, so one row and several rows
                // both give true.
                if (result > 0)
                {
                     return true;
                }

                return false;
           }

           public bool SubmitBillDispatchData(SubmitBillDispatchDataModel Model)
           {
                // The interface implementation is chosen by EditionName and supplies both the
                // server configuration and the sender value used below.
                BasePhoneInterface basePhoneInterface = BasePhoneInterface.GetPhoneInterface(Model.EditionName);
                // The site match ignores case. A null PublicSite fails this test and reaches the
                // Replace call in the else branch, which throws, so PublicSite must be non-null
                // here.
                if(string.Equals(Model.PublicSite, StringResources.GetString(46100), StringComparison.OrdinalIgnoreCase))
                    Model.PlantCode = StringResources.GetString(102679);
                else
                    Model.PlantCode = StringResources.GetString(102716) + Model.PublicSite.Replace(StringResources.GetString(102729), StringResources.GetString(102732)) + StringResources.GetString(102739);
                string failCause = string.Empty;
                // This assignment replaces the PlantCode set just above with the value returned by
                // GetServerConfig; failCause is passed by reference for the call to fill.
                Model.PlantCode = basePhoneInterface.GetServerConfig(Model.DbName, Model.UploadType, Model.PublicSite, StringResources.GetString(44253), StringResources.GetString(102746), ref failCause);
                string sender = basePhoneInterface.GetFeignAreaByPublicSite(Model.DbName, StringResources.GetString(102757));
                string logins = string.Empty;
                string creator = string.Empty;
                // Only for this sender value are the login and creator filled in; otherwise both
                // stay empty strings and are sent as empty LoginUser and PulpingUserID parameters.
                if (sender == StringResources.GetString(102782))
                {
                     logins = Model.Logins;
                     // With a blank PulpingUserID, the creator becomes the current local time
                     // formatted by a resource pattern.
                     creator = string.IsNullOrWhiteSpace(Model.PulpingUserID) ? DateTime.Now.ToString(StringResources.GetString(102813)) : Model.PulpingUserID;
                }

                StringBuilder Qstr = new StringBuilder();
                DataTable Dt = new DataTable();
                bool success = false;
                string msg = string.Empty;

                string rspString = string.Empty;

                // PublicSite is placed directly into the SQL text with each single quote doubled,
                // as for a SQL string literal. Every other value goes in as a named parameter.
                Qstr.AppendFormat(StringResources.GetString(102852) + (Model.PublicSite ?? string.Empty).Replace("'", "''") + StringResources.GetString(102969));
                Qstr.AppendFormat(StringResources.GetString(103008));

                // UploadType picks at most one of three SQL fragment pairs, matched
                // case-sensitively. If it matches none, only the two common fragments above are
                // executed.
                if (string.Equals(StringResources.GetString(46022), Model.UploadType))
                {
                     Qstr.AppendFormat(StringResources.GetString(104650));
                     // Inside each UploadType branch, the fragment is chosen by the same
                     // case-insensitive site test as the PlantCode logic above.
                     if (string.Equals(Model.PublicSite, StringResources.GetString(46100), StringComparison.OrdinalIgnoreCase))
                     {
                          Qstr.AppendFormat(StringResources.GetString(109646));
                     }
                     else
                     {
                          Qstr.AppendFormat(StringResources.GetString(111214));
                     }
                } else if (string.Equals(StringResources.GetString(46716), Model.UploadType))
                {
                     Qstr.AppendFormat(StringResources.GetString(114002));
                     if (string.Equals(Model.PublicSite, StringResources.GetString(46100), StringComparison.OrdinalIgnoreCase))
                     {
                          Qstr.AppendFormat(StringResources.GetString(118996));
                     }
                     else
                     {
                          Qstr.AppendFormat(StringResources.GetString(121196));
                     }
                } else if (string.Equals(StringResources.GetString(46947), Model.UploadType))
                {
                     Qstr.AppendFormat(StringResources.GetString(125460));
                     if (string.Equals(Model.PublicSite, StringResources.GetString(46100), StringComparison.OrdinalIgnoreCase))
                     {
                          Qstr.AppendFormat(StringResources.GetString(130484));
                     }
                     else
                     {
                          Qstr.AppendFormat(StringResources.GetString(131988));
                     }
                }

                DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), Model.DbName);
                int result;
                try
                {
                     result = db.Execute(Qstr.ToString(), new
                      {
                           PublicSite = Model.PublicSite,
                           BillNo = Model.BillNo,
                           Logins = Model.Logins,
                           SubCardNo = Model.SubCardNo,
                           LoginUser = logins,
                           PulpingUserID = creator
                      }, db.Transaction);
                     // Success means at least one row was affected; zero rows still commit and
                     // return false.
                     if (result > 0) success = true; else success = false;
                     db.Commit();
                }
                catch (System.Exception ex)
                {
                     if (db.IsInTransaction)
                     {
                          db.Rollback();
                     }
                     throw;
                }
                finally
                {
                     if (db != null) db.Dispose();
                }
                return success;
           }

           public bool SubmitDispatchBillBodyDetail(Belrator_DispatchBillBodyDetail ListModel)
           {
                StringBuilder Qstr = new StringBuilder();
                DataTable Dt = new DataTable();

                Qstr.Append(StringResources.GetString(135278));

                DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), ListModel.DbName);
                int result;
                try
                {
                     // No transaction is passed, so there is nothing to commit or roll back. An
                     // exception propagates to the caller after the context is disposed.
                     result = db.Execute(Qstr.ToString(), new
                     {
                          BillNo = ListModel.BillNo,
                          PlantCode = ListModel.PlantCode,
                          PulpingLineNo = ListModel.PulpingLineNo
                     }, null);
                }
                finally
                {
                     if (db != null)
                     {
                          db.Dispose();
                     }
                }

                // The affected-row count is not examined, so true is returned whenever Execute
                // completes without throwing.
                return true;
           }

           public bool DispatchWriteGraspBill(DispatchWriteGraspBillModel Model)
           {
                bool blResule = false;

                try
                {
                     // Without a bill id nothing is written and the result is false.
                     if (string.IsNullOrEmpty(Model.GraspBillID))
                     {
                          return blResule;
                     }

                     DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), Model.DbName);
                     try
                     {
                          int? iTimeOut = default(int?);
                          // The whole model is the parameter object, so its public properties
                          // supply the SQL parameters. The timeout argument is passed as null.
                          int result = db.Execute(StringResources.GetString(150315), Model, null, iTimeOut);
                          // Only exactly one affected row counts as success; zero or several rows
                          // leave the result false.
                          if (result == 1)
                          {
                               blResule = true;
                          }
                     }
                     finally
                     {
                          if (db != null)
                          {
                               db.Dispose();
                          }
                     }
                }
                catch (Exception ex)
                {
                     // The bill id is passed as the first log argument to identify the failed record.
                     LogHelper.Error(Model.GraspBillID, StringResources.GetString(150384), ex.ToString());
                }

                // Because the catch above logs and swallows every exception, including one from
                // building the DbContext, callers see false for both a failed write and a missing
                // bill id.
                return blResule;
           }
      }
}
