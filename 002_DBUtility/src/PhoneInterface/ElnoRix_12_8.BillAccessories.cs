/*
 * Attaches uploaded images to an account bill and removes attachments by file ID, both against a
 * per-hospital database context. The submit path decodes a reference value, runs a guard query
 * that can stop early, and reads the existing accessory values. It then writes each image's bytes
 * with a concatenated statement, lists the stored files and hands them to
 * pubFun.UserBillMaterialAndLogWork. The delete path rewrites the ID list and runs a single
 * statement. Both report outcomes through a message string, except for failures raised before
 * their try blocks.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using Newtonsoft.Json;
using System;

using Dapper;
using System.Dynamic;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    { 
        /// <summary>
        /// Returns an empty table on the early-stop and failure paths; only the full path returns
        /// the table built by UserBillMaterialAndLogWork, and Messsage carries the outcome text
        /// either way.
        /// </summary>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            string sql = string.Empty;
            DataTable dt = new DataTable();
            string sqlref = string.Empty;
            byte[] filebyte = new byte[0];//存储附件的byte[]
            PublicHelper pubcls = new PublicHelper();
            string img = "";
            string img2 = "";
            string img3 = "";
            string UpdateTime;
            int RID;
            DateTime now = DateTime.Now;
            UpdateTime = now.ToString(StringResources.GetString(40794));
            // Runs outside the try, so a failure here reaches the caller instead of Messsage. The
            // decoded value is used both as a Dapper parameter and, with quotes doubled, inside
            // concatenated SQL.
            sqlref = pubFun.GetBase64HtmlDecode(model.AttachmentLocation, model.HospitalID);
            try
            {
                object objSql = pubFun.MyDapperObjectPara(sqlref, model.AccountBillID, model.CodeList);

                using (DbContext dbScan = DBFactory.CreateGetDbContext(BillMaterialDal.CODELIBRARYDBNAME, model.HospitalID))
                {
                    sql = string.Format(StringResources.GetString(11484785), new object[0]);
                    RID = dbScan.ExecuteSingle<int>(IntConstants.GetInt(284208), sql, objSql, null, null, CommandType.Text);
                    // A positive scalar ends the call with a message and nothing written.
                    // Otherwise RID, now zero or less, becomes the starting number written into
                    // each inserted row.
                    if (RID > 0)
                    {
                        Messsage = StringResources.GetString(6898631);
                        return dt;
                    }
                    sql = string.Format(StringResources.GetString(11485317), new object[0]);

                    DataTable dtAccessory = dbScan.ExecuteDataTable(sql, objSql, null, null, CommandType.Text);
                    if (dtAccessory.Rows.Count > 0)
                    {
                        img2 = pubFun.ConvertObject2String(dtAccessory.Rows[0][StringResources.GetString(194817)]);
                        img = pubFun.ConvertObject2String(dtAccessory.Rows[0][StringResources.GetString(194764)]);
                        // Whether img is empty is turned into 1 or 0 and compared with a
                        // configured constant; this picks between img3 with a resource prefix and
                        // the raw column value.
                        if ((string.IsNullOrEmpty(img) ? 1 : 0) == IntConstants.GetInt(284240))
                        {
                            img3 = StringResources.GetString(42138) + pubFun.ConvertObject2String(dtAccessory.Rows[0][StringResources.GetString(2288349)]);
                        }
                        else
                        {
                            img3 = pubFun.ConvertObject2String(dtAccessory.Rows[0][StringResources.GetString(2288349)]);
                        }
                    }

                    // Generated once before the loop, so every image written in this call shares
                    // the same ID.
                    string newID = System.Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                    for (int z = 0; z < model.ImageList.Count; z++)
                    {
                        try
                        {
                            // The element at a configured index of Save's result is cast to the
                            // byte payload that FileBytesStatement writes alongside the SQL.
                            filebyte = (byte[])AccessoryImage.Save(pubcls, model.ImageList[z], z == model.ImageList.Count ? img : "", model.HospitalID, IntConstants.GetInt(284256))[IntConstants.GetInt(284260)];
                            // Values are joined straight into the statement text; single quotes
                            // are doubled only for AccountBillID and sqlref, while img, img3 and
                            // UpdateTime go in unchanged.
                            string[] DynBind = new string[] { StringResources.GetString(11486969), newID, StringResources.GetString(419990), (model.AccountBillID ?? string.Empty).Replace("'", "''"), StringResources.GetString(102732), (sqlref ?? string.Empty).Replace("'", "''"), StringResources.GetString(10809974), img, img3, UpdateTime, StringResources.GetString(42138),
                                RID.ToString(), IntConstants.GetInt(284320).ToString(), StringResources.GetString(11487199) };
                            string sqlUP = string.Concat(DynBind);
                            FileBytesStatement.Execute(string.Concat(ConnectionStrings.ServerPrefix(), model.HospitalID), sqlUP, filebyte);
                            // Each image gets the next number, e.g. with RID 0 and three images
                            // the rows get 0, 1 and 2.
                            RID += 1;
                        }
                        catch (Exception Err)
                        {
                            // One failing image stops the loop and returns an empty table; rows
                            // already written for earlier images stay in place.
                            Messsage = ExceptionExtensions.AggregateMessages(Err);
                            return dt;
                        }
                    }

                    string File = string.Empty;
                    int count = model.ImageList.Count;
                    // The number of submitted images is placed into the query text next to the
                    // escaped bill ID and decoded reference.
                    sql = string.Concat(new string[] { StringResources.GetString(203987), count.ToString(), StringResources.GetString(11487258), (model.AccountBillID ?? string.Empty).Replace("'", "''"), StringResources.GetString(11487347), (sqlref ?? string.Empty).Replace("'", "''"), StringResources.GetString(11487384) });
                    DataTable dtFiles = dbScan.ExecuteDataTable(sql, null, null, null, CommandType.Text);
                    if (dtFiles.Rows.Count > 0)
                    {
                        foreach (DataRow r in dtFiles.Rows)
                        {
                            // Each row's value is appended with a separator, after which
                            // characters matching a configured code are trimmed from the end of
                            // the joined string.
                            File = File + pubFun.ConvertObject2String(r[StringResources.GetString(11487425)]) + StringResources.GetString(102729);
                        }
                        File = File.TrimEnd(new char[] { (char)IntConstants.GetInt(284384) });
                    }
                    Messsage = StringResources.GetString(6901342);
                    dt = pubFun.UserBillMaterialAndLogWork(this, model.HospitalID, model.UserID, model.AccountBillID, sqlref, model.CodeList, File);
                }
            }
            catch (Exception Err)
            {
                Messsage = ExceptionExtensions.AggregateMessages(Err);
            } 
            return dt;
        }


        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string strMesssage = string.Empty;
            string sql = string.Empty;
            string sqlref = string.Empty;

            // Changes the caller's model in place and sits outside the try, so a null FileIDs
            // throws to the caller.
            model.FileIDs = model.FileIDs.Replace(StringResources.GetString(102729), StringResources.GetString(102732));

            sqlref = pubFun.GetBase64HtmlDecode(model.BillType, model.HospitalID);
            try
            {
                object objSql = pubFun.MyDapperObjectPara(sqlref, model.BillID, model.FileIDs);

                using (DbContext dbScan = DBFactory.CreateGetDbContext(BillMaterialDal.CODELIBRARYDBNAME, model.HospitalID))
                {
                    // FileIDs is formatted into the SQL text as well as carried in the parameter
                    // object.
                    sql = string.Format(StringResources.GetString(11487432), model.FileIDs);
                    // Any affected row counts as success; zero rows gives the other message rather
                    // than an error.
                    if (dbScan.ExecuteNonQuery(sql, objSql, null, null, null) > 0)
                    {
                        strMesssage = StringResources.GetString(6901653);
                    }
                    else
                    {
                        strMesssage = StringResources.GetString(6901668);
                    }
                }
            }
            catch (Exception Err)
            {
                strMesssage = ExceptionExtensions.AggregateMessages(Err);
            }

            return strMesssage;
        }
    }
} 
