/*
 * Stand-in for the maker's Fendavel.MSystemHlp library (not served by any registry): system error
 * codes and the update settings file, read as key=value lines, that holds the hotline numbers.
 */
using System;
using System.IO;
using Fendavel.MSystemHlp.OS;

namespace Fendavel.MSystemHlp.OS
{
    public enum SystemErrorCodes
    {
        SUCCESS = 0,
        ERROR_FILE_NOT_FOUND = 2
    }
}

namespace Fendavel.MSystemHlp.NMUpdate
{
    public class UpdatesIni
    {
        public string Phone1 { get; private set; }
        public string Phone2 { get; private set; }

        /// <summary>Reads the given file, or updates.ini beside the program when path is null.</summary>
        public SystemErrorCodes Load(string path)
        {
            path = path ?? Path.Combine(AppContext.BaseDirectory, "updates.ini");
            if (!File.Exists(path))
            {
                return SystemErrorCodes.ERROR_FILE_NOT_FOUND;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim() == "Phone1") Phone1 = pair[1].Trim();
                if (pair.Length == 2 && pair[0].Trim() == "Phone2") Phone2 = pair[1].Trim();
            }
            return SystemErrorCodes.SUCCESS;
        }
    }
}
