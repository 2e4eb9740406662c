/*
 * Builds a legacy .xls workbook of dispatch account data for one request and returns it as a file
 * download. The roles parsed from model.LxId set the party columns, and LoadDataTable supplies the
 * party table plus, through ref arguments, a detail table. One RowIndex cursor fills the sheet top
 * to bottom: a merged title row, an optional block of detail rows under a two-column heading, then
 * an optional row of role labels followed by one row per party. Values in some role columns go
 * through two TrimEnd calls whose character sets come from BuildTrimChars. The workbook is written
 * to a MemoryStream that the returned FileResult streams back.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Model;
using BLL;
using System.Web.Security;
using DBUtility;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Data;
using System.IO;
using System.Net.Mail;
using NPOI.HSSF.UserModel;
using static EVTAVIA.Common;
using Quartz;
using Quartz.Impl;
using static Model.Web_Query;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        public FileResult ExportDispatchAccountDetailReportdata(GetUserDispatchAccountReportModel model)
        {
            // The workbook is created before the try.
            // _Roles comes from splitting the LxId text on one
            // separator character. Its order fixes the column order of both the header row and
            // every party row. Each entry must also match a column name in _PartyList.
            DataTable _PartyList = new DataTable(); DataTable _Detail = new DataTable(); int RowsCount = IntConstants.Get(99396); DataTable _totals = new DataTable(); int RowIndex = IntConstants.Get(99400); string TempUserLx = model.LxId.ToString(); char[] Sign = new char[IntConstants.Get(99404)]; Sign[IntConstants.Get(99408)] = (char)IntConstants.Get(99412); string[] _Roles = TempUserLx.Split(Sign); HSSFWorkbook hSSFWorkbook = new HSSFWorkbook();
            try
            {
                // Every row is created with _Sheet.CreateRow(RowIndex), so RowIndex must move
                // forward after each row. Creating a row at an index already in use replaces the
                // earlier row and drops its cells.
                ISheet _Sheet = hSSFWorkbook.CreateSheet(StringTable.Get(156034));
                // The title cell is written before LoadDataTable runs.
                CellRangeAddress _Cra = new CellRangeAddress(IntConstants.Get(99416), IntConstants.Get(99420), IntConstants.Get(99424), IntConstants.Get(99428)); int _H1 = _Sheet.AddMergedRegion(_Cra); IRow _Row = _Sheet.CreateRow(RowIndex);
                _Row.CreateCell(IntConstants.Get(99432)).SetCellValue(StringTable.Get(507101));
                // Only one style object is created, and it is applied only to the title cell. The
                // alignment enums are cast from IntConstants values.
                ICellStyle _H1styleChild = hSSFWorkbook.CreateCellStyle(); _H1styleChild.VerticalAlignment = (VerticalAlignment)IntConstants.Get(99436); _H1styleChild.Alignment = (HorizontalAlignment)IntConstants.Get(99440);
                // GetCell returns null for a cell that was never created, so the index here and
                // the index used in CreateCell above must name the same cell.
                _Row.GetCell(IntConstants.Get(99444)).CellStyle = _H1styleChild; RowIndex = RowIndex + IntConstants.Get(99448);
                // LoadDataTable returns the party table and may replace _Detail, _totals and
                // RowsCount through its ref parameters. Only _Detail and the returned table are
                // read later in this method.
                _PartyList = LoadDataTable(InstanceDao.UserDAO, model, CurrentUser, ref RowsCount, ref _Detail, ref _totals);

                // The detail block, with its heading row and one row per detail record, is written
                // only when _Detail has more rows than the constant. Otherwise the cursor stays
                // where the title left it.
                if (_Detail.Rows.Count > IntConstants.Get(99452))
                {
                    RowIndex = RowIndex + IntConstants.Get(99456);
                    IRow _Row2 = _Sheet.CreateRow(RowIndex);
                    _Row2.CreateCell(IntConstants.Get(99460)).SetCellValue(StringTable.Get(507116));
                    _Row2.CreateCell(IntConstants.Get(99464)).SetCellValue(StringTable.Get(507125));
                    RowIndex = RowIndex + IntConstants.Get(99468);
                    for (int k = IntConstants.Get(99472); k < _Detail.Rows.Count; k += IntConstants.Get(99488))
                    {
                        IRow _Rhz = _Sheet.CreateRow(RowIndex);
                        _Rhz.CreateCell(IntConstants.Get(99476)).SetCellValue(_Detail.Rows[k][StringTable.Get(507134)].ToString());
                        _Rhz.CreateCell(IntConstants.Get(99480)).SetCellValue(Convert.ToDouble(_Detail.Rows[k][StringTable.Get(506904)].ToString()));
                        RowIndex = RowIndex + IntConstants.Get(99484);
                    }
                    // After the loop, the cursor moves once more past the last detail row before
                    // the party section starts.
                    RowIndex = RowIndex + IntConstants.Get(99492);
                }

                // The role header row and party rows are written only when the party table has
                // more rows than the constant. Otherwise the file holds just the title and any
                // detail block.
                if (_PartyList.Rows.Count > IntConstants.Get(99496))
                {
                    string TempYues = string.Empty;
                    IRow _Row1 = _Sheet.CreateRow(RowIndex);
                    string _msg;
                    // Builds the single header row. TempYues is declared outside the loop and is
                    // reassigned only when a role name matches one of the sixteen fixed names
                    // below.
                    for (int i = IntConstants.Get(99500); i < _Roles.Length; i += IntConstants.Get(99596))
                    {
                        string Item = _Roles[i].ToString();
                        if (Item == StringTable.Get(506553))
                        {
                            TempYues = StringTable.Get(272518);
                        }
                        else if (Item == StringTable.Get(176191))
                        {
                            TempYues = StringTable.Get(176096);
                        }
                        else if (Item == StringTable.Get(176208))
                        {
                            TempYues = StringTable.Get(176105);
                        }
                        else if (Item == StringTable.Get(176225))
                        {
                            TempYues = StringTable.Get(176114);
                        }
                        else if (Item == StringTable.Get(507153))
                        {
                            TempYues = StringTable.Get(176123);
                        }
                        else if (Item == StringTable.Get(507170))
                        {
                            TempYues = StringTable.Get(191195);
                        }
                        else if (Item == StringTable.Get(507189))
                        {
                            TempYues = StringTable.Get(506948);
                        }
                        else if (Item == StringTable.Get(506628))
                        {
                            TempYues = StringTable.Get(506961);
                        }
                        else if (Item == StringTable.Get(507232))
                        {
                            TempYues = StringTable.Get(506987);
                        }
                        else if (Item == StringTable.Get(507283))
                        {
                            TempYues = StringTable.Get(507000);
                        }
                        else if (Item == StringTable.Get(506752))
                        {
                            TempYues = StringTable.Get(507013);
                        }
                        else if (Item == StringTable.Get(506793))
                        {
                            TempYues = StringTable.Get(507026);
                        }
                        else if (Item == StringTable.Get(506840))
                        {
                            TempYues = StringTable.Get(507039);
                        }
                        else if (Item == StringTable.Get(506871))
                        {
                            TempYues = StringTable.Get(507052);
                        }
                        else if (Item == StringTable.Get(506904))
                        {
                            TempYues = StringTable.Get(507065);
                        }
                        else if (Item == StringTable.Get(507322))
                        {
                            TempYues = StringTable.Get(507353);
                        }
                        _Row1.CreateCell(i).SetCellValue(TempYues);
                    }
                    RowIndex = RowIndex + IntConstants.Get(99600);

                    _msg = string.Empty;
                    // One sheet row per party record, with the cursor advanced after each so rows
                    // never overwrite each other.
                    for (int i = IntConstants.Get(99604); i < _PartyList.Rows.Count; i += IntConstants.Get(99912))
                    {
                        IRow _PartyRow = _Sheet.CreateRow(RowIndex);
                        for (int j = IntConstants.Get(99608); j < _Roles.Length; j += IntConstants.Get(99904))
                        {
                            // DBNull.ToString() returns an empty string, so empty database values
                            // become empty cells rather than failing.
                            _msg = _PartyList.Rows[i][_Roles[j]] == null ? string.Empty : _PartyList.Rows[i][_Roles[j]].ToString();
                            string Item = _Roles[j];
                            if (Item == StringTable.Get(507170))
                            {
                                // The two TrimEnd calls run in order. The first strips every
                                // trailing character in its set, however many repeat, and the
                                // second then strips from what is left. A character from the first
                                // set that is exposed only after the second trim stays in the
                                // value.
                                _msg = _msg.TrimEnd(BuildTrimChars(99664, 99668, 99672)).TrimEnd(BuildTrimChars(99676, 99680, 99684)).ToString();
                            }
                            else if (Item == StringTable.Get(507189))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99688, 99692, 99696)).TrimEnd(BuildTrimChars(99700, 99704, 99708)).ToString();
                            }
                            else if (Item == StringTable.Get(506628))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99712, 99716, 99720)).TrimEnd(BuildTrimChars(99724, 99728, 99732)).ToString();
                            }
                            else if (Item == StringTable.Get(507232))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99736, 99740, 99744)).TrimEnd(BuildTrimChars(99748, 99752, 99756)).ToString();
                            }
                            else if (Item == StringTable.Get(507283))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99760, 99764, 99768)).TrimEnd(BuildTrimChars(99772, 99776, 99780)).ToString();
                            }
                            else if (Item == StringTable.Get(506752))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99784, 99788, 99792)).TrimEnd(BuildTrimChars(99796, 99800, 99804)).ToString();
                            }
                            else if (Item == StringTable.Get(506793))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99808, 99812, 99816)).TrimEnd(BuildTrimChars(99820, 99824, 99828)).ToString();
                            }
                            else if (Item == StringTable.Get(506840))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99832, 99836, 99840)).TrimEnd(BuildTrimChars(99844, 99848, 99852)).ToString();
                            }
                            else if (Item == StringTable.Get(506871))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99856, 99860, 99864)).TrimEnd(BuildTrimChars(99868, 99872, 99876)).ToString();
                            }
                            else if (Item == StringTable.Get(506904))
                            {
                                _msg = _msg.TrimEnd(BuildTrimChars(99880, 99884, 99888)).TrimEnd(BuildTrimChars(99892, 99896, 99900)).ToString();
                            }
                            _PartyRow.CreateCell(j).SetCellValue(_msg);
                        }
                        RowIndex = RowIndex + IntConstants.Get(99908);
                    }
                }
                // The stream is not disposed here because the returned FileResult reads from it
                // after this method returns.
                MemoryStream _memoryStream = new MemoryStream();
                hSSFWorkbook.Write(_memoryStream);
                // Write leaves the stream position at its end. This repositions it before the
                // stream is handed to File, which reads from the current position.
                _memoryStream.Seek(IntConstants.Get(99916), (SeekOrigin)IntConstants.Get(99920));
                return File(_memoryStream, StringTable.Get(156047), StringTable.Get(507366));
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace. The partly built workbook is
                // dropped, and the exception reaches MVC's normal error handling.
                throw;
            }
        }

        /// <summary>
        /// Builds a trim set whose size and one set slot come from IntConstants. Any other slots
        /// keep the default '\0'. If the size is greater than one, TrimEnd therefore also strips
        /// trailing NUL characters. If the index is outside the array, this throws
        /// IndexOutOfRangeException, which the export's catch block rethrows.
        /// </summary>
        private static char[] BuildTrimChars(int sizeKey, int indexKey, int charKey)
        {
            // This is called twice for each cell in a trimmed column, so every such cell allocates
            // two fresh arrays from the same constant keys.
            char[] chars = new char[IntConstants.Get(sizeKey)];
            chars[IntConstants.Get(indexKey)] = (char)IntConstants.Get(charKey);
            return chars;
        }
    }
}
