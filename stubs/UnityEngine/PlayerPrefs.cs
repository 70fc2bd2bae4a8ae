// Stands in for the game engine's API: saved settings, kept in prefs.txt in the persistent data folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> mValues;

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            if (Values.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Unlike Unity, which writes preferences to disk only on Save or on quit, this stub
            // rewrites the whole file on every SetInt.
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }

        // Player hook: forget the cached values, so that they are read again from the (new) data folder.
        public static void Reload()
        {
            mValues = null;
        }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (mValues == null)
                {
                    mValues = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int split = line.LastIndexOf('=');
                            int value;
                            if (split > 0 && int.TryParse(line.Substring(split + 1), out value))
                            {
                                mValues[line.Substring(0, split)] = value;
                            }
                        }
                    }
                }
                return mValues;
            }
        }
    }
}
