/*
 * Reads listeners from the first sheet of a spreadsheet, trying the xlsx format first and falling
 * back to xls. The first row is skipped as a header, and each later row becomes one listener, with
 * cell j read according to columns[j].ColumnType. Reference values such as category, ownership or
 * program are matched by normalized text against lookup dictionaries built from the Constants
 * lists. Progress is reported to the BackgroundWorker, and a pending cancellation stops reading
 * and returns the rows gathered so far. Each field is read in its own try, so an unreadable or
 * unknown cell leaves that field unset instead of rejecting the row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Weldavex.Common.Services;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Weldavex.Core.Services.Impl
{
    public class ImportExcelService : IImportExcelService
    {
        public IEnumerable<Listener> ReadListeners(ColumnDescription[] columns, string filepath, BackgroundWorker worker)
        {
            var listeners = new List<Listener>();

            // FileShare.ReadWrite lets the file be read while another program still holds it open
            // for writing.
            using (var stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                IWorkbook workbook = null;

                // Пробуем отрыть форматом xlsx, если не получится, то xls
                try { workbook = new XSSFWorkbook(stream); }
                catch { workbook = null; }
                if (workbook is null)
                {
                    // The failed xlsx attempt has moved the stream, so it is rewound before the
                    // xls reader starts; if both formats fail, the exception leaves the method.
                    stream.Position = 0;
                    workbook = new HSSFWorkbook(stream);
                }
                
                workbook.MissingCellPolicy = MissingCellPolicy.CREATE_NULL_AS_BLANK;
                var sheet = workbook.GetSheetAt(0);
                var rowLast = sheet.LastRowNum;
                // LastRowNum is the zero-based index of the last row and is included; starting at
                // FirstRowNum + 1 skips the header.
                for (var i = sheet.FirstRowNum + 1; i <= rowLast; i++)
                {
                    if (worker.CancellationPending)
                    {
                        break;
                    }

                    // Percentage of rows reached: with rowLast 200, row 50 gives 50 * 100 / 200 =
                    // 25, and the last row gives 100. Since i is at least 1 and at most rowLast,
                    // rowLast is never zero here.
                    var progress = (int)(i * 100 / (float)rowLast);
                    worker.ReportProgress(progress);
                    
                    // GetRow can return null for a row with no stored cells; the exception this
                    // causes at column 0 is caught below and marks the row empty.
                    var row = sheet.GetRow(i);

                    #region ПАРСИНГ СТРОКИ

                    // Starts with an empty program list; a program is attached only after all
                    // columns have been read.
                    var listener = new Listener
                    {
                        Id = System.Guid.NewGuid(),
                        Employer = new Employer(),
                        Education = new Education
                        {
                            Programs = new ListenerProgram[0]
                        }
                    };
                    var program = new ListenerProgram();
                    var empty = false;

                    for (var j = 0; j < columns.Length; j++)
                    {
                        try
                        {
                            // For a present row, missing cells come back blank, so the switch
                            // always gets a cell object.
                            var cell = row.GetCell(j, MissingCellPolicy.CREATE_NULL_AS_BLANK);

                            switch (columns[j].ColumnType)
                            {
                                case ColumnType.LastName:
                                    // Reading StringCellValue from a numeric or date cell throws;
                                    // the field then keeps its prior value.
                                    try { listener.Lastname = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.FirstName:
                                    try { listener.Firstname = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.MiddleName:
                                    try { listener.Middlename = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.Snils:
                                    try { listener.Snils = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.Position:
                                    try { listener.Position = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.Category:
                                    // ToString evens out case, padding and tab or line-break
                                    // characters so the text can hit a dictionary key; an unknown
                                    // name throws KeyNotFoundException and the field stays unset.
                                    try { listener.Category = _category[ToString(cell)]; } catch {}
                                    break;
                                case ColumnType.EmployerName:
                                    try { listener.Employer.Name = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.EmployerInn:
                                    // Converting to a string cell first lets an INN entered as a
                                    // number be read as its digit text instead of throwing.
                                    try { cell.SetCellType(CellType.String); listener.Employer.Inn = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.EmployerOwnership:
                                    try { listener.Employer.Ownership = _ownership[ToString(cell)]; } catch {}
                                    break;
                                case ColumnType.EmployerActivity:
                                    // The full activity name is tried first. Otherwise the first
                                    // two characters are taken as an OKVED code, so '25.11 ...'
                                    // gives '25' and the first activity whose Okved is '25'. Text
                                    // shorter than two characters, or no matching code, leaves
                                    // Activity unset.
                                    try { listener.Employer.Activity = _activity[ToString(cell)]; }
                                    catch
                                    {
                                        try
                                        {
                                            var okved = ToString(cell).Trim().Substring(0, 2);
                                            listener.Employer.Activity = Constants.ActivityList.First(i => i.Okved == okved).Id;
                                        }
                                        catch { }
                                    }
                                    break;
                                case ColumnType.EmployerLocation:
                                    try { listener.Employer.Location = _location[ToString(cell)]; } catch {}
                                    break;
                                case ColumnType.EducationAttestationDate:
                                    // A real date cell gives its date part, and continue moves
                                    // straight to the next column, skipping the text attempt; a
                                    // text cell such as '05.03.2021' is parsed as day.month.year.
                                    try { listener.Education.AttestationDate = cell.DateCellValue.Date; continue;} catch {}
                                    try { listener.Education.AttestationDate = System.DateTime.ParseExact(cell.StringCellValue.Trim(), "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture); } catch {}
                                    break;
                                case ColumnType.EducationCompleted:
                                    // Completed is true only when the lower-cased text is exactly
                                    // 'удовлетворительно' ('satisfactory'); any other text gives
                                    // false.
                                    try { listener.Education.Completed = cell.StringCellValue.Trim().ToLower() == "удовлетворительно"; } catch {}
                                    break;
                                case ColumnType.EducationProtocolNumber:
                                    try { cell.SetCellType(CellType.String); listener.Education.ProtocolNumber = cell.StringCellValue.Trim(); } catch {}
                                    break;
                                case ColumnType.EducationProgram:
                                    // Programs map to an integer code, not a Guid; a code above
                                    // zero later signals that the program column matched.
                                    try { program.Code = _program[ToString(cell)]; } catch {}
                                    break;
                                case ColumnType.EducationForm:
                                    try { program.EducationForm = _educationForm[ToString(cell)]; } catch {}
                                    break;
                                case ColumnType.EducationDuration:
                                    // Every dot is removed from the normalized text before the
                                    // lookup.
                                    try { program.Duration = _duration[ToString(cell).Replace(".", "") ]; } catch {}
                                    break;
                            }
                        }
                        catch
                        {
                            // Only errors that escape the per-field handlers land here, such as a
                            // null row. At the first column the row is marked empty and its
                            // remaining columns are skipped; at later columns the error is ignored
                            // and reading goes on.
                            if (j <= 0)
                            {
                                empty = true;
                                break;
                            }
                        }
                    }
                    
                    // A program is kept only when at least one of its three columns matched; it
                    // copies the listener's attestation date, completion flag and protocol number,
                    // so the program row carries the same values.
                    if (program.Code > 0 || program.EducationForm != System.Guid.Empty || program.Duration != System.Guid.Empty)
                    {
                        program.AttestationDate = listener.Education.AttestationDate;
                        program.Completed = listener.Education.Completed;
                        program.ProtocolNumber = listener.Education.ProtocolNumber;

                        listener.Education.Programs = new [] { program };
                    }
                    
                    // A row with no last, first or middle name is dropped, even if its other
                    // columns hold data.
                    if (string.IsNullOrEmpty(listener.Firstname) && string.IsNullOrEmpty(listener.Lastname) && string.IsNullOrEmpty(listener.Middlename))
                    {
                        empty = true;
                    }

                    #endregion

                    if (empty == false)
                    {
                        listeners.Add(listener);
                    }
                }
            }
            
            // Sent after the loop, also after a cancellation, so the caller sees 100 once reading
            // ends normally.
            worker.ReportProgress(100);
            return listeners;
        }

        /// <summary>
        /// Normalizes cell text for lookups: null becomes empty, then the text is trimmed,
        /// lower-cased and each whitespace character is replaced by one space, so ' Foo\tBar '
        /// gives 'foo bar'. Runs of spaces are kept, not merged. Non-string cells throw, and the
        /// callers catch this.
        /// </summary>
        private string ToString(ICell cell)
        {
            // Выравнивает пробелы в строках
            return new Regex(@"\s").Replace((cell.StringCellValue ?? "").Trim().ToLower(), " ");
        }
        
        #region Справочники
        /// <summary>
        /// Keys are the trimmed, lower-cased names from the Constants lists; ToDictionary throws if
        /// two names collide after this, which makes construction of the service fail.
        /// </summary>
        private Dictionary<string, System.Guid> _category = Constants.CategoryList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        private Dictionary<string, System.Guid> _ownership = Constants.OwnershipList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        private Dictionary<string, System.Guid> _activity = Constants.ActivityList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        private Dictionary<string, System.Guid> _location = Constants.LocationList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        private Dictionary<string, int> _program = Constants.ProgramList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Code);
        private Dictionary<string, System.Guid> _educationForm = Constants.EducationFormList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        private Dictionary<string, System.Guid> _duration = Constants.DurationList.ToDictionary(i => i.Name.Trim().ToLower(), i => i.Id);
        #endregion
    }
}
