using System.Data;

namespace Torvoza.Eip
{
    /// <summary>
    /// What an import looked up for one goods number.
    /// </summary>
    public class CachInfo
    {
        public DataTable DtGoods { get; set; }

        public DataTable DtGoodsColor { get; set; }

        public string[] GoodsLongList { get; set; }

        public string[] GoodsSizeList { get; set; }
    }
}
