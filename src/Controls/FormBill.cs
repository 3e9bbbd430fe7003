using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Torvoza.Controls
{
    public enum EditStatus
    {
        Browse,
        Edit,
    }

    /// <summary>
    /// The base of every bill form: the toolbar at the top, the status bar, the toolbar's images and
    /// the context menu.
    /// </summary>
    public class FormBill : Form
    {
        private readonly IContainer components = new Container();
        protected ToolStrip barNavigation;
        protected StatusStrip barStatus;
        protected ImageList imageList1;
        protected PopupMenu popupMenuContext;

        public FormBill()
        {
            imageList1 = new ImageList(components);
            popupMenuContext = new PopupMenu();
            barNavigation = new ToolStrip();
            barStatus = new StatusStrip();
            Controls.Add(barNavigation);
            Controls.Add(barStatus);
        }

        public EditStatus CurrentEditStatus { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
