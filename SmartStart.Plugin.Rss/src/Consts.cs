using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace SmartStart.Plugin.Rss
{
    internal static class Consts
    {
        /// <summary>
        /// The feed's downloaded XML, beside the plugin assembly.
        /// </summary>
        internal static string GetRssXmlFilePath(string location)
        {
            return GetFilePath(location, ".xml");
        }

        /// <summary>
        /// The feed's entity index, beside the plugin assembly.
        /// </summary>
        internal static string GetRssIndexFilePath(string location)
        {
            return GetFilePath(location, ".ss");
        }

        /// <summary>
        /// The MD5 of the location in hex names the file, so any URL or path gives a safe name.
        /// </summary>
        private static string GetFilePath(string location, string extension)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(location));
            string name = BitConverter.ToString(hash).Replace("-", string.Empty) + extension;
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), name);
        }
    }
}
