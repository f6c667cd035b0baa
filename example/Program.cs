// Does Excel's part: starts the add-in, opens the workbook file, types each CELL=VALUE and prints the invoice rows.
using ExcelAddIn;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

var application = new Excel.Application();
// The add-in is built and started before the file is opened, so its WorkbookOpen handler is
// already attached when Open raises that event.
new ThisAddIn(new ApplicationFactory(), application).OnStartup();
Excel.Worksheet worksheet = application.Workbooks.Open(args[0]).Worksheets[0];
foreach (string edit in args.Skip(1)) {
    string[] parts = edit.Split('=', 2);
    // An edit such as B13=Beta splits into column "B" and row 13. The value is then written as
    // text.
    string column = new string(parts[0].TakeWhile(char.IsLetter).ToArray());
    worksheet.Cells[int.Parse(parts[0].Substring(column.Length)), column].Value = parts[1];
}
// A row is printed only when a cell in B to H is filled. " duplicate" is added when the row's fill
// colour index is 3.
for (int row = 12; row < 512; row++) {
    Excel.Range cells = worksheet.get_Range(worksheet.Cells[row, "A"], worksheet.Cells[row, "H"]);
    object[] values = ((object[,])cells.Value).Cast<object>().ToArray();
    if (values.Skip(1).Any(value => value != null)) {
        Console.WriteLine($"{row}: {string.Join(";", values)}{(Equals(cells.Interior.ColorIndex, 3) ? " duplicate" : "")}");
    }
}
