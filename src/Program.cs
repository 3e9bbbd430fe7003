using System;
using System.Windows.Forms;
using Torvoza.Common;

namespace Torvoza.Eip
{
    public static class Program
    {
        /// <summary>
        /// Sign-in is not part of this program: the first argument names the user.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            GlobalObject.UserID = args.Length > 0 ? args[0] : string.Empty;
            Application.EnableVisualStyles();
            Application.Run(new AssignScalarListImportForm());
        }
    }
}
