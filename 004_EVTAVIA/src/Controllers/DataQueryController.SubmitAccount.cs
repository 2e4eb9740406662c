/*
 * Four actions record or withdraw an account submission through the Ora_DB helpers, and each first
 * runs a lookup whose value must equal a fixed value before any write. SubmitAccount and
 * CancelSubmitAccount read fields from Request, build their SQL by concatenation and reply with
 * plain text. SubmitAccountData and CancelSubmitAccountData take a bound model, pass its values as
 * an anonymous parameter object and reply with a serialized WebResResult. Any exception becomes
 * the reply instead of propagating.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
  public partial class DataQueryController : BaseController
  {
    public ActionResult SubmitAccount()
    {
      try
      {
        // Only the first row's column is compared, and an empty result gets the same reply as a
        // mismatch.
        DataTable dt = DbContext.Ora_DB(OMS_Client, CurUserSessions).Query(S(177333)).Tables[0];
        if (dt.Rows.Count > 0)
        {
          if (dt.Rows[0][S(176800)].ToString() == S(83787))
          {
            DbHelperSQL dbOra = DbContext.Ora_DB(OMS_Client, CurUserSessions);
            // Each value has its single quotes doubled so it stays inside a SQL string literal. A
            // missing LoginUser or S(138536) field becomes empty, but a missing S(128952) field
            // makes Replace throw, and the catch returns that exception's message.
            string sql = S(177549) + (LoginUser ?? "").Replace("'", "''") + S(119141) + DateTime.Now.ToString(S(83444)) + S(119141)
              + (Request[S(138536)] ?? "").Replace("'", "''") + S(119141)
              + Request[S(128952)].Replace(S(50588), "").Replace("'", "''") + S(129279);
            // The affected-row count decides the reply, so zero rows gives the failure text rather
            // than an exception.
            if (dbOra.ExecuteSql(sql) > 0)
            {
              return Content(S(136733));
            }
            else
            {
              return Content(S(177723));
            }
          }
          else
          {
            return Content(S(177732));
          }
        }
        else
        {
          return Content(S(177732));
        }
      }
      catch (Exception ex)
      {
        return Content(ex.Message);
      }
    }

    public string SubmitAccountData(SubmitAccountDataModel data)
    {
      WebResResult res = new WebResResult();
      // Code starts at the failure value and is replaced only after the write, so an early return
      // or exception still reports failure.
      res.Code = L(44564);
      try
      {
        using (DbContext dbOra = DbContext.Ora_DBEntity(OMS_Entity, CurUserSessions))
        {
          string sql = string.Format(S(177813));
          // The gate reads a single scalar here, and a null result simply fails the comparison.
          if (dbOra.ExecuteSingle<string>(S(176393), sql) == S(83787))
          {
            var curUser = LoginUser;
            var now = DateTime.Now;
            // LoginUser and the time are captured once, and the values reach the SQL as named
            // parameters instead of being concatenated into it.
            object cmId = new { LoginUser = curUser, SubmitDate = now.ToString(S(83444)), data.qfbzjm, data.jsqfje };
            sql = string.Format(S(178283));
            // The affected-row count is ignored, so success is reported even when no row changed.
            dbOra.Execute(sql, cmId);
            res.Code = L(44580);
            res.Msg = S(178821);
            return JsonConvert.SerializeObject(res);
          }
          res.Msg = S(177732);
          return JsonConvert.SerializeObject(res);
        }
      }
      catch (Exception ex)
      {
        res.ErrMsg = ex.Message;
        res.Msg = S(178832);
        return JsonConvert.SerializeObject(res);
      }
    }

    public ActionResult CancelSubmitAccount()
    {
      try
      {
        DataTable dt = DbContext.Ora_DB(OMS_Client, CurUserSessions).Query(S(177333)).Tables[0];
        if (dt.Rows.Count > 0)
        {
          if (dt.Rows[0][S(176800)].ToString() == S(83787))
          {
            DbHelperSQL dbOra = DbContext.Ora_DB(OMS_Client, CurUserSessions);
            // Escaping matches the submit path: S(138536) may be absent, but S(128952) must be
            // present.
            string sql = S(178843) + Request[S(128952)].Replace(S(50588), "").Replace("'", "''")
              + S(178958) + (Request[S(138536)] ?? "").Replace("'", "''") + S(83841);

            if (dbOra.ExecuteSql(sql) > 0)
            {
              return Content(S(136733));
            }
            else
            {
              return Content(S(178999));
            }
          }
          else
          {
            return Content(S(177732));
          }
        }
        else
        {
          return Content(S(177732));
        }
      }
      catch (Exception ex)
      {
        return Content(ex.Message);
      }
    }

    public string CancelSubmitAccountData(SubmitAccountDataModel data)
    {
      WebResResult res = new WebResResult();
      res.Code = L(44624);
      try
      {
        using (DbContext dbOra = DbContext.Ora_DBEntity(OMS_Entity, CurUserSessions))
        {
          string sql = string.Format(S(177813));
          if (dbOra.ExecuteSingle<string>(S(176393), sql) == S(83787))
          {
            // Cancelling sends only the two model values, without the user or a date.
            object cmId = new { data.qfbzjm, data.jsqfje };
            sql = string.Format(S(179008));
            dbOra.Execute(sql, cmId);
            res.Code = L(44640);
            res.Msg = S(179308);
            return JsonConvert.SerializeObject(res);
          }
          res.Msg = S(177732);
          return JsonConvert.SerializeObject(res);
        }
      }
      catch (Exception ex)
      {
        res.ErrMsg = ex.Message;
        res.Msg = S(179323);
        return JsonConvert.SerializeObject(res);
      }
    }
  }
}
