/*
 * Reads the invoice block of a worksheet and yields one InvoiceData per row that has any value
 * from its second column onward. A single Range covering rows 12 to 12 plus InvRowCount minus 1
 * and columns InvStartCol to InvEndCol is read in one Value call. GetRowNumber maps an invoice Id
 * back to its sheet row using the same first row.
 */
namespace ExcelAddIn.Transformer {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Excel = Microsoft.Office.Interop.Excel;
    using global::Transformer;

    internal class InvoiceParser {
        
        public static IEnumerable<InvoiceData> ParseInvoices(Excel.Worksheet worksheet) {


            int rowsCount = TransformerConstants.InvRowCount;
            int startCol = TransformerConstants.InvStartCol;

            int columnCount = TransformerConstants.InvEndCol - TransformerConstants.InvStartCol + 1;

            int IDCol = TransformerConstants.IDCol;

            // Because this is an iterator, the range is fetched only on the first MoveNext, and
            // the finally block runs when enumeration ends or the enumerator is disposed.
            Excel.Range range = worksheet.get_Range(
            (object)worksheet.Cells[_InvStart, startCol],
            (object)worksheet.Cells[_InvStart + rowsCount - 1, startCol + columnCount - 1]);
            try {
                // Excel returns a 1-based two-dimensional array, so index 1 is the first row and
                // the first column of the range.
                object[,] valueArray = (object[,])range.Value;


                var countColumn = valueArray.GetLength(1);
                var countRows = valueArray.GetLength(0);

                for (int i = 1; i <= countRows; i++) {
                    bool empty = true;
                    // Starting at 2 means a row holding a value only in its first column is still
                    // treated as empty and skipped.
                    for (int j = 2; j <= countColumn; j++) {
                        if (valueArray[i, j] != null) empty = false;
                    }
                    if (empty)
                        continue;

                    // This converts a sheet column to an array index; for example, if IDCol equals
                    // startCol + 3, the ID is read from array column 4.
                    var id = Convert.ToInt32(valueArray[i, IDCol - startCol + 1]);
                    var invoice = new InvoiceData(valueArray[i, 2], valueArray[i, 3],
                        valueArray[i, 4], valueArray[i, 6], valueArray[i, 8], valueArray[i, 1], id);

                    invoice.DestAccount = valueArray[i, 5];

                    yield return invoice;
                }
            } finally {
                if (Marshal.IsComObject(range)) Marshal.ReleaseComObject(range);
            }
        }
        


        /// <summary>
        /// First sheet row of the invoice block, shared by the range read and GetRowNumber.
        /// </summary>
        protected const int _InvStart = 12;

        public static int GetRowNumber(InvoiceData inv) {
            // For example, Id 1 maps to row 12 and Id 5 maps to row 16.
            return inv.Id + _InvStart - 1;
        }
    }
}
