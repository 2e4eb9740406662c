using System.Collections.Generic;
using System.Data;

namespace RALMEVEL.HashObject
{
    /// <summary>A result object of named values, written out as one JSON object.</summary>
    public class HashObject : Dictionary<string, object>
    {
        public HashObject() { }

        /// <summary>The phone's standard reply: Success, MsgType, Detail and ResData.</summary>
        public HashObject(string success, string msgType, string detail, object resData)
        {
            Fill(this, success, msgType, detail, resData);
        }

        private static HashObject Fill(HashObject ho, string success, string msgType, string detail, object resData)
        {
            ho.Add("Success", success);
            ho.Add("MsgType", msgType);
            ho.Add("Detail", detail);
            ho.Add("ResData", resData);
            return ho;
        }

        public static HashObject Create() { return new HashObject(); }
        public static HashObject GetNewLists() { return new HashObject(); }
        public static HashObject Create(HashObject result, string success, string msgType, string detail, object resData) { return Fill(result, success, msgType, detail, resData); }

        /// <summary>The standard reply with its status from a return code (the numeric value as text).</summary>
        public static HashObject SetReturnValue(RALMEVEL.Enum.HashEnum.HashRetcode code, string msgType, string detail, string detail2, object resData)
        {
            return Fill(new HashObject(), ((int)code).ToString(), msgType, detail + detail2, resData);
        }

        /// <summary>Each row of the table as a result object of its column values.</summary>
        public static HashObjectList NewByDataTable(DataTable dt)
        {
            HashObjectList list = new HashObjectList();
            foreach (DataRow row in dt.Rows)
            {
                HashObject ho = new HashObject();
                foreach (DataColumn c in dt.Columns) ho.Add(c.ColumnName, row[c]);
                list.Add(ho);
            }
            return list;
        }

        public void AddStringValue(string key, object value) { Add(key, value); }

        /// <summary>Sets the value under key (a repeated key keeps the last value); a table is stored as its rows' name/value objects, which both JSON serializers write.</summary>
        public new void Add(string key, object value)
        {
            this[key] = value is DataTable dt ? NewByDataTable(dt) : value;
        }
    }

    /// <summary>A list of result objects, written out as one JSON array.</summary>
    public class HashObjectList : List<HashObject>
    {
    }
}

namespace RALMEVEL.Enum
{
    public static class HashEnum
    {
        /// <summary>Return codes of the standard reply.</summary>
        public enum HashRetcode { FAIL = 0, SUCCESS = 1 }
    }
}
