using System;
using System.IO;

namespace VoicePackageUninstaller
{
    /// <summary>
    /// Appends one line with the time per call to VoicePackageUninstaller.log in the temp folder.
    /// </summary>
    class Logger
    {
        static Logger instance;
        string logPath = Path.Combine(Path.GetTempPath(), "VoicePackageUninstaller.log");

        public static Logger getInstance()
        {
            if (instance == null)
                instance = new Logger();
            return instance;
        }

        public void Write(string text, bool isError)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + (isError ? " ERROR " : " ") + text;
            File.AppendAllText(logPath, line + Environment.NewLine);
        }
    }
}
