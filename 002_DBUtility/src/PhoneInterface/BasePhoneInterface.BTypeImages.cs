/*
 * Stores phone-submitted data linked to a partner record: a GPS position, draft and final image
 * lists, and a sign-in existence check. Most methods resolve a numeric company id through
 * NetConn.decodeCompanyId, then build SQL text, either concatenated with EscapeSqlText doubling
 * single quotes or with named parameters, and run it against the database named by DbName. The
 * save methods return true when there is nothing to write, and otherwise report whether the final
 * statement affected rows. No state is shared between calls, since each method creates its own
 * helper objects.
 */
using Model;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 保存位置
        /// </summary>
        /// <param name="EditionName">版本名称</param>
        /// <param name="btypeid">供应商id</param>
        /// <param name="Longitude">经度</param>
        /// <param name="Latitude">纬度</param>
        /// <returns></returns>
        public bool savedata(string DbName, string EditionName, string btypeid, string Longitude, string Latitude)
        {
            GraspBaseData sPubData = new GraspBaseData();
            // The company id is resolved before the Longitude check, so this lookup runs even when
            // nothing is written.
            int CompanyId = NetConn.decodeCompanyId(sPubData, DbName, EditionName, GraspBaseDataEnum.CompanyId, btypeid);
            // Only an empty string skips the write; a null Longitude passes this test, and
            // EscapeSqlText then returns null, which string.Concat writes as nothing.
            if (Longitude != "")
            {
                //插入经纬度的sql语句
                StringBuilder stringBuilder = new StringBuilder();
                string strCompanyNum = string.Concat(new string[]
                {
                    "and isnull(cancelstr,'0')<>'1'and COMPANYID=",
                    CompanyId.ToString(),
                    ""
                });
                // Only the first result table is read; whether it has rows decides between the
                // first branch, which writes into the existing record, and the insert branch.
                DataTable dataTable = SQLWeb.Instance.GetDatabase(DbName).ExecuteDataSet(strCompanyNum).Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    StringBuilder stringBuilder2 = stringBuilder;
                    string[] array = new string[7];
                    array[0] = "";
                    array[1] = EscapeSqlText(Longitude);
                    array[2] = "";
                    array[3] = EscapeSqlText(Latitude);
                    array[4] = "";
                    // The timestamp is taken from the application server clock in a fixed 24-hour,
                    // zero-padded format, not from the database.
                    array[5] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    array[6] = "";
                    stringBuilder2.Append(string.Concat(array));
                    stringBuilder.Append(string.Concat("", CompanyId.ToString(), ""));
                    // Success means at least one affected row; zero rows returns false rather than
                    // throwing.
                    int num = SQLWeb.Instance.GetDatabase(DbName).ExecuteNonQuery(stringBuilder.ToString());
                    if (num > 0)
                    {
                        return 1 > 0;
                    }
                    return false;
                }
                else
                {
                    // In this branch the company id text goes into the builder first, so it
                    // precedes the INSERT statement in the same batch.
                    stringBuilder.Append(string.Concat("", CompanyId.ToString(), ""));
                    StringBuilder stringBuilder3 = stringBuilder;
                    string[] array2 = new string[9];
                    // Longitude maps to GPSDX and Latitude to GPSDY, both written as quoted text
                    // with embedded quotes doubled.
                    array2[0] = "insert into T_DISPATCHCENTERINFO(COMPANYID,GPSDX,GPSDY,GPSDATE)values(";
                    array2[1] = CompanyId.ToString();
                    array2[2] = ",'";
                    array2[3] = EscapeSqlText(Longitude);
                    array2[4] = "','";
                    array2[5] = EscapeSqlText(Latitude);
                    array2[6] = "','";
                    array2[7] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    array2[8] = "')";
                    stringBuilder3.Append(string.Concat(array2));
                    int num2 = SQLWeb.Instance.GetDatabase(DbName).ExecuteNonQuery(stringBuilder.ToString());
                    if (num2 > 0)
                    {
                        return 1 > 0;
                    }
                    return false;
                }
            }
            else
            {
                return 1 > 0;
            }
        }

        /// <summary>
        /// 新增客户草稿上传图片
        /// </summary>
        /// <param name="DbName">Db名称</param>
        /// <param name="BtypeID">客户Id</param>
        /// <param name="ImageList">图片列表</param>
        /// <returns></returns>
        public bool SaveBtypeDraftImages(string DbName, string EditionName, string BillID, string OldBillID, string BtypeID, List<AddNewBtypeRootImageObject> ImageList)
        {
            // Starting at true means an empty ImageList returns true without opening a database
            // context; a null ImageList throws at the Count check.
            bool flag = 1 > 0;
            GraspBaseData pubData = new GraspBaseData();
            int CompanyId = 0;
            //如果btype有效则解析companyid，
            if (!string.IsNullOrEmpty(BtypeID))
            {
                // When BtypeID is null or empty, CompanyId stays 0 and the rows are saved under
                // company 0.
                CompanyId = NetConn.decodeCompanyId(pubData, DbName, EditionName, GraspBaseDataEnum.CompanyId, BtypeID);
            }
            if (ImageList.Count > 0)
            {
                SqlDbParameters sqlDbParameters = new SqlDbParameters();
                // The btypeId parameter carries OldBillID, the same value later passed to the
                // named SqlInsert_BtypeImage command.
                sqlDbParameters.Add(":btypeId", OldBillID);
                sqlDbParameters.Add(":BillId", BillID);
                sqlDbParameters.Add(":companyId", CompanyId);
                StringBuilder stringBuilder = new StringBuilder();
                // Master and bill types are fixed at 6, browse and download counts start at 0, and
                // the upload date comes from the database clock through GETDATE().
                StringBuilder stringBuilder2 = stringBuilder.Append("insert into T_IMAGEBILLINFO(MASTERBILLTYPE,MASTERBILLID,BILLTYPE,BILLID,COMPANYID,BROWSECOUNT,DOWNLOADCOUNT,UPLOADDATE,FILENAME,MASTERBILLDETAIL,SUBBILLDETAIL,SUBBILLID)values(6,:btypeId,6,:BillId,:companyId,0,0,GETDATE(),");
                for (int i = 0; i < ImageList.Count; i++)
                {
                    // Parameter names carry the list index, so for i = 1 this adds :imgId1,
                    // :UploadDate1 and :FileName1, which keeps names unique within one statement.
                    sqlDbParameters.Add(string.Format(":imgId{0}", i), ImageList[i].Img);
                    sqlDbParameters.Add(string.Format(":UploadDate{0}", i), i);
                    sqlDbParameters.Add(string.Format(":FileName{0}", i), ImageList[i].BigImageName);
                    // Each pass appends a date conversion using style 102 (yyyy.mm.dd) plus a
                    // file-name placeholder for index i.
                    stringBuilder2 = stringBuilder.Append(string.Format("CONVERT(datetime, @UploadDate{0}, 102),@FileName{0}", i, i, i));
                }
                DbContext dbcontext = DbHelper.Instance.CreateDbContext(DbName);
                try
                {
                    // The named command runs before the insert, and its result is ignored; the
                    // method's outcome depends only on the next Execute.
                    dbcontext.Execute("SqlInsert_BtypeImage", new { btypeId = OldBillID }, null, null, null);
                    if (dbcontext.Execute(stringBuilder.ToString(), sqlDbParameters, null, null, null) > 0)
                    {
                        flag = 1 > 0;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                finally
                {
                    // The finally block disposes the context even when either Execute throws; the
                    // exception still propagates to the caller.
                    if (dbcontext != null)
                    {
                        dbcontext.Dispose();
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 保存图片到后台
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="btypeid"></param>
        /// <param name="billid"></param>
        /// <param name="ImageList"></param>
        /// <returns></returns>
        public bool SaveBtypeImages(string DbName, string EditionName, string btypeid, string billid, List<AddNewBtypeRootImageObject> ImageList)
        {
            GraspBaseData pubData = new GraspBaseData();
            DispatchBillPubClass dpPubData = new DispatchBillPubClass();
            // For final images, btypeid is required for the company id; unlike the draft method,
            // there is no empty-string guard here.
            int CompanyId = NetConn.decodeCompanyId(pubData, DbName, EditionName, GraspBaseDataEnum.CompanyId, btypeid);
            string instr = string.Empty;
            if (ImageList.Count > 0)
            {
                //开始拼串
                bool IsHaveIdentity = T_SubjectSortDo.IsHaveIdentity(dpPubData, DbName, EditionName, billid, CompanyId.ToString());
                string strInsert = string.Format(string.Format("", CompanyId), new object[0]);
                int labid = SQLWeb.Instance.GetDatabase(DbName).ExecuteNonQuery(strInsert.ToString());
                // Each image adds one text segment with the company id, the escaped image value,
                // the escaped large-image name and the current time, and all segments are joined
                // into a single batch.
                for (int i = 0; i < ImageList.Count; i++)
                {
                    string[] values = new string[9];
                    values[0] = "";
                    values[1] = CompanyId.ToString();
                    values[2] = "','";
                    values[3] = EscapeSqlText(ImageList[i].Img);
                    values[4] = "";
                    values[5] = EscapeSqlText(ImageList[i].BigImageName);
                    values[6] = "','";
                    // The "G" format follows the current thread culture, so the stored date text
                    // depends on the server's regional settings.
                    values[7] = DateTime.Now.ToString("G");
                    values[8] = "";
                    instr = string.Concat(instr, string.Format(string.Concat(values), new object[0]));
                }
                // The whole batch runs in one call, and any positive affected-row count is treated
                // as success.
                int ret = SQLWeb.Instance.GetDatabase(DbName).ExecuteNonQuery(instr.ToString());
                if (ret > 0)
                {
                    return 1 > 0;
                }
                else
                    return false;

            }
            else
                return 1 > 0;
        }

        /// <summary>
        /// 用户上次登录是否存在
        /// </summary>
        /// <param name="Signing"></param>
        /// <returns></returns>
        public bool TodayUserSignDataExists(string DbName, Belrator_UserSignData Signing)
        {
            // The check is built from the sign record's TIMINGTAG and SIGNID, both escaped; a null
            // Signing throws when these properties are read.
            StringBuilder sqlStringBuilder = new StringBuilder();
            sqlStringBuilder.Append("");
            string[] sqlParts = new string[5];
            sqlParts[0] = "";
            sqlParts[1] = EscapeSqlText(Signing.TIMINGTAG);
            sqlParts[2] = "";
            sqlParts[3] = EscapeSqlText(Signing.SIGNID);
            sqlParts[4] = "";
            sqlStringBuilder.Append(string.Concat(sqlParts));
            // The result is true when the query returns at least one row.
            return SQLWeb.Instance.GetDatabase(DbName).Exists(sqlStringBuilder.ToString());
        }

        /// <summary>
        /// This doubles single quotes so a value stays inside a quoted SQL literal; for example,
        /// a'b becomes a''b, and null is passed through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
