/*
 * Submits a money bill sent from a phone client and reports the outcome through three ref strings:
 * Success is "1" or "0", and MsgType and Detail carry the error kind and text. A request is turned
 * away when an existence check on the applicant code passes. Otherwise the code reads the first
 * s_user row for the applicant's company and builds one command string from three parts: the bill
 * fields, one piece per audit user, and one piece per saved image. It runs that string once on the
 * company's database helper. Each text value has its single quotes doubled before it is spliced
 * in.
 */
using Model;
using static Model.JsonClass;
using System;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        public void SubmitMoneyBill(SubmitMoneyBillModel smbm, ref string Success, ref string MsgType, ref string Detail)
        {
            // When this check passes, the method returns with Success "0" and a fixed notice in
            // Detail, and nothing is written.
            if (new DbHelperFactory().GetHelper(smbm.CompanyCode).Exists("" + smbm.ApplyUserCode + ""))
            {
                Success = "0";
                MsgType = "";
                Detail = "关闭呈批件功能更新，请耐心等待。";
                return;
            }
            try
            {
                string MONEY_OUT_NO = "";
                string MONEY_OUT_IDS = string.Empty;
                string[] Arr = new string[3] { "", "", "" };
                Arr[0] = "";
                Arr[1] = "";
                DataTable dtUserCode = new DataTable();
                // Only the first matching row is used. Arr[0] and Arr[1] take its first two
                // columns, and when no row matches they stay empty but are still written into
                // node4.
                MONEY_OUT_IDS = "select * from s_user where Company_ID_Code='" + (smbm.ApplyUserCompanyCode ?? "").Replace("'", "''") + "";
                dtUserCode = new DbHelperFactory().GetHelper(smbm.CompanyCode).Query(MONEY_OUT_IDS).Tables[0];
                if (dtUserCode.Rows.Count > 0)
                {
                    Arr[0] = dtUserCode.Rows[0][0].ToString();
                    Arr[1] = dtUserCode.Rows[0][1].ToString();
                }
                PublicHelper pc = new PublicHelper();
                // The header starts with the literal "root". The node2 applicant fields follow,
                // then the node4 bill fields, which end with the two values read from s_user.
                StringBuilder xml = new StringBuilder("root");
                string[] node2 = new string[13];
                node2[0] = "";
                node2[1] = (smbm.ApplyUserCode ?? "").Replace("'", "''");
                node2[2] = "";
                node2[3] = (smbm.ApplyUserName ?? "").Replace("'", "''");
                node2[4] = "";
                node2[5] = (smbm.ApplyDeptName ?? "").Replace("'", "''");
                node2[6] = "";
                node2[7] = (smbm.XJMC ?? "").Replace("'", "''");
                node2[8] = "";
                node2[9] = (smbm.ApplyUserCompanyCode ?? "").Replace("'", "''");
                node2[10] = "";
                node2[11] = (smbm.Remark ?? "").Replace("'", "''");
                node2[12] = "";
                xml.Append(string.Concat(node2));
                string[] node4 = new string[17];
                node4[0] = "";
                node4[1] = smbm.MoneyType.ToString();
                node4[2] = "";
                node4[3] = (smbm.Amount ?? "").Replace("'", "''");
                node4[4] = "";
                node4[5] = (smbm.CompanyName ?? "").Replace("'", "''");
                node4[6] = "";
                node4[7] = (smbm.Reason ?? "").Replace("'", "''");
                node4[8] = "";
                node4[9] = smbm.AttachmentCount.ToString();
                node4[10] = "";
                node4[11] = smbm.AuditType.ToString();
                node4[12] = "";
                node4[13] = (Arr[0] ?? "").Replace("'", "''");
                node4[14] = "";
                node4[15] = (Arr[1] ?? "").Replace("'", "''");
                node4[16] = "";
                xml.Append(string.Concat(node4));
                StringBuilder element = new StringBuilder();
                // Each audit user adds one piece that repeats the applicant code. A null
                // AuditUserList throws here, and the outer catch handles it.
                foreach (AuditUserList item in smbm.AuditUserList)
                {
                    element.AppendLine("");
                    string[] node6 = new string[7];
                    node6[0] = "";
                    node6[1] = (Common.ObjectToString(smbm.ApplyUserCode) ?? "").Replace("'", "''");
                    node6[2] = "";
                    node6[3] = (Common.ObjectToString(item.AuditUserName) ?? "").Replace("'", "''");
                    node6[4] = "";
                    node6[5] = (Common.ObjectToString(item.AuditUserCode) ?? "").Replace("'", "''");
                    node6[6] = "";
                    element.Append(string.Concat(node6));
                }
                StringBuilder currentPostXml = new StringBuilder();
                if (smbm.ImageList.Count > 0)
                {
                    for (int i = 0; i < smbm.ImageList.Count; i++)
                    {
                        // Null or empty entries are skipped, but sequence numbers still follow
                        // list position. For example, images ["a", "", "b"] get numbers 1 and 3.
                        if (!string.IsNullOrEmpty(smbm.ImageList[i]))
                        {
                            try
                            {
                                // The saved image is named Remark plus the zero-based index. The
                                // first element that SaveImage returns becomes the reference
                                // written for this image.
                                MONEY_OUT_NO = pc.SaveImage(smbm.ImageList[i], smbm.Remark + i.ToString(), smbm.CompanyCode)[0].ToString();
                                currentPostXml.AppendLine("");
                                string[] node10 = new string[7];
                                node10[0] = "";
                                node10[1] = (smbm.ApplyUserCode ?? "").Replace("'", "''");
                                node10[2] = "";
                                node10[3] = (i + 1).ToString();
                                node10[4] = "";
                                node10[5] = MONEY_OUT_NO;
                                node10[6] = "";
                                currentPostXml.Append(string.Concat(node10));
                            }
                            catch (Exception e3)
                            {
                                // A failed image stops the whole submit before anything is
                                // executed. Detail names row i+1, so a failure on the third image
                                // (i = 2) reports row 3.
                                Success = "0";
                                MsgType = "消息体XML创建失败";
                                Detail = string.Concat("第", (i + 1).ToString(), "行数据错误：XML解析错误。", e3.Message);
                                return;
                            }
                        }
                    }
                }
                // The command runs once, with its parts in this order: header, audit users,
                // images. Detail is not assigned on success, so it keeps whatever value the caller
                // passed in.
                new DbHelperFactory().GetHelper(smbm.CompanyCode).ExecuteSql(string.Concat(xml.ToString(), element.ToString(), currentPostXml.ToString()));
                Success = "1";
                MsgType = "";
            }
            catch (Exception ex3)
            {
                // This catch handles every other failure, including the user query, the final
                // execute, and a null ImageList. Its MsgType is the same as the image failure's,
                // and Detail holds the exception message.
                Success = "0";
                MsgType = "消息体XML创建失败";
                Detail = ex3.Message;
            }
        }
    }
}
