namespace ExcelAddIn
{
    using Microsoft.Office.Tools.Excel;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Represents the runtime instances of all items that are defined in the project.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed partial class Globals
    {
        
        // The instance of the ThisRibbonCollection class.
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        private Globals()
        {
        }
        
        /// <summary>
        /// Gets the runtime instance of ThisAddIn. This method can return null if the 
        /// managed assembly was not specified as the startup object in the 
        /// managed extension project.
        /// </summary>
        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return Globals._ThisAddIn;
            }
            set
            {
                if ((Globals._ThisAddIn == null))
                {
                    Globals._ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        /// <summary>
        /// Gets the factory object used to create native Excel objects from the managed 
        /// extension assembly.
        /// </summary>
        internal static ApplicationFactory Factory
        {
            get
            {
                return Globals._factory;
            }
            set
            {
                if ((Globals._factory == null))
                {
                    Globals._factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        /// <summary>
        /// Gets the runtime instance of the specified ribbon, based on Microsoft.Office.Tools.Excel.Ribbon.Workbook.
        /// </summary>
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((Globals._ThisRibbonCollection == null))
                {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
                }
                return Globals._ThisRibbonCollection;
            }
        }
    }
}
