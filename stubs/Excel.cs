// Stand-in for Excel (Microsoft.Office.Interop.Excel), the host of this add-in: a workbook opens from a ';'-separated
// text file, as Excel opens a CSV, and cells keep values and fills in memory.
using System.Globalization;

namespace Microsoft.Office.Interop.Excel {
    public enum XlColorIndex { xlColorIndexNone = -4142 }

    public class Application {
        public event Action<Workbook> WorkbookOpen;

        public Workbooks Workbooks => new Workbooks(this);

        internal void OnWorkbookOpen(Workbook workbook) => WorkbookOpen?.Invoke(workbook);
    }

    public class Workbooks(Application application) {
        public Workbook Open(string filename) {
            var worksheet = new Worksheet { Name = Path.GetFileNameWithoutExtension(filename) };
            string[] lines = File.ReadAllLines(filename);
            for (int row = 1; row <= lines.Length; row++) {
                string[] cells = lines[row - 1].Split(';');
                for (int column = 1; column <= cells.Length; column++) {
                    worksheet.Cells[row, column].Value = cells[column - 1];
                }
            }
            var workbook = new Workbook();
            workbook.Worksheets.Add(worksheet);
            application.OnWorkbookOpen(workbook);
            return workbook;
        }
    }

    public class Workbook {
        /// <summary>
        /// Here this is a zero-based list, so [0] is the first sheet. Excel's Worksheets collection
        /// is one-based.
        /// </summary>
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
    }

    public class Worksheet {
        internal readonly Dictionary<(int, int), object> values = new(), fills = new();

        public event Action<Range> Change;

        public string Name { get; set; }

        /// <summary>
        /// Here this is only the cell A1, which works for indexing relative to A1. In Excel, Cells
        /// spans the whole sheet.
        /// </summary>
        public Range Cells => new Range(this, 1, 1, 1, 1);

        public Range get_Range(object cell1, object cell2) {
            Range first = (Range)cell1, last = (Range)cell2;
            return new Range(this, first.Row, first.Column, last.Row - first.Row + 1, last.Column - first.Column + 1);
        }

        internal void OnChange(Range target) => Change?.Invoke(target);
    }

    public class Range(Worksheet worksheet, int row, int column, int rows, int columns) {
        public int Row => row;

        public int Column => column;

        public Worksheet Worksheet => worksheet;

        public Interior Interior => new Interior(this);

        public Range this[int cellRow, object cellColumn] {
            get {
                int number = cellColumn is string letters ? letters.Aggregate(0, (n, letter) => n * 26 + letter - 'A' + 1) : Convert.ToInt32(cellColumn);
                return new Range(worksheet, row + cellRow - 1, column + number - 1, 1, 1);
            }
        }

        public object Value {
            get {
                if (rows == 1 && columns == 1) return worksheet.values.GetValueOrDefault((row, column));
                var array = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                foreach (var (r, c) in Keys()) array[r - row + 1, c - column + 1] = worksheet.values.GetValueOrDefault((r, c));
                return array;
            }
            set {
                if (value is string text) value = text == "" ? null : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : text;
                foreach (var key in Keys()) worksheet.values[key] = value;
                worksheet.OnChange(this);
            }
        }

        internal IEnumerable<(int, int)> Keys() {
            for (int r = row; r < row + rows; r++)
                for (int c = column; c < column + columns; c++) yield return (r, c);
        }
    }

    public class Interior(Range range) {
        public object ColorIndex {
            // This reads only the top-left cell's fill. Excel gives null for a range whose cells
            // have different fills.
            get => range.Worksheet.fills.GetValueOrDefault((range.Row, range.Column), XlColorIndex.xlColorIndexNone);
            set {
                foreach (var key in range.Keys()) range.Worksheet.fills[key] = value;
            }
        }
    }
}
