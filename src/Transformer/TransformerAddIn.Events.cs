/*
 * Tracks edits on supported workbooks and recolours invoice rows. Opening a workbook attaches the
 * Change handler only to the sheet that FindSupportedWorksheet returns. ProcessChangedRange
 * re-parses the whole sheet on every run, then fills columns A to H of each invoice row with
 * colour index 3 if any other invoice counts as its duplicate. Otherwise it removes the fill.
 */
namespace ExcelAddIn.Transformer {
    using System.Linq;
    using Excel = Microsoft.Office.Interop.Excel;
    using global::Transformer;

    internal partial class TransformerAddIn {
        
        protected const int DuplicateColorIndex = 3;
        
        internal static void OnWorkbookOpen(Excel.Workbook workbook) {
            Excel.Worksheet worksheet = FindSupportedWorksheet(workbook);
            if (worksheet != null) {
                worksheet.Change += OnWorksheetChange;
            }
        }
        
        private static void ProcessChangedRange(Excel.Range target) {
            Excel.Worksheet worksheet = target.Worksheet;
            InvoiceData[] invoices = InvoiceParser.ParseInvoices(worksheet).ToArray();
            foreach (InvoiceData invoice in invoices) {
                int row = InvoiceParser.GetRowNumber(invoice);
                Excel.Range cells = worksheet.get_Range(worksheet.Cells[row, TransformerConstants.InvStartCol],
                    worksheet.Cells[row, TransformerConstants.InvEndCol]);
                // The other != invoice test compares references, so an invoice never matches
                // itself. Every invoice is compared with all the others, so n invoices take n
                // squared checks.
                bool duplicate = invoices.Any(other => other != invoice && IsDuplicate(invoice, other));
                cells.Interior.ColorIndex = duplicate ? DuplicateColorIndex : Excel.XlColorIndex.xlColorIndexNone;
            }
        }
    }
}
