using System;
using System.Data;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace DalteVel
{
    partial class global
    {
        public static string curr = "PHP";

        /// <summary>
        /// Hashes the string itself as UTF-8, not the contents of a file at that path. The result
        /// is 32 lowercase hex characters.
        /// </summary>
        public static string MD5(string path)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(path)).Select(b => b.ToString("x2")));
            }
        }

        public static DataTable DataTableJsonConverter(string json)
        {
            return JsonConvert.DeserializeObject<DataTable>(json);
        }
    }
}
