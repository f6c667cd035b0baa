/*
 * Runs the add-in against the in-memory Excel. Each test writes a CSV file and opens it, which
 * attaches the handler. It then writes a cell to raise Change and checks the fill of columns A and
 * H. One Application and one started add-in, set up in the static constructor, serve all tests.
 */
using ExcelAddIn;
using Microsoft.Office.Tools.Excel;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

public class TransformerAddInTests {
    private const string Title = "Došlé faktúry 2015";
    /// <summary>
    /// Rows 12 and 14 match in columns C, D and F and differ only in A and B. Row 13 differs, and
    /// rows 15 and 16 hold only an id.
    /// </summary>
    private static readonly string[] Invoices = { "1;A;111;7;;100", "2;B;222;8;;50", "3;C;111;7;;100", "4", "5" };
    private static readonly Excel.Application Application = new Excel.Application();

    static TransformerAddInTests() {
        new ThisAddIn(new ApplicationFactory(), Application).OnStartup();
    }

    private static Excel.Worksheet Open(string name, string title, params string[] rows) {
        string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, name + ".csv");
        // Row 1 has the title in column C. The ten null lines are written as empty lines, so the
        // invoices begin at row 12.
        File.WriteAllLines(file, new[] { ";;" + title }.Concat(new string[10]).Concat(rows));
        return Application.Workbooks.Open(file).Worksheets[0];
    }

    private static bool Marked(Excel.Worksheet sheet, int row) {
        return new[] { "A", "H" }.All(column => Equals(sheet.Cells[row, column].Interior.ColorIndex, 3));
    }

    [Fact]
    public void EditMarksRepeatedInvoicesAndMendingClearsThem() {
        Excel.Worksheet sheet = Open("2015", Title, Invoices);
        sheet.Cells[13, "B"].Value = "Beta";
        Assert.True(Marked(sheet, 12) && Marked(sheet, 14));
        Assert.False(Marked(sheet, 13) || Marked(sheet, 15));
        // Setting F14 to 99 ends the match, and the re-check then clears both rows.
        sheet.Cells[14, "F"].Value = "99";
        Assert.False(Marked(sheet, 12) || Marked(sheet, 14));
    }

    [Theory]
    [InlineData("3;C;112;7;;100")]
    [InlineData("3;C;111;6;;100")]
    [InlineData("3;C;111;7;;101")]
    public void InvoicesDifferingInOneFieldAreNotMarked(string invoice) {
        Excel.Worksheet sheet = Open("2015", Title, "1;A;111;7;;100", invoice);
        sheet.Cells[12, "B"].Value = "A";
        Assert.False(Marked(sheet, 12) || Marked(sheet, 13));
    }

    [Theory]
    [InlineData("1915", "Došlé faktúry 1915")]
    [InlineData("2015", "Došlé faktúry 2016")]
    public void OtherSheetsAreLeftAlone(string name, string title) {
        Excel.Worksheet sheet = Open(name, title, Invoices);
        sheet.Cells[13, "B"].Value = "Beta";
        Assert.False(Marked(sheet, 12));
    }

    [Fact]
    public void OnlyEditsStartingInColumnsAToHAreChecked() {
        Excel.Worksheet sheet = Open("2015", Title, Invoices);
        sheet.Cells[13, "I"].Value = "x";
        Assert.False(Marked(sheet, 12));
        sheet.get_Range(sheet.Cells[13, "H"], sheet.Cells[13, "I"]).Value = "x";
        Assert.True(Marked(sheet, 12));
    }
}
