/*
 * Saves an edited car-load bill and then runs the dispatch follow-ups that depend on it. It
 * deserializes the JSON list of car entries and reads the bill's five cloud-number fields from
 * df_income_record. It deletes each entry's existing dispatch car info, reads several lookup
 * tables, and builds one large SQL batch from resource-string fragments and escaped entry values.
 * The batch runs through a single Execute bound only to @ID. When it affects rows, the code writes
 * dispatch course records, grasp bill writes and bill-index updates, then sends four dispatch
 * messages built from the tables it read earlier. Exceptions in those follow-ups are logged, and
 * the method still reports success.
 */
#pragma warning disable 1591

namespace DBUtility.WEBEditionName
{
    using DBUtility.PhoneInterface;
    using Model;
    using static Model.JsonClass;
    using static Model.Web_Query;
    using Newtonsoft.Json;
    using Singletons;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// Returns true when the batch reports more than zero affected rows and false otherwise.
        /// CarLoadBillData must deserialize to a JSON array of EditBelratorCarLoadBillDataModel; a
        /// JSON null leaves the list null, and the first loop would then throw. Exceptions raised
        /// before the Execute call, such as bad JSON or an unparsable amount, propagate to the
        /// caller. In that case no statement of the batch runs, but deletions already issued
        /// through the dispatch service have been called.
        /// </summary>
        public bool SaveBelratorCarLoadBillData(string CarLoadBillData, string CarLoadBillID, string CarLoadBillCode, string AddressName, string Address, string Longitude, string Latitude, string DBName, string EditionName, string LoginID, string LoginName, string ZTCode)
        {
            // Collects every statement of the save as text. Nothing here reaches the database
            // until the single Execute call near the end, so the order in which fragments are
            // appended is the order the statements run.
            string sql = "";
            List<EditBelratorCarLoadBillDataModel> billDataList = JsonConvert.DeserializeObject<List<EditBelratorCarLoadBillDataModel>>(CarLoadBillData);
            // Carries only the bill ID. The same object is reused for several reads and for the
            // final Execute, so every statement in the batch that needs a parameter can only refer
            // to @ID.
            object param = new { ID = CarLoadBillID };
            // The using block disposes the context on both return paths and when an exception
            // escapes.
            using (DbContext db = DapperHelper.GetDbContext(ConnectionHelper.GetConnectionString(), DBName))
            {
                // The five cloud-number values default to empty strings. When the bill row is
                // missing, the IsNullOrEmpty checks further down then skip the cloud-number
                // queries and the follow-up branches.
                string cloudNumber = "";
                string cloudNumber1 = "";
                string cloudNumber2 = "";
                string cloudNumber3 = "";
                string cloudNumber4 = "";
                string selectCommandText = "SELECT * FROM df_income_record WHERE ID = @ID";
                DataTable table = DapperHelper.GetDataTable(db, selectCommandText, new { ID = CarLoadBillID }, null, null, CommandType.Text);
                // Only the first matching row is read. A DBNull column becomes an empty string
                // through ToString, which also counts as "not set" in the later checks.
                if (table.Rows.Count > 0)
                {
                    cloudNumber = table.Rows[0]["CloudNumber"].ToString();
                    cloudNumber1 = table.Rows[0]["CloudNumber1"].ToString();
                    cloudNumber2 = table.Rows[0]["CloudNumber2"].ToString();
                    cloudNumber3 = table.Rows[0]["CloudNumber3"].ToString();
                    cloudNumber4 = table.Rows[0]["CloudNumber4"].ToString();
                }
                // A single dispatch service instance serves the per-entry deletions and every
                // post-save call.
                DispatchBillPubClass dispatchBill = DispatchBillService.getInstance();
                // These three accumulators start from resource-string prefixes. Each entry appends
                // to them, and they are closed off after the loop by trimming and appending a
                // closing fragment.
                string numberList = StringResources.GetString(1998685);
                string vehicleNumberList = StringResources.GetString(245792);
                string summaryNumber = StringResources.GetString(288064);
                // Grows by one block of fragments per entry. It is later passed as the format
                // argument to the cloud-number, dispatch and grasp-bill queries, so all of them
                // filter on the same set of entries.
                string carInfoWhere = "";
                foreach (EditBelratorCarLoadBillDataModel item in billDataList)
                {
                    // Once any entry has this exact CarNumber, summaryNumber stays empty for the
                    // rest of the method. Nothing resets it, so both the vehicle-business lookup
                    // and the income-record lookup receive an empty summary number.
                    if (string.Equals(item.CarNumber, "我的车"))
                    {
                        summaryNumber = "";
                    }
                    DispatchBillPubClass.Belrator_DispatchBillBodyDetail detail = new DispatchBillPubClass.Belrator_DispatchBillBodyDetail();
                    detail.DBName = DBName;
                    detail.EditionName = EditionName;
                    detail.CarNumber = item.CarNumber;
                    detail.ID = item.Number;
                    // Issued once per entry, before any SQL is built or executed. This is a
                    // separate call from the batch, so it is not part of the single Execute below.
                    dispatchBill.Belrator_DeleteDispatchBillCarInfo(detail);
                    // Adds this entry's escaped number, car number, phone, cloud number and
                    // summary code between fixed resource fragments. The fragment order must match
                    // whatever the resource texts expect.
                    carInfoWhere = string.Concat(new string[]
                    {
                        carInfoWhere,
                        StringResources.GetString(2110685),
                        EscapeSql(item.Number),
                        StringResources.GetString(2110704),
                        EscapeSql(item.CarNumber),
                        StringResources.GetString(2110725),
                        EscapeSql(item.CarMemberPhone),
                        StringResources.GetString(2110750),
                        EscapeSql(item.CarOneCloudNumber),
                        StringResources.GetString(2110779),
                        EscapeSql(item.CarOneSummaryCode),
                        StringResources.GetString(2110804)
                    });
                    // Each entry contributes its number and car number to two parallel lists. One
                    // list feeds the batch and the car-info and vehicle-business queries; the
                    // other feeds the vehicle-business-bill lookup.
                    numberList = numberList + string.Format(string.Concat(StringResources.GetString(2110847), EscapeSql(item.Number), StringResources.GetString(2110876), EscapeSql(item.CarNumber), StringResources.GetString(1678950)));
                    vehicleNumberList = vehicleNumberList + string.Format(string.Concat(StringResources.GetString(2110917), EscapeSql(item.Number), StringResources.GetString(2110948), EscapeSql(item.CarNumber), StringResources.GetString(1678950)));
                }
                // Strips surrounding whitespace and any trailing commas left by the last entry's
                // fragment before the closing resource string is appended. With no entries, only
                // the prefix and the closing fragment remain.
                numberList = numberList.Trim().TrimEnd(new char[] { ',' }).TrimEnd(new char[] { ',' }) + StringResources.GetString(246115);
                vehicleNumberList = vehicleNumberList.Trim().TrimEnd(new char[] { ',' }).TrimEnd(new char[] { ',' }) + StringResources.GetString(246115);
                carInfoWhere = carInfoWhere + StringResources.GetString(2110991);
                // The batch opens with a statement formatted from the number list. This statement
                // precedes all per-entry inserts.
                sql = sql + string.Format(StringResources.GetString(2111127), numberList);

                DataTable carInfoTable = new DataTable();
                string carInfoSql = string.Format(StringResources.GetString(2119787), numberList);
                // Read before the batch executes, so these rows reflect the bill as it was before
                // the save. They drive the course records, grasp writes and index resets in the
                // first post-save loop.
                carInfoTable = DapperHelper.GetDataTable(db, carInfoSql, param, null, null, CommandType.Text);

                string vehicleBusinessSql = this.GetVehicleBusinessSql(numberList);
                // The resulting table is the source for the first dispatch message sent after a
                // successful save.
                DataTable vehicleBusinessTable = DapperHelper.GetDataTable(db, vehicleBusinessSql, new { ID = CarLoadBillID }, null, null, CommandType.Text);

                // Stays an empty DataTable when the bill has no CloudNumber1. The second message
                // call then receives a table with no rows.
                DataTable cloudNumberTable = new DataTable();
                if (!string.IsNullOrEmpty(cloudNumber1))
                {
                    string cloudNumberSql = string.Format(StringResources.GetString(2121977), carInfoWhere);
                    // Dapper binds these parameters by name, so the resource query can use @ID,
                    // @CloudNumber1 and @CloudNumber4.
                    cloudNumberTable = DapperHelper.GetDataTable(db, cloudNumberSql, new { ID = CarLoadBillID, CloudNumber1 = cloudNumber1, CloudNumber4 = cloudNumber4 }, null, null, CommandType.Text);
                }

                string dispatchSql = string.Format(StringResources.GetString(2125707), carInfoWhere);
                // Rows read here, before the save, drive the second post-save loop of dispatch
                // submissions, course records and index updates.
                DataTable dispatchTable = DapperHelper.GetDataTable(db, dispatchSql, param, null, null, CommandType.Text);

                string cloudNumber4Sql = string.Format(StringResources.GetString(2132287), carInfoWhere);
                // This query runs whether or not cloudNumber4 is empty. An empty value is simply
                // bound as @CloudNumber4.
                DataTable cloudNumber4Table = DapperHelper.GetDataTable(db, cloudNumber4Sql, new { ID = CarLoadBillID, CloudNumber4 = cloudNumber4 }, null, null, CommandType.Text);

                // Follows the same pattern as cloudNumberTable: the table is empty unless
                // CloudNumber1 is set, and it feeds the fourth message.
                DataTable cloudNumber1Table = new DataTable();
                if (!string.IsNullOrEmpty(cloudNumber1))
                {
                    string cloudNumber1Sql = string.Format(StringResources.GetString(2135863), carInfoWhere);
                    cloudNumber1Table = DapperHelper.GetDataTable(db, cloudNumber1Sql, new { ID = CarLoadBillID, CloudNumber1 = cloudNumber1, CloudNumber4 = cloudNumber4 }, null, null, CommandType.Text);
                }

                // A 1-based sequence in list order. For three entries, the values 1, 2 and 3 are
                // written into both sequence slots of each insert.
                int addCarNumber = 0;
                GraspBaseData data = GraspBaseData.getModel();
                foreach (EditBelratorCarLoadBillDataModel item in billDataList)
                {
                    addCarNumber += 1;
                    // The three lookups turn the entry's summary name, summary code and departure
                    // address into integers that fill slots 14 to 16 of the insert.
                    int summaryNameNullity = data.GetGraspBaseMerchantsInfo_Nullity(DBName, EditionName, GraspBaseDataEnum.SummaryName, item.CarOne);
                    int summaryNullity = data.GetGraspBaseMerchantsInfo_Nullity(DBName, EditionName, GraspBaseDataEnum.Summary, item.CarOneSummaryCode);
                    int addressNullity = data.GetGraspBaseMerchantsInfo_Nullity(DBName, EditionName, GraspBaseDataEnum.Address, item.CarBeforeAddress);
                    // Empty coordinates are replaced on the deserialized item itself with a
                    // resource default before escaping, so the insert never receives an empty
                    // coordinate.
                    if (string.IsNullOrEmpty(item.CarOneLongitude))
                    {
                        item.CarOneLongitude = StringResources.GetString(44250);
                    }
                    if (string.IsNullOrEmpty(item.CarOneLatitude))
                    {
                        item.CarOneLatitude = StringResources.GetString(44250);
                    }
                    // These arguments are positional: index n fills placeholder {n} of the
                    // resource format string. Number appears at 0, 4 and 8, CarNumber at 1, 5 and
                    // 6, and the sequence at 2 and 10. Reordering or resizing this array shifts
                    // values into the wrong columns.
                    object[] insertArgs = new object[22];
                    insertArgs[0] = EscapeSql(item.Number);
                    insertArgs[1] = EscapeSql(item.CarNumber);
                    insertArgs[2] = addCarNumber;
                    insertArgs[3] = EscapeSql(item.CarAfterAddress);
                    insertArgs[4] = EscapeSql(item.Number);
                    insertArgs[5] = EscapeSql(item.CarNumber);
                    insertArgs[6] = EscapeSql(item.CarNumber);
                    insertArgs[7] = EscapeSql(item.CloudNumberText);
                    insertArgs[8] = EscapeSql(item.Number);
                    insertArgs[9] = CarLoadBillID;
                    insertArgs[10] = addCarNumber;
                    insertArgs[11] = EscapeSql(item.CarAfterAddress);
                    insertArgs[12] = EscapeSql(item.CarOneCloudNumber);
                    insertArgs[13] = EscapeSql(item.CarOneAPPPhoneNumber);
                    insertArgs[14] = summaryNameNullity;
                    insertArgs[15] = summaryNullity;
                    insertArgs[16] = addressNullity;
                    insertArgs[17] = EscapeSql(item.CloudNumber1);
                    insertArgs[18] = EscapeSql(item.CarOneLatitude);
                    insertArgs[19] = EscapeSql(item.CarOneLongitude);
                    insertArgs[20] = EscapeSql(item.CloudNumber2);
                    insertArgs[21] = EscapeSql(item.CloudNumber3);
                    // Appends this entry's insert text to the batch, after the opening statement
                    // and after any earlier entries.
                    sql = sql + string.Format(string.Format(StringResources.GetString(2139675), insertArgs));

                    // Even indices hold fixed resource fragments and odd indices hold values; the
                    // 67 parts are concatenated in order. Entry fields go through EscapeSql. The
                    // bill-level cloud numbers read from df_income_record and LoginID are placed
                    // into the text as they were read.
                    string[] parts = new string[67];
                    parts[0] = StringResources.GetString(2141923);
                    parts[1] = EscapeSql(item.Number);
                    parts[2] = StringResources.GetString(1131170);
                    parts[3] = EscapeSql(item.CarNumber);
                    parts[4] = StringResources.GetString(2142087);
                    parts[5] = EscapeSql(item.CarNumber);
                    parts[6] = StringResources.GetString(102732);
                    parts[7] = EscapeSql(item.CloudNumberText);
                    parts[8] = StringResources.GetString(102732);
                    parts[9] = EscapeSql(item.CarMemberPhone);
                    parts[10] = StringResources.GetString(102732);
                    parts[11] = EscapeSql(item.Number);
                    parts[12] = StringResources.GetString(102732);
                    parts[13] = EscapeSql(item.CarOneCloudNumber);
                    parts[14] = StringResources.GetString(102732);
                    parts[15] = cloudNumber;
                    parts[16] = StringResources.GetString(2143685);
                    parts[17] = EscapeSql(item.CarAfterAddress);
                    parts[18] = StringResources.GetString(2143732);
                    parts[19] = cloudNumber2;
                    parts[20] = StringResources.GetString(102732);
                    parts[21] = cloudNumber1;
                    parts[22] = StringResources.GetString(2143755);
                    parts[23] = LoginID;
                    parts[24] = StringResources.GetString(102732);
                    // Taken fresh for each entry, so entries saved in one call can carry different
                    // timestamps. It is local server time, formatted with a resource pattern.
                    DateTime now = DateTime.Now;
                    parts[25] = now.ToString(StringResources.GetString(102813));
                    parts[26] = StringResources.GetString(55266);
                    parts[27] = cloudNumber3;
                    parts[28] = StringResources.GetString(2143786);
                    parts[29] = cloudNumber4;
                    parts[30] = StringResources.GetString(2143839);
                    parts[31] = EscapeSql(item.Number);
                    parts[32] = StringResources.GetString(1131170);
                    parts[33] = EscapeSql(item.CarNumber);
                    parts[34] = StringResources.GetString(2144209);
                    parts[35] = EscapeSql(item.CarAfterAddress);
                    parts[36] = StringResources.GetString(2144579);
                    parts[37] = EscapeSql(item.Number);
                    parts[38] = StringResources.GetString(1131170);
                    parts[39] = EscapeSql(item.CarNumber);
                    parts[40] = StringResources.GetString(2144887);
                    parts[41] = EscapeSql(item.Number);
                    parts[42] = StringResources.GetString(1131170);
                    parts[43] = EscapeSql(item.CarNumber);
                    parts[44] = StringResources.GetString(2145485);
                    parts[45] = CarLoadBillID;
                    parts[46] = StringResources.GetString(2145528);
                    parts[47] = EscapeSql(item.CarAfterAddress);
                    parts[48] = StringResources.GetString(2145886);
                    parts[49] = cloudNumber2;
                    parts[50] = StringResources.GetString(2145993);
                    parts[51] = cloudNumber1;
                    parts[52] = StringResources.GetString(2146014);
                    parts[53] = cloudNumber;
                    parts[54] = StringResources.GetString(2146033);
                    parts[55] = cloudNumber3;
                    parts[56] = StringResources.GetString(2146052);
                    parts[57] = EscapeSql(item.Number);
                    parts[58] = StringResources.GetString(1131170);
                    parts[59] = EscapeSql(item.CarNumber);
                    parts[60] = StringResources.GetString(2146348);
                    parts[61] = EscapeSql(item.CarAfterAddress);
                    parts[62] = StringResources.GetString(2146934);
                    parts[63] = EscapeSql(item.Number);
                    parts[64] = StringResources.GetString(1131170);
                    parts[65] = EscapeSql(item.CarNumber);
                    parts[66] = StringResources.GetString(2147041);
                    // Appends this entry's second group of statements, so each entry contributes
                    // two consecutive blocks to the batch.
                    sql = sql + string.Format(string.Concat(parts));
                }

                // Looked up with the vehicle list and the possibly cleared summary number. Each
                // returned row adds one more statement to the batch.
                DataTable vehicleBusinessBillTable = this.Belrator_GetVehicleBusinessBillData(vehicleNumberList, DBName, summaryNumber);
                decimal totalAmount = 0;
                // A 1-based row sequence written into each generated statement. The first row gets
                // 1, the second 2, and so on.
                int rowNumber = 0;
                for (int index = 0; index < vehicleBusinessBillTable.Rows.Count; index++)
                {
                    DataRow row = vehicleBusinessBillTable.Rows[index];
                    rowNumber += 1;
                    // The amount column must hold a numeric string in the current culture. An
                    // empty or DBNull value makes Convert.ToDecimal throw, and because this
                    // happens before Execute, the whole batch is abandoned.
                    totalAmount = totalAmount + Convert.ToDecimal(row[StringResources.GetString(2147267)].ToString());
                    int summaryNullity = data.GetGraspBaseMerchantsInfo_Nullity(DBName, EditionName, GraspBaseDataEnum.Summary, row[StringResources.GetString(298332)].ToString());
                    // parts[0] is the batch so far, so the concatenation rebuilds sql with this
                    // row's statement appended at the end.
                    string[] parts = new string[38];
                    parts[0] = sql;
                    parts[1] = StringResources.GetString(2147282);
                    parts[2] = CarLoadBillID;
                    parts[3] = StringResources.GetString(102732);
                    parts[4] = rowNumber.ToString();
                    parts[5] = StringResources.GetString(102732);
                    parts[6] = summaryNullity.ToString();
                    parts[7] = StringResources.GetString(102732);
                    parts[8] = row[StringResources.GetString(2147842)].ToString();
                    parts[9] = StringResources.GetString(102732);
                    parts[10] = row[StringResources.GetString(2147857)].ToString();
                    parts[11] = StringResources.GetString(2147874);
                    parts[12] = row[StringResources.GetString(2147941)].ToString();
                    parts[13] = StringResources.GetString(102732);
                    parts[14] = row[StringResources.GetString(2147958)].ToString();
                    parts[15] = StringResources.GetString(102732);
                    parts[16] = row[StringResources.GetString(2147981)].ToString();
                    parts[17] = StringResources.GetString(102732);
                    parts[18] = row[StringResources.GetString(2148004)].ToString();
                    parts[19] = StringResources.GetString(102732);
                    parts[20] = row[StringResources.GetString(2147267)].ToString();
                    parts[21] = StringResources.GetString(2147874);
                    parts[22] = row[StringResources.GetString(2148023)].ToString();
                    parts[23] = StringResources.GetString(102732);
                    parts[24] = row[StringResources.GetString(1509428)].ToString();
                    parts[25] = StringResources.GetString(102732);
                    parts[26] = row[StringResources.GetString(1509441)].ToString();
                    parts[27] = StringResources.GetString(2147874);
                    parts[28] = row[StringResources.GetString(391700)].ToString();
                    parts[29] = StringResources.GetString(102732);
                    parts[30] = row[StringResources.GetString(2148044)].ToString();
                    parts[31] = StringResources.GetString(102732);
                    // Values that are DBNull become empty strings here, so such rows still produce
                    // a statement.
                    parts[32] = row[StringResources.GetString(201279)]?.ToString();
                    parts[33] = StringResources.GetString(102732);
                    parts[34] = row[StringResources.GetString(392366)]?.ToString();
                    parts[35] = StringResources.GetString(102732);
                    parts[36] = row[StringResources.GetString(2148067)]?.ToString();
                    parts[37] = StringResources.GetString(587636);
                    sql = string.Concat(parts);
                }

                // Builds a list of escaped entry numbers, each wrapped in resource fragments. It
                // serves as the filter for the income-record lookup and appears in the error log.
                string str23 = "";
                string withDBParameterName = StringResources.GetString(102729);
                string swaybillBrokerageNumber = StringResources.GetString(158035);
                foreach (EditBelratorCarLoadBillDataModel item in billDataList)
                {
                    str23 = string.Concat(str23, StringResources.GetString(50560), EscapeSql(item.Number), StringResources.GetString(55266));
                }
                // Drops the last three characters, which the code treats as the separator left by
                // the final entry. A string of three characters or fewer is kept unchanged, so an
                // empty entry list yields an empty filter.
                if (str23.Length > 3)
                {
                    str23 = str23.Substring(0, str23.Length - 3);
                }
                // The factory picks an implementation by EditionName, so the income-record query
                // can differ between editions.
                DataTable summaryData = WEBEditionNameFactory.Create(EditionName).GetIncomeRecordByCarLoadBillNumber(summaryNumber, str23, DBName);
                foreach (DataRow current in summaryData.Rows)
                {
                    // The value is wrapped in the delimiter on both sides before searching, so
                    // only whole tokens match. With delimiter d, the existing list "dABd" does not
                    // contain "dAd", so a value A is still added even though AB is present.
                    string brokerageKey = string.Concat(StringResources.GetString(102729), current[StringResources.GetString(158856)].ToString(), StringResources.GetString(102729));
                    if (withDBParameterName.IndexOf(brokerageKey) == -1)
                    {
                        withDBParameterName = string.Concat(withDBParameterName, current[StringResources.GetString(158856)].ToString(), StringResources.GetString(102729));
                        // The second list only grows together with the first. Position k in one
                        // list therefore always pairs with position k in the other, and a
                        // duplicate first value also skips its second value.
                        swaybillBrokerageNumber = string.Concat(swaybillBrokerageNumber, current[StringResources.GetString(158863)].ToString(), StringResources.GetString(158035));
                    }
                }
                // Both lists start from resource seeds. If both trim to nothing, they are set to
                // exact empty strings before going into the update.
                if (withDBParameterName.Trim().Length > 0 || swaybillBrokerageNumber.Trim().Length > 0)
                {
                    // Removes the leading and trailing commas left by the seeds and the last
                    // appended value.
                    withDBParameterName = withDBParameterName.Trim().TrimEnd(new char[] { ',' }).TrimStart(new char[] { ',' });
                    swaybillBrokerageNumber = swaybillBrokerageNumber.Trim().TrimEnd(new char[] { ',' }).TrimStart(new char[] { ',' });
                }
                else
                {
                    withDBParameterName = "";
                    swaybillBrokerageNumber = "";
                }

                // The batch's final statement writes the deduplicated lists and the caller's
                // address, coordinates and address name. It always runs after every per-entry and
                // per-row statement.
                string[] updateParts = new string[13];
                updateParts[0] = StringResources.GetString(2148084);
                updateParts[1] = withDBParameterName;
                updateParts[2] = StringResources.GetString(165134);
                updateParts[3] = swaybillBrokerageNumber;
                updateParts[4] = StringResources.GetString(2152338);
                updateParts[5] = EscapeSql(Address);
                updateParts[6] = StringResources.GetString(2152371);
                updateParts[7] = EscapeSql(Longitude);
                updateParts[8] = StringResources.GetString(2152408);
                updateParts[9] = EscapeSql(Latitude);
                updateParts[10] = StringResources.GetString(2152443);
                updateParts[11] = EscapeSql(AddressName);
                updateParts[12] = StringResources.GetString(2152484);
                sql = sql + string.Format(string.Concat(updateParts));

                // The whole batch runs in one call with @ID as its only parameter. When no rows
                // are affected, the method returns false and skips all follow-ups.
                if (DapperHelper.Execute(db, sql, param, null, null, null) > 0)
                {
                    // Covers every follow-up step. The first exception ends the remaining steps,
                    // is logged, and the method still returns true.
                    try
                    {
                        // Each car-info row gets a Modify course record with the bill code in its
                        // remark, a grasp bill write, and a bill-index update with every index
                        // field empty.
                        foreach (DataRow current in carInfoTable.Rows)
                        {
                            DispatchBillPubClass.Belrator_DispatchBillCourse course = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                            course.DBName = DBName;
                            course.CarLoadBillID = current["CarLoadBillID"].ToString();
                            course.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                            course.DispatchBillID = current["DispatchBillID"].ToString();
                            course.MakeBillSteps = DispatchBillPubClass.Steps.Modify;
                            course.FunctionName = StringResources.GetString(2152778);
                            course.LoginID = LoginID;
                            course.Remark = StringResources.GetString(2152785) + CarLoadBillCode;
                            course.DispatchBillSMSSendStatus = StringResources.GetString(2152796);
                            dispatchBill.Belrator_SaveDispatchBillCourse(course);

                            DispatchWriteGraspBillModel graspBill = new DispatchWriteGraspBillModel();
                            graspBill.EditionName = EditionName;
                            graspBill.DBName = DBName;
                            graspBill.BillNumber = current["CarLoadBillNumber"].ToString();
                            graspBill.BillID = current["CarLoadBillID"].ToString();
                            graspBill.CarLoadBillID = CarLoadBillID;
                            dispatchBill.DispatchWriteGraspBill(graspBill);

                            DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel billIndex = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                            billIndex.DBName = DBName;
                            billIndex.CarLoadBillID = current["CarLoadBillID"].ToString();
                            billIndex.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                            billIndex.Source = "";
                            billIndex.CloudNumber = "";
                            billIndex.CloudCompanyCode = "";
                            billIndex.ShowBillIndex = "";
                            dispatchBill.UpdateBelratorZENMEFENBillIndex(billIndex);
                        }

                        // Each pre-save dispatch row gets a course record. Depending on the bill's
                        // cloud numbers and the row's own columns, it can also get a dispatch
                        // submission, an index update and a second course record.
                        foreach (DataRow current in dispatchTable.Rows)
                        {
                            // Dispatch data is only submitted when the bill has a CloudNumber1.
                            // That value is passed as the function name.
                            if (!string.IsNullOrEmpty(cloudNumber1))
                            {
                                DispatchBillPubClass.SubmitBillDispatchDataModel model = new DispatchBillPubClass.SubmitBillDispatchDataModel();
                                model.DBName = DBName;
                                model.EditionName = EditionName;
                                model.CarLoadBillID = current["CarLoadBillID"].ToString();
                                model.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                                model.FunctionName = cloudNumber1;
                                model.IfWithAddress = StringResources.GetString(152958);
                                dispatchBill.SubmitBillDispatchData(model);
                            }
                            DispatchBillPubClass.Belrator_DispatchBillCourse course2 = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                            course2.DBName = DBName;
                            course2.CarLoadBillID = current["CarLoadBillID"].ToString();
                            course2.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                            course2.DispatchBillID = current["DispatchBillID"].ToString();
                            course2.MakeBillSteps = DispatchBillPubClass.Steps.Modify;
                            course2.FunctionName = StringResources.GetString(2152778);
                            course2.LoginID = LoginID;
                            course2.Remark = StringResources.GetString(2152785) + CarLoadBillCode;
                            course2.DispatchBillSMSSendStatus = StringResources.GetString(2152796);
                            dispatchBill.Belrator_SaveDispatchBillCourse(course2);
                            // Unlike the reset in the first loop, this update fills the index from
                            // the bill's cloud numbers. It runs only when CloudNumber is set.
                            if (!string.IsNullOrEmpty(cloudNumber))
                            {
                                DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel billIndex2 = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                                billIndex2.DBName = DBName;
                                billIndex2.CarLoadBillID = current["CarLoadBillID"].ToString();
                                billIndex2.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                                billIndex2.Source = cloudNumber;
                                billIndex2.CloudNumber = StringResources.GetString(151538);
                                billIndex2.CloudCompanyCode = cloudNumber1;
                                billIndex2.ShowBillIndex = cloudNumber2;
                                dispatchBill.UpdateBelratorZENMEFENBillIndex(billIndex2);
                            }
                            // A second course record is added only when this column of the row is
                            // non-empty. Its remark lists five row values between fixed resource
                            // labels.
                            if (!string.IsNullOrEmpty(current[StringResources.GetString(2152813)].ToString()))
                            {
                                string remark = "";
                                remark = string.Concat(remark, StringResources.GetString(2152842), current[StringResources.GetString(2152853)]?.ToString(), StringResources.GetString(58091));
                                remark = string.Concat(remark, StringResources.GetString(2152884), current[StringResources.GetString(1130994)]?.ToString(), StringResources.GetString(58091));
                                remark = string.Concat(remark, StringResources.GetString(2152895), current["CloudNumber2"]?.ToString(), StringResources.GetString(58091));
                                remark = string.Concat(remark, StringResources.GetString(2152906), current[StringResources.GetString(2152813)]?.ToString(), StringResources.GetString(58091));
                                // The null-coalescing fallback keeps the last segment of the
                                // remark empty rather than null.
                                remark = string.Concat(remark, StringResources.GetString(2152915), current[StringResources.GetString(1130955)]?.ToString() ?? string.Empty);
                                DispatchBillPubClass.Belrator_DispatchBillCourse course3 = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                                course3.DBName = DBName;
                                course3.CarLoadBillID = current["CarLoadBillID"].ToString();
                                course3.CarLoadBillNumber = current["CarLoadBillNumber"].ToString();
                                course3.DispatchBillID = current["DispatchBillID"].ToString();
                                course3.MakeBillSteps = DispatchBillPubClass.Steps.Modify;
                                course3.FunctionName = StringResources.GetString(2152778);
                                course3.LoginID = LoginID;
                                course3.Remark = remark;
                                course3.DispatchBillSMSSendStatus = StringResources.GetString(2152796);
                                dispatchBill.Belrator_SaveDispatchBillCourse(course3);
                            }
                        }

                        string graspBillSql = string.Format(StringResources.GetString(2152924), carInfoWhere);
                        // This query runs after the batch, so unlike the tables read earlier, it
                        // sees rows written by the save.
                        DataTable graspBillTable = DapperHelper.GetDataTable(db, graspBillSql, param, null, null, CommandType.Text);
                        foreach (DataRow current in graspBillTable.Rows)
                        {
                            DispatchWriteGraspBillModel graspBill2 = new DispatchWriteGraspBillModel();
                            graspBill2.EditionName = EditionName;
                            graspBill2.DBName = DBName;
                            graspBill2.BillNumber = current["CarLoadBillNumber"].ToString();
                            graspBill2.BillID = current["CarLoadBillID"].ToString();
                            graspBill2.CarLoadBillID = CarLoadBillID;
                            dispatchBill.DispatchWriteGraspBill(graspBill2);
                        }

                        // The four message calls each receive one of the tables read before the
                        // save. Each call has its own model with separate integer constants for
                        // message, send, push and bill type.
                        SendMessageXG sendMessage = new SendMessageXG();
                        SendMessageXG.SendMessageDispatchModel messageModel = new SendMessageXG.SendMessageDispatchModel();
                        messageModel.MessageType = IntConstants.GetInt(70540);
                        messageModel.SendType = IntConstants.GetInt(70544);
                        messageModel.PushType = IntConstants.GetInt(70548);
                        messageModel.BillType = IntConstants.GetInt(70552);
                        messageModel.LoginID = LoginID;
                        messageModel.LoginName = LoginName;
                        messageModel.DBName = DBName;
                        messageModel.EditionName = EditionName;
                        messageModel.ZTCode = ZTCode;
                        sendMessage.SendMessageDispatch(vehicleBusinessTable, messageModel);

                        // A fresh model is created for each call, so no field from the previous
                        // message carries over.
                        messageModel = new SendMessageXG.SendMessageDispatchModel();
                        messageModel.MessageType = IntConstants.GetInt(70556);
                        messageModel.SendType = IntConstants.GetInt(70560);
                        messageModel.PushType = IntConstants.GetInt(70564);
                        messageModel.BillType = IntConstants.GetInt(70568);
                        messageModel.LoginID = LoginID;
                        messageModel.LoginName = LoginName;
                        messageModel.DBName = DBName;
                        messageModel.EditionName = EditionName;
                        messageModel.ZTCode = ZTCode;
                        sendMessage.SendMessageDispatch(cloudNumberTable, messageModel);

                        messageModel = new SendMessageXG.SendMessageDispatchModel();
                        messageModel.MessageType = IntConstants.GetInt(70572);
                        messageModel.SendType = IntConstants.GetInt(70576);
                        messageModel.PushType = IntConstants.GetInt(70580);
                        messageModel.BillType = IntConstants.GetInt(70584);
                        messageModel.LoginID = LoginID;
                        messageModel.LoginName = LoginName;
                        messageModel.DBName = DBName;
                        messageModel.EditionName = EditionName;
                        messageModel.ZTCode = ZTCode;
                        sendMessage.SendMessageDispatch(cloudNumber4Table, messageModel);

                        messageModel = new SendMessageXG.SendMessageDispatchModel();
                        messageModel.MessageType = IntConstants.GetInt(70588);
                        messageModel.SendType = IntConstants.GetInt(70592);
                        messageModel.PushType = IntConstants.GetInt(70596);
                        messageModel.BillType = IntConstants.GetInt(70600);
                        messageModel.LoginID = LoginID;
                        messageModel.LoginName = LoginName;
                        messageModel.DBName = DBName;
                        messageModel.EditionName = EditionName;
                        messageModel.ZTCode = ZTCode;
                        sendMessage.SendMessageDispatch(cloudNumber1Table, messageModel);
                    }
                    catch (Exception exception)
                    {
                        // The log entry includes the entry-number filter and the exception
                        // message. The stack trace is not logged.
                        LogHelper.WriteError(string.Concat(StringResources.GetString(2159310), str23, StringResources.GetString(2159321), exception.Message));
                    }
                    // Reached whenever the batch affected rows, even if a follow-up step failed
                    // and was logged.
                    return true;
                }
                return false;
            }
        }
    }
}
