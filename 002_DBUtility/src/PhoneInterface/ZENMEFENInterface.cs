using System;
using System.Collections.Generic;
using System.Data;

// The ordering platform's (客户通) pay-data interface that BasePhoneInterface.ZENMEFENWeChatPay.cs runs on: its request
// types, statements, column names, pay-channel codes, reply codes and messages. No file held them;
// they are written from that file's calls, with the reply codes and messages of its sibling (BasePhoneInterface.ZENMEFENH5Pay.cs).
namespace DBUtility.PhoneInterface
{
    /// <summary>The request types of the platform's interface calls (the log names a request by them).</summary>
    internal static class InterfaceType
    {
        public const string ZENMEFENGetBillNeedToPayData = "ZENMEFENGetBillNeedToPayData";
    }

    /// <summary>The platform's statements.</summary>
    internal static class ZENMEFENInterface
    {
        /// <summary>The bills a member still has to pay, by the request's id (@UUID); the account set's code (@CompanyCode) follows.</summary>
        public static string ZENMEFENGetBillNeedToPayData() { return "exec ZENMEFENGetBillNeedToPayData @UUID, "; }

        /// <summary>Records a bill's completed payment.</summary>
        public const string ZENMEFENSubmitWeChatPayData = "exec ZENMEFENSubmitWeChatPayData @UUid, @OrderPayType, @OrderBillCode, @OrderPayTransactionId, @OrderTsaCode";
    }

    /// <summary>The column names of the platform's replies.</summary>
    internal static class ResStrParams
    {
        public const string PayChannelType = "PayChannelType";
    }

    /// <summary>The pay channels an account set takes payment through.</summary>
    internal static class ProInterfaceChannelCode
    {
        public const string 微信 = "微信";
        public const string 微信支付宝 = "微信支付宝";
        public const string 支线聚合支付 = "支线聚合支付";
        public const string QQ = "QQ";
        public const string 支付宝 = "支付宝";
    }

    /// <summary>The reply codes (BasePhoneInterface.ZENMEFENH5Pay.cs and .ZENMEFENShoppingCart.cs: "0" done, "0000" answered without the data).</summary>
    internal static class BusinessErrCode
    {
        public const string ErrCodeSuccess = "0";
        public const string ErrCodeSynchOk = "0000";
    }

    /// <summary>The reply messages.</summary>
    internal static class InterfaceErrMessage
    {
        public const string ResMessageSuccess = "操作成功";
        public const string ResMessageSynchOk = "支付方式为微信";
        public const string ResWeChatAndAlipayOk = "支付方式为微信支付宝";
        public const string ResSGaATModeFirstCodeOk = "支付方式为支线聚合支付";
        public const string ResQQWalletCodeOk = "支付方式为QQ";
        public const string ResAlipayCodeOk = "支付方式为支付宝";
        public const string ResZENMEFENSubmitWeChatPayDataNoChange = "未更新账单支付数据";
    }

    /// <summary>The columns of the platform's replies, each under the name the phone reads it by.</summary>
    internal static class InterfaceHelper
    {
        /// <summary>The bill-to-pay row: its request id, bill, its code and pay type for the later submit, and its pay channel.</summary>
        public static readonly Dictionary<string, string> BillNeedToPayDataAfterRename = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "UUid", "UUid" }, { "OrderBillCode", "OrderBillCode" }, { "OrderTsaCode", "OrderTsaCode" },
            { "OrderPayType", "OrderPayType" }, { ResStrParams.PayChannelType, ResStrParams.PayChannelType }
        };
    }

    /// <summary>The request log: each platform request gets a new id, logged with its type and body.</summary>
    internal static class UUIDManage
    {
        public static string SetNewUUId(string reqType, string reqJson)
        {
            string uuid = Guid.NewGuid().ToString("N");
            LogHelper.WriteInfo(reqType + " " + uuid + " " + reqJson);
            return uuid;
        }
    }

    /// <summary>The platform's data server: the configured server; a request's statement runs on the program's own database.</summary>
    internal static class SqlDataServerManage
    {
        public static IConnectionStringProvider GetConnectionString() { return PhoneDb.Server; }

        public static DataSet Query(string sql, string uuid, string companyCode)
        {
            using (DbContext dbContext = PhoneDb.Context(ConnectionStringProvider.WltMasterDb))
            {
                return dbContext.ExecuteDataSet(sql, new { UUID = uuid, CompanyCode = companyCode });
            }
        }
    }

    /// <summary>An object as JSON.</summary>
    internal static class ClassToJson
    {
        public static string NetToJson(object value) { return HttpHandler.ClassToJson(value); }
    }
}

namespace CommonServer
{
    /// <summary>Table helpers of the platform's replies.</summary>
    internal static class CommonLib
    {
        public static DataTable GetFirstTable(DataSet ds) { return DBUtility.AccountSetProcedure.First(ds); }

        /// <summary>A new table of the reply's columns named in the map, under the map's names.</summary>
        public static DataTable ReBuildTable(DataTable table, Dictionary<string, string> rename)
        {
            DataTable result = new DataTable(table.TableName);
            List<DataColumn> kept = new List<DataColumn>();
            foreach (DataColumn column in table.Columns)
            {
                string name;
                if (rename.TryGetValue(column.ColumnName, out name))
                {
                    result.Columns.Add(name, column.DataType);
                    kept.Add(column);
                }
            }
            foreach (DataRow row in table.Rows)
            {
                DataRow newRow = result.NewRow();
                for (int i = 0; i < kept.Count; i++) newRow[i] = row[kept[i]];
                result.Rows.Add(newRow);
            }
            return result;
        }
    }
}
