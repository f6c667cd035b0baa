// Stand-in for the Office add-in runtime (Microsoft.Office.Tools), which comes with Office: only what this add-in calls.
namespace Microsoft.Office.Tools {
    public abstract class AddInBase {
        public event EventHandler Startup;

        public void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
    }
}

namespace Microsoft.Office.Tools.Excel {
    public class ApplicationFactory {
        public Ribbon.RibbonFactory GetRibbonFactory() => new Ribbon.RibbonFactory();
    }
}

namespace Microsoft.Office.Tools.Ribbon {
    public class RibbonFactory {
    }
}
