using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    public enum LanguageModule
    {
        SYSTEM,
        WAREHOUSE,
    }

    public static class SystemLanguage
    {
        public const string NONE = "NONE";
    }

    public static class WarehouseLanguage
    {
        public const string WAREHOUSENO = "WAREHOUSENO";
        public const string WAREHOUSENAME = "WAREHOUSENAME";
    }

    public static class LanguageManager
    {
        /// <summary>
        /// The program ships one language, so each text is its default text.
        /// </summary>
        public static string GetLanguage(LanguageModule module, string key, string defaultText)
        {
            return defaultText;
        }

        /// <summary>
        /// Sets the caption of each column that the view has; the other field names are skipped.
        /// </summary>
        public static void GridViewSetCaption(GridView view, LanguageModule module, string[] fieldNames, string[] captions)
        {
            for (int i = 0; i < fieldNames.Length; i++)
            {
                GridColumn column = view.Columns[fieldNames[i]];
                if (column != null)
                    column.Caption = GetLanguage(module, fieldNames[i], captions[i]);
            }
        }
    }
}
