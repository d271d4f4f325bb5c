using System.IO;
using System.Reflection;

namespace EvviRen
{
    /// <summary>
    /// Paths of the program's own files.
    /// </summary>
    static class Config
    {
        /// <summary>
        /// The folder that holds the program's executable.
        /// </summary>
        public static string ExecutablePath
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }
    }
}
