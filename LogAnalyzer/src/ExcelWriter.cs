/*
 * Builds an .xlsx file with the Open XML SDK. WriteResults creates the package, one worksheet and
 * a SheetData that gathers rows in the order they are appended, and links that sheet into the
 * workbook. Row and Text are small helpers that build rows and inline-text cells.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace LogAnalyzer
{
    /// <summary>
    /// Writes a log's analysis as an .xlsx workbook of one sheet: the system information, then per
    /// run its name and a row per step (name, duration in ms, duration text).
    /// </summary>
    public class ExcelWriter
    {
        public void WriteResults(string fileName, PerformanceParseResults results)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbook = document.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                WorksheetPart worksheet = workbook.AddNewPart<WorksheetPart>();
                SheetData rows = new SheetData();
                worksheet.Worksheet = new Worksheet(rows);
                // The Sheet entry ties the workbook to the worksheet part through its relationship
                // id; without it the workbook would list no sheet.
                workbook.Workbook.AppendChild(new Sheets()).AppendChild(
                    new Sheet { Id = workbook.GetIdOfPart(worksheet), SheetId = 1, Name = "Results" });

                rows.AppendChild(Row(Text("System Information")));
                // SystemInformation is read without a null check, so it must be set. Invocations
                // may be null when no run ended.
                foreach (string line in results.SystemInformation)
                {
                    rows.AppendChild(Row(Text(line)));
                }
                if (results.Invocations != null)
                {
                    foreach (Invocation invocation in results.Invocations)
                    {
                        // An empty row sets each run's block apart from the one before it.
                        rows.AppendChild(Row());
                        rows.AppendChild(Row(Text(invocation.Name), Text("Duration (ms)"), Text("Duration")));
                        foreach (ExecutionStep step in invocation.ExecutionSteps)
                        {
                            // Duration goes in as a number cell, so 1500 stays a summable 1500
                            // next to its text form.
                            rows.AppendChild(Row(Text(step.Name),
                                new Cell { DataType = CellValues.Number, CellValue = new CellValue(step.Duration.ToString()) },
                                Text(step.DurationText)));
                        }
                    }
                }
                workbook.Workbook.Save();
            }
        }

        private static Row Row(params Cell[] cells)
        {
            return new Row(cells);
        }

        private static Cell Text(string text)
        {
            // Inline strings keep the text in the cell itself, so no shared string table part is
            // needed.
            return new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }
    }
}
