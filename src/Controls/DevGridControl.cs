using DevExpress.XtraGrid;

namespace Torvoza.Controls
{
    /// <summary>
    /// The grid of the bill forms.
    /// </summary>
    public class DevGridControl : GridControl
    {
    }
}
