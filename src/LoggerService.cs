/*
 * Appends timestamped text to a per-day log file, falling back to the personal folder when the
 * fixed storage directory is absent. The constructor picks the base folder once. Each Log call
 * then builds the day folder, normalizes line endings and writes the entry in ASCII, also echoing
 * it to debug output.
 */
using System;
using System.Text;
using System.IO;

namespace IxroLio.mobile
{
    public class LoggerService
    {
        string sFolder = "storage/emulated/0/norrotix/plog/";
        string fileName = "logger.txt";

        public LoggerService()
        {
            if (!IsExternalStorageAvailable())
                sFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public void Log(string text)
        {
            text = DateTime.Now.ToString() + "-" + text;
            // The folder name uses day, abbreviated month and two-digit year, so entries roll into
            // a new folder each day.
            var dir = System.IO.Path.Combine(sFolder,"moviles" + DateTime.Now.ToString("ddMMMyy"));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            ///make sure Newlines are the same on both platforms.
            text = text.Replace("\n\r", "\n");
            text = text.Replace("\n", "\r\n");
            text += "\r\n";
            string fullPath = Path.Combine(dir, fileName);

            ///append the new text.
            if (File.Exists(fullPath))
                File.AppendAllText(fullPath, text, Encoding.ASCII);
            else
                File.WriteAllText(fullPath, text, Encoding.ASCII);
            System.Diagnostics.Debug.WriteLine(text);
        }

        public bool IsExternalStorageAvailable()
        {
            return Directory.Exists("storage/emulated/0");
        }

    }
}
