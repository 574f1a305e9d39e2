// Stand-in for the platform cloud save behind NativeMedia (not rebuilt): saves are files under Application.persistentDataPath/cloudsave.
using System.IO;
using UnityEngine;

namespace StandIn
{
    public static class CloudSave
    {
        static string PathOf(string name)
        {
            return Path.Combine(Application.persistentDataPath, "cloudsave", name);
        }

        // null when nothing was saved under that name
        public static string Load(string name)
        {
            string path = PathOf(name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public static void Save(string name, string data)
        {
            string path = PathOf(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, data);
        }
    }
}
