/*
 * Loads key=value lines from an ini file into a dictionary and builds a PostgreSQL connection
 * string from five of the keys. Read must run before ConnectionString.
 */
using System.Collections.Generic;
using System.IO;

namespace CommonClassLib.Initialize
{
    /// <summary>
    /// 設定ファイル（ini）の読込
    /// </summary>
    public class InitializingInfo
    {
        private readonly string iniPath;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public InitializingInfo(string iniPath)
        {
            this.iniPath = iniPath;
        }

        /// <summary>設定ファイルを読み込む</summary>
        public void Read()
        {
            foreach (string line in File.ReadAllLines(this.iniPath))
            {
                int index = line.IndexOf('=');
                // Lines with no '=' or with '=' as the first character are skipped, and so are
                // lines whose first non-blank character is ';'. Section headers such as [db] have
                // no '=' and are ignored.
                if (index > 0 && !line.TrimStart().StartsWith(";"))
                {
                    // Splits at the first '=', so "Password=a=b" stores "a=b". A repeated key
                    // keeps its last value.
                    this.values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
        }

        /// <summary>PostgreSQL の接続文字列</summary>
        public string ConnectionString
        {
            get
            {
                // A missing Host, Port, Database, User or Password throws KeyNotFoundException.
                // The ini key User fills Username.
                return string.Format("Host={0};Port={1};Database={2};Username={3};Password={4}",
                                     this.values["Host"], this.values["Port"], this.values["Database"], this.values["User"], this.values["Password"]);
            }
        }
    }
}
