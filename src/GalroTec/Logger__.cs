/*
 * Static debug logger that routes lines to one LogFile per log name, created on first use under
 * LogDir, with every operation serialized on one lock. WriteLine and ForceWriteLine differ only in
 * which switch gates them, so ForceWriteLine can stay on while ordinary logging is off. SaveLine
 * appends straight to a file, bypassing both switches and the LogFile map; Save asks each LogFile
 * to save, and Clear drops them.
 */
using System.Collections.Generic;
using System.IO;
using GalroTec.Misc;

namespace GalroTec
{
    //用于调试的日志类
    internal class Logger__
    {
        private static readonly object _syncObj = new object();
        private static bool _enabled = true;

        public static bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
            }
        }

        private static bool _enableForceWrite = true;

        public static bool EnableForceWrite
        {
            get { return _enableForceWrite; }
            set { _enableForceWrite = value; }
        }

        /// <summary>
        /// Defaults to the directory that Dir.GetSpecialDir returns for the desktop folder.
        /// </summary>
        private static DirectoryInfo _logDir = new DirectoryInfo(
            Dir.GetSpecialDir(System.Environment.SpecialFolder.Desktop));

        public static DirectoryInfo LogDir
        {
            get { return _logDir; }
            set { _logDir = value; }
        }

        private static readonly Dictionary<string, LogFile> _logFiles = new Dictionary<string, LogFile>();

        public static void WriteLine(string logName, string log)
        {
            lock (_syncObj)
            {
                if (_enabled)
                {
                    if (!_logFiles.ContainsKey(logName))
                    {
                        // The path is built from LogDir when the name is first used, so changing
                        // LogDir later does not move names already in the map until Clear drops
                        // them.
                        _logFiles.Add(logName,
                                      new LogFile(new FileInfo(_logDir.FullName + @"\" + logName)));
                    }
                    _logFiles[logName].Log(log);
                }
            }            
        }

        public static void ForceWriteLine(string logName, string log)
        {
            lock (_syncObj)
            {
                if (_enableForceWrite)
                {
                    if (!_logFiles.ContainsKey(logName))
                    {
                        _logFiles.Add(logName,
                                      new LogFile(new FileInfo(_logDir.FullName + @"\" + logName)));
                    }
                    _logFiles[logName].Log(log);
                }
            }   
        }


        /// <summary>
        /// 一个近乎原始的存储报告方法
        /// </summary>
        public static void SaveLine(string logName, string log)
        {
            lock (_syncObj)
            {
                // The log name is used as the file path itself, relative to the current directory
                // unless it is absolute, and is not placed under LogDir.
                if (!File.Exists(logName))
                {
                    File.Create(logName).Dispose();
                }
                // Opens in append mode and disposes on each call, so each line is written to the
                // file before the lock is released.
                using (StreamWriter sw = new StreamWriter(logName, true))
                {
                    sw.WriteLine(log);
                }
            }
        }

        public static void Save()
        {
            lock (_syncObj)
            {
                foreach (KeyValuePair<string, LogFile> pair in _logFiles)
                {
                    pair.Value.Save();
                }
            }
        }

        public static void Clear()
        {
            lock (_syncObj)
            {
                // Drops the LogFile objects without calling Save on them.
                _logFiles.Clear();
            }
        }
    }
}
