/*
 * Holds the sheet layout constants and the record built for one invoice row. Its constructor turns
 * raw cell values into a PaymentData and an id.
 */
namespace Transformer {
    using System;

    internal static class TransformerConstants {
        public const int InvRowCount = 500;
        /// <summary>
        /// Columns 1 to 8 are A to H, the span that ProcessChangedRange colours for each invoice
        /// row.
        /// </summary>
        public const int InvStartCol = 1;
        public const int InvEndCol = 8;
        public const int IDCol = 1;
    }

    internal class PaymentData {
        public string Account { get; set; }
        public string VariableSymbol { get; set; }
        public decimal Amount { get; set; }
    }

    internal class InvoiceData {
        
        public InvoiceData(object supplier, object account, object variableSymbol, object amount, object dueDate, object number, int id) {
            // Convert.ToString of null gives an empty string. Convert.ToDecimal of null gives 0
            // but throws on text that is not a number.
            PaymentData = new PaymentData {
                Account = Convert.ToString(account),
                VariableSymbol = Convert.ToString(variableSymbol),
                Amount = Convert.ToDecimal(amount)
            };
            Id = id;
        }

        public PaymentData PaymentData { get; }

        public object DestAccount { get; set; }

        public int Id { get; }
    }
}
