/*
 * Writes attendance sign records for a phone interface by building SQL text and running it through
 * the helper that DataBaseConfig returns for the given database name. UpdateBtypeUserSign fills
 * the second-sign columns of a pending record. SaveSignImage reads the stored address, inserts one
 * belrator_usersigndata row, then one talk_main row per image, all under one generated ID. Text
 * values pass through EscapeSqlText before concatenation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
  /// <summary>
  /// 基础手机接口
  /// </summary>
  public abstract partial class BasePhoneInterface
  {
    /// <summary>
    /// 修改B型考勤员工签名
    /// </summary>
    /// <param name="DbName">客户端数据库命名</param>
    /// <param name="Signing">要修改的签名对象</param>
    public bool UpdateBtypeUserSign(string DbName, Model.Belrator_UserSignData Signing)
    {
      var issuc = false;

      StringBuilder sb = new StringBuilder();

      sb.Append("update BELRATOR_USERSIGNDATA ");
      sb.Append("set SIGN_NAME2='" + EscapeSqlText(Signing.SIGN_NAME2) + "', SIGN_TIME2='" + EscapeSqlText(Signing.SIGN_TIME2) + "', SIGN_PNTID2='" + EscapeSqlText(Signing.SIGN_PNTID2) + "',");
      sb.Append(" SIGN_ADDR2='" + EscapeSqlText(Signing.SIGN_ADDR2) + "', SIGN_DEPT2='" + EscapeSqlText(Signing.SIGN_DEPT2) + "', SIGN_BUTTYPE='" + EscapeSqlText(Signing.SIGN_BUTTYPE) + "',");
      sb.Append(" SIGN_MOBILEID='" + EscapeSqlText(Signing.SIGN_MOBILEID) + "', SIGN_MOBLIETYPE='" + EscapeSqlText(Signing.SIGN_MOBLIETYPE) + "'");
      // The subquery limits the update to rows whose SIGN_TIME2 is still null for the same point,
      // ARGINTF1 and subject, so a completed second sign is not overwritten; ARGINTF1 goes in
      // unquoted as a number.
      sb.Append(" where SIGN_PNTID='" + EscapeSqlText(Signing.SIGN_PNTID) + "' and ARGINTF1=" + Signing.ARGINTF1.ToString() + " and ID in");
      sb.Append(" (select ID from BELRATOR_USERSIGNDATA");
      sb.Append(" where SIGN_TIME2 is null");
      sb.Append(" and SIGN_PNTID='" + EscapeSqlText(Signing.SIGN_PNTID) + "' and ARGINTF1=" + Signing.ARGINTF1.ToString() + " and SIGN_SUBJECTNO='" + EscapeSqlText(Signing.SIGN_SUBJECTNO) + "')");

      // True only when at least one row changed; no pending record gives false.
      if (DataBaseConfig.Instance.GetDbHelper(DbName).ExecuteNonQuery(sb.ToString()) > 0)
      {
        issuc = true;
      }
      else
      {
        issuc = false;
      }

      return issuc;
    }

    /// <summary>
    /// 保存签名图片
    /// </summary>
    /// <param name="DbName">客户端数据库命名</param>
    /// <param name="imglist">视频签名图片列表</param>
    /// <param name="model">签名人</param>
    public string SaveSignImage(string DbName, List<Model.JsonClass.UserBaiduSign_ImageList> imglist, Model.Belrator_UserSignData model)
    {
      // Reads the address already stored for this point and subject; it is copied into the new row
      // and returned.
      string latlgn = string.Format("select SIGN_ADDR from BELRATOR_USERSIGNDATA where SIGN_PNTID='{0}' and SIGN_SUBJECTNO='{1}'", EscapeSqlText(model.SIGN_PNTID), EscapeSqlText(model.SIGN_SUBJECTNO));
      latlgn = DataBaseConfig.Instance.GetDbHelper(DbName).GetSingle(latlgn).ToString();

      var UserSignID = "";
      var Signcmd = "";
      var signsn = "";
      //签名时间
      var dt = DateTime.Now.ToString("yyyyMMddHHmmss");

      #region 保存用户签名信息

      PublicHelper pubclass;
      Guid recGuid3 = System.Guid.NewGuid();
      // Format "N" gives 32 hex digits without hyphens; this one ID keys the user sign row and
      // every talk_main row below.
      UserSignID = recGuid3.ToString("N");

      pubclass = new PublicHelper();

      try
      {
        string rn = string.Empty;
        // A name with exactly one '|' uses its second part, so "a|b" yields "b", while "a|b|c" or
        // "ab" is passed whole.
        if (DbName.Split('|').Count() == 2)
        {
          rn = DbName.Split('|')[1];
        }
        else
        {
          rn = DbName;
        }

        for (int i = 0; i < imglist.Count; i++)
        {
          // Drops the first three characters of the name RightName returns.
          signsn = pubclass.RightName(imglist[i].ImageName, imglist[i].ImageType.ToString() + "-" + model.SIGN_PNTID, rn).Substring(3).ToString();

          #region 保存签名人视频或图片位置
          //保存签名人视频或图片位置
          if (i == 0)
          {
            // The sign record is inserted only on the first image; an empty list inserts nothing
            // and just returns the address.
            Signcmd = string.Format("insert into belrator_usersigndata (ID,ARGINTF1,SIGN_TIME,SIGN_SUBJECTNO,SIGN_DEPT,SIGN_NAME,SIGN_ADDR,SIGN_PNTID) values ('{0}',{1},'{2}','{3}','{4}','{5}','{6}','{7}')",
              UserSignID, model.ARGINTF1, dt, EscapeSqlText(model.SIGN_SUBJECTNO),
              EscapeSqlText(model.SIGN_DEPT + "," + model.ARGSTR1 + "," + model.ARGSTR2),
              EscapeSqlText(model.SIGN_NAME), EscapeSqlText(latlgn), EscapeSqlText(model.SIGN_PNTID));

            int resu = DataBaseConfig.Instance.GetDbHelper(DbName).ExecuteSql(Signcmd);
          }
          #endregion

          #region 保存签名信息
          // Each image adds a talk_main row holding its URL, path, derived name, type and time
          // under the shared ID.
          Signcmd = string.Format("insert into talk_main (TALK_ID,SERVER_ID,CREATE_ID,TALK_TABLE,TALK_KEY_VALUE,REPLY_USER_ID) values ('{0}','{1}','{2}','{3}','{4}','{5}')",
            UserSignID, EscapeSqlText(imglist[i].ImageUrl), EscapeSqlText(imglist[i].ImagePath), EscapeSqlText(signsn),
            EscapeSqlText(imglist[i].ImageType), EscapeSqlText(imglist[i].ImageTime));

          int result = DataBaseConfig.Instance.GetDbHelper(DbName).ExecuteSql(Signcmd);
          #endregion

        }
      }
      catch
      {
        throw;
      }
      #endregion

      return latlgn;
    }

    private static string EscapeSqlText(object value)
    {
      // Doubles single quotes, so O'Neil becomes O''Neil inside a quoted SQL literal; null becomes
      // an empty string.
      return Convert.ToString(value).Replace("'", "''");
    }
  }
}
