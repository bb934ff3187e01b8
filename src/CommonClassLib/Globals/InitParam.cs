/*
 * Reports the version of the entry assembly, or of this library's assembly when GetEntryAssembly
 * returns null.
 */
using System.Reflection;

namespace CommonClassLib.Globals
{
    /// <summary>
    /// プログラム共通の値
    /// </summary>
    public static class InitParam
    {
        /// <summary>起動したプログラムのバージョン</summary>
        public static string VERSION
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(); }
        }
    }
}
