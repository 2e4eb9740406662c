/*
 * Holds database operations on vehicle dispatch data for an abstract partial class. The main
 * method cleans the car fields and runs count queries to catch a duplicate name or device IMEI. It
 * then fills a format template to insert a new car or update an existing one. It returns a status
 * message and sets a ref error code. Other methods return a paged delivery-staff list, the custom
 * bill fields for a bill type, and a configured query result for a car-load bill body.
 */
using System;
using System.Data;
using System.Globalization;
using Model;
using Newtonsoft.Json;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// WEBEditionName为命名空间名称。
    /// </summary>
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 插入或者更新派车单
        /// </summary>
        /// <param name="carID"></param>
        /// <param name="carCode"></param>
        /// <param name="carName"></param>
        /// <param name="deviceImei"></param>
        /// <param name="volume"></param>
        /// <param name="weight"></param>
        /// <param name="driverUserID"></param>
        /// <param name="dischargerUserIDs"></param>
        /// <param name="dischargerUserNames"></param>
        /// <param name="errorcode"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public string InsertORAlterDispatchCarInfo(string carID, string carCode, string carName, string deviceImei,
            string volume, string weight, string driverUserID, string dischargerUserIDs, string dischargerUserNames,
            ref int errorcode, string DBName)
        {
            string result = "";
            // Both values are trimmed before PreventSQLInject, so the duplicate check and the
            // stored row use the same text.
            carName = carName.Trim().PreventSQLInject(100);
            driverUserID = driverUserID.Trim().PreventSQLInject(32);

            // A non-blank carID selects the update path. A blank one selects the insert path,
            // which creates a new id.
            if (!carID.IsNullOrWhiteSpace()) //更新时判断信息有没有重复
            {
                if (!carName.IsNullOrWhiteSpace()) //检查车辆名称有没重复
                {
                    // The name lookup has five parts: the name-search prefix, the name, the car-id
                    // clause, the id, and the room-type clause.
                    string[] cardatas = new string[5];
                    cardatas[0] = Statements.CarManage.DataStateSql_WSreach;
                    cardatas[1] = carName.PreventSQLInject();
                    cardatas[2] = Statements.CarManage.CarIDSql;
                    cardatas[3] = carID.PreventSQLInject();
                    cardatas[4] = Statements.CarManage.CarRoomTypeSql;

                    result = string.Concat(cardatas);

                    // The cast unboxes the scalar, so the query must return a boxed int. A count
                    // above zero means a duplicate, and the method returns before any write.
                    if ((int)SqlHelper.ExecuteScalar(DatabaseUtility.Instance.GetConnectString(DBName), result) > 0) //重复提示
                    {
                        // Error code 1 marks failure. The text returned comes from
                        // Com.GetStatu_String for the given key.
                        errorcode = 1;
                        return Com.GetStatu_String("txtCarName_ExistedInDB");
                    }
                }

                // A blank IMEI skips this check, and an empty string is stored for it.
                if (!deviceImei.IsNullOrWhiteSpace()) //检查车机imei有没重复
                {
                    string[] carIMEIData = new string[5];
                    carIMEIData[0] = Statements.CarManage.CarDeviceIMEI_Sql;
                    carIMEIData[1] = deviceImei.PreventSQLInject(32, "车机IMEI编号");
                    carIMEIData[2] = Statements.CarManage.CarIDSql;
                    carIMEIData[3] = carID.PreventSQLInject();
                    carIMEIData[4] = Statements.CarManage.CarRoomTypeSql;

                    result = string.Concat(carIMEIData);

                    if ((int)SqlHelper.ExecuteScalar(DatabaseUtility.Instance.GetConnectString(DBName), result) > 0) //重复提示
                    {
                        errorcode = 1;
                        return Com.GetStatu_String("txtCarDeviceIMEI_ExistedInDB");
                    }
                }

                // The array order must match placeholders {0} to {8} in CarUpdateSql: name,
                // volume, weight, driver, discharger ids, discharger names, timestamp, car id,
                // IMEI.
                object[] fdata = new object[9];
                fdata[0] = carName.PreventSQLInject();
                fdata[1] = ToCarNumericSqlValue(volume);
                fdata[2] = ToCarNumericSqlValue(weight);
                fdata[3] = driverUserID.PreventSQLInject();
                fdata[4] = dischargerUserIDs.PreventSQLInject();
                fdata[5] = dischargerUserNames.PreventSQLInject();
                // The time is formatted with the provider from Com.GetCNLForDTFI(), so the stored
                // text follows that format.
                fdata[6] = DateTime.Now.ToString(Com.GetCNLForDTFI());
                fdata[7] = carID.PreventSQLInject();
                fdata[8] = deviceImei.IsNullOrWhiteSpace() ? "" : deviceImei.PreventSQLInject();

                result = string.Format(Statements.CarManage.CarUpdateSql, fdata);

                // Zero affected rows, for example when no row has this carID, is reported as an
                // update failure.
                if (SqlHelper.ExecuteNonQuery(DatabaseUtility.Instance.GetConnectString(DBName), result) <= 0)
                {
                    errorcode = 1;
                    return Com.GetStatu_String("txtCarNameUpdateFailed");
                }
                else
                {
                    errorcode = 0;
                    return Com.GetStatu_String("txtCarNameUpdateSuccessful");
                }
            }
            else //插入判断信息有没有重复
            {
                if (!carName.IsNullOrWhiteSpace()) //检查车辆名称有没重复
                {
                    // On insert, the lookup ends with DataStateSql_WSreachEnd instead of the
                    // car-id and room-type clauses, so no car id goes into the query.
                    result = string.Concat(Statements.CarManage.DataStateSql_WSreach, carName.PreventSQLInject().Trim(),
                        Statements.CarManage.DataStateSql_WSreachEnd);

                    if ((int)SqlHelper.ExecuteScalar(DatabaseUtility.Instance.GetConnectString(DBName), result) > 0) //重复提示
                    {
                        errorcode = 1;
                        return Com.GetStatu_String("txtCarName_ExistedInDB");
                    }
                }

                if (!deviceImei.IsNullOrWhiteSpace()) //检查车机imei有没重复
                {
                    result = string.Concat(Statements.CarManage.CarDeviceIMEI_Sql, deviceImei.PreventSQLInject(32, "车机IMEI编号"),
                        Statements.CarManage.DataStateSql_WSreachEnd);

                    if ((int)SqlHelper.ExecuteScalar(DatabaseUtility.Instance.GetConnectString(DBName), result) > 0) //重复提示
                    {
                        errorcode = 1;
                        return Com.GetStatu_String("txtCarDeviceIMEI_ExistedInDB");
                    }
                }

                // The new id is a fresh Guid, formatted with GetGuidFormat().
                carID = Guid.NewGuid().ToString(GetGuidFormat());
                // The insert order differs from the update: the id is {0} and the IMEI {8}.
                // driverUserID was already cleaned at the top.
                object[] fdata = new object[9];
                fdata[0] = carID;
                fdata[1] = carName.PreventSQLInject().Trim();
                fdata[2] = ToCarNumericSqlValue(volume);
                fdata[3] = ToCarNumericSqlValue(weight);
                fdata[4] = driverUserID;
                fdata[5] = dischargerUserIDs.PreventSQLInject();
                fdata[6] = dischargerUserNames.PreventSQLInject();
                fdata[7] = DateTime.Now.ToString(Com.GetCNLForDTFI());
                fdata[8] = deviceImei.IsNullOrWhiteSpace() ? "" : deviceImei.PreventSQLInject();

                result = string.Format(Statements.CarManage.CarInsertSql, fdata);

                if (SqlHelper.ExecuteNonQuery(DatabaseUtility.Instance.GetConnectString(DBName), result) <= 0) //插入失败
                {
                    errorcode = 1;
                    return Com.GetStatu_String("txtCarNameInsertFailed");
                }
                else //插入成功
                {
                    errorcode = 0;
                    return Com.GetStatu_String("txtCarNameInsertSuccessful");
                }
            }
        }

        /// <summary>
        /// Returns null or blank input unchanged. Otherwise it returns the trimmed text only if it
        /// parses as an invariant-culture decimal under NumberStyles.Float. For example, " 1.5 "
        /// gives "1.5", and "1e3" stays "1e3". "1,5" throws FormatException, which leaves the
        /// caller after the duplicate checks but before any write.
        /// </summary>
        private static string ToCarNumericSqlValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;
            string trimmed = value.Trim();
            decimal number;
            if (!decimal.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new FormatException("Invalid numeric value: " + trimmed);
            return trimmed;
        }

        /// <summary>
        /// Builds an optional LIKE filter and appends it to a configured base query. It fills count
        /// from a count query, then returns one page ordered by Code.
        /// </summary>
        public DataTable GetDeliveryUser(string selType, string nameORcode, int pagesize, int page, ref int count, string DBName)
        {
            DataTable dt = new DataTable();
            string fwhere = "";
            if (!nameORcode.IsNullOrWhiteSpace())
            {
                // Only the exact, case-sensitive value "custcode" searches by code. Any other
                // selType searches by name.
                if (selType.Equals("custcode")) //按客户编号进行模糊检索
                {
                    // Single quotes are doubled so the search text stays inside the string
                    // literal.
                    fwhere = string.Format(" AND DeliveryStaffCode LIKE '%{0}%' ", nameORcode.Replace("'", "''"));
                }
                else
                    fwhere = string.Format(" AND DeliveryStaffName LIKE '%{0}%' ", nameORcode.Replace("'", "''"));
            }
            // The base query comes from config keyed by the current edition name, with null mapped
            // to an empty key.
            string DataStateSql_WhereEnd =
                CarConfigData.WEBEditionName[GlobalValue.WEBEditionName ?? String.Empty]["DataStateSql_WhereEnd"]["0"];
            // count is the number of rows returned by the query that GetAllRecordCountSql builds,
            // not a scalar value.
            count = SqlHelper.Query(DatabaseUtility.Instance.GetConnectString(DBName),
                string.Format(@"{0}{1} ",
                    DataStateSql_WhereEnd
                    , fwhere).GetAllRecordCountSql("Code")).Tables[0].Rows.Count;
            // The same base query and filter are paged by Code, with pagesize and page.
            string sql = (string.Format(@" {0}{1} ",
                DataStateSql_WhereEnd, fwhere).GetPagingString("Code", pagesize, page));
            return SqlHelper.Query(DatabaseUtility.Instance.GetConnectString(DBName), sql).Tables[0];
        }

        /// <summary>
        /// Returns the active custom fields linked to active head/body relations for a parent bill
        /// type and a head/body type.
        /// </summary>
        public DataTable GetBillCustomFieldsByBillType(string type, int headBody, string DBName)
        {
            string sql = "";
            // A null type becomes an empty string, and quotes are doubled. headBody is an int, so
            // it is inserted unquoted.
            sql = string.Format(@" SELECT bcs.* from BillHeadAndBodyRelationState hbr
                                    INNER JOIN TYPE_BillCustomFields bcs ON hbr.Code = bcs.HeadBodyrelationCode
                                    WHERE FatherTypeCode = '{0}' AND hbr.DataState = 1 AND bcs.DataState = 1
                                    AND HeadAndBodyType = {1}", (type ?? "").Replace("'", "''"), headBody);
            return SqlHelper.Query(DatabaseUtility.Instance.GetConnectString(DBName), sql).Tables[0];
        }

        public DataTable GetBelratorCarLoadSourceBillBody(string carLoadBillID, string DBName)
        {
                // The using block disposes the context even when the query throws.
                using (DbContext db = DbContextManager.Instance.Factory(DBName))
                {
                    // NullToDBNull turns the bill id into the single query parameter.
                    var parameter = carLoadBillID.NullToDBNull();
                    // The SQL text comes from the function built for the configured database
                    // server type, using names and fragments from CarLoadBillSqlConfig.
                    string sql = DBConfig.GetDBServer(GlobalValue.DBServerType).FuncBoolInt(CarLoadBillSqlConfig.CarLoadBillMerigeBill, CarLoadBillSqlConfig.BelratorFuncAddName, 1, CarLoadBillSqlConfig.CarLoadBillMerigeAndUnMerigeBill);
                    // Only the first table of the query result is returned.
                    return db.SqlQuery(sql, parameter, null, null, CommandType.Text)[0];
                }
        }
    }
}
