/*
 * Collects the lines for one file and appends the whole batch at Save, after which the buffer
 * starts empty again.
 */
using System.Collections.Generic;
using System.IO;

namespace GalroTec
{
    /// <summary>
    /// Keeps logged lines in memory until Save appends them to the file.
    /// </summary>
    internal class LogFile
    {
        private readonly FileInfo _file;
        private readonly List<string> _lines = new List<string>();

        public LogFile(FileInfo file)
        {
            _file = file;
        }

        public void Log(string log)
        {
            _lines.Add(log);
        }

        public void Save()
        {
            using (StreamWriter sw = new StreamWriter(_file.FullName, true))
            {
                foreach (string line in _lines)
                {
                    sw.WriteLine(line);
                }
            }
            // Clearing only after the writer is closed means a failed write keeps the lines for
            // another Save, and a Save with nothing logged adds no lines.
            _lines.Clear();
        }
    }
}
