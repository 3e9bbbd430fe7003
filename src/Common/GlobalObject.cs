namespace Torvoza.Common
{
    public static class GlobalObject
    {
        /// <summary>
        /// The signed-in user.
        /// </summary>
        public static string UserID { get; set; }
    }
}
