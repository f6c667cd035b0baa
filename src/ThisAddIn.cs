/*
 * Wires the add-in into the host. The constructor hands the factory and this instance to Globals
 * and subscribes to Startup. The workbook-open handler is attached only once Startup is raised, so
 * OnStartup must run before any workbook opens.
 */
namespace ExcelAddIn
{
    using System;
    using ExcelAddIn.Transformer;
    using Microsoft.Office.Tools.Excel;
    using Microsoft.Office.Tools.Ribbon;
    using Excel = Microsoft.Office.Interop.Excel;

    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Excel.Application Application;

        public ThisAddIn(ApplicationFactory factory, Excel.Application application)
        {
            Globals.Factory = factory;
            this.Application = application;
            Globals.ThisAddIn = this;
            this.Startup += new EventHandler(ThisAddIn_Startup);
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Each time Startup is raised, one more subscription is added, so raising it twice
            // would run the handler twice for every opened workbook.
            this.Application.WorkbookOpen += TransformerAddIn.OnWorkbookOpen;
        }
    }

    internal sealed partial class ThisRibbonCollection
    {
        internal ThisRibbonCollection(RibbonFactory factory)
        {
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;

        private static ApplicationFactory _factory;
    }
}
