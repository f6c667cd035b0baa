/*
 * Finds the first worksheet in a workbook that looks like an invoice sheet and reacts to edits in
 * that sheet's columns A to H. A sheet qualifies only if its name starts with "20" and cell C1
 * holds the expected title built from that name. Changes elsewhere are ignored by turning the
 * changed range's column number into letters. IsDuplicate decides whether two invoices have the
 * same payment.
 */
namespace ExcelAddIn.Transformer {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Excel = Microsoft.Office.Interop.Excel;
    using global::Transformer;
    
    internal partial class TransformerAddIn {
        
        /// <summary>
        /// Changes in any other column letter are ignored.
        /// </summary>
        protected static readonly string[] InterestingColumns = "A,B,C,D,E,F,G,H".Split(',');
        
        public static Excel.Worksheet FindSupportedWorksheet(Excel.Workbook workbook) {
            return workbook.Worksheets.OfType<Excel.Worksheet>().FirstOrDefault(IsCompatibleWorksheet);
        }
        
        /// <summary>
        /// For example, a sheet named "2023" passes only if C1 equals "Došlé faktúry 2023".
        /// </summary>
        private static bool IsCompatibleWorksheet(Excel.Worksheet worksheet) {
            string sheetName = worksheet.Name;
            if (sheetName.StartsWith("20")) {
                dynamic title = ((Excel.Range)worksheet.Cells[1, "C"]).Value;
                string expectedTitle = string.Format("Došlé faktúry {0}", sheetName);
                return expectedTitle == title;
            }
            return false;
        }
        
        private static void OnWorksheetChange(Excel.Range target) {
            // Range.Column is the range's first column, so a change spanning several columns is
            // judged by its leftmost column only.
            string columnName = GetColumnName(target.Column);
            if (InterestingColumns.Contains(columnName)) {
                ProcessChangedRange(target);
            }
        }
        
        private static bool IsDuplicate(InvoiceData inv1, InvoiceData inv2) {
            PaymentData p1 = inv1.PaymentData;
            PaymentData p2 = inv2.PaymentData;
            // Invoices are duplicates only when account, variable symbol and amount all match.
            return (p1.Account.Equals(p2.Account) 
                        && (p1.VariableSymbol == p2.VariableSymbol) 
                        && (p1.Amount == p2.Amount));
        }
        
        private static string GetColumnName(int column) {
            List<char> columnName = new List<char>(2);
            int remainder = 0;
            // This is bijective base 26 with no zero digit; for example, 28 gives remainder 1
            // ('B') and then 1 gives remainder 0 ('A'), so the reversed result is "AB".
            while (column > 0) {
                remainder = (column - 1) % 26;
                columnName.Add((char)('A' + remainder));
                column = (column - remainder) / 26;
            }
            columnName.Reverse();
            return new string(columnName.ToArray());
        }
    }
}
