/*
 * Helpers that gzip a string into a file and read it back, parse enum names leniently, and create
 * a file's folder.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace ST3
{
    public static class Util
    {
        /// <summary>
        /// The text is first written to a temporary file with File.WriteAllText, which uses UTF-8,
        /// and those bytes are then gzipped into fileName, replacing any existing file.
        /// DecompressStringFromFile reverses this.
        /// </summary>
        public static void CompressStringToFile(string fileName, string value)
        {
            string fileNameTemp = Path.GetTempFileName();
            File.WriteAllText(fileNameTemp, value);

            byte[] b;
            using (FileStream f = new FileStream(fileNameTemp, FileMode.Open))
            {
                b = new byte[f.Length];
                f.Read(b, 0, (int)f.Length);
            }

            using (FileStream f = new FileStream(fileName, FileMode.Create))
            {
                using (GZipStream s = new GZipStream(f, CompressionMode.Compress))
                {
                    s.Write(b, 0, b.Length);
                }
            }
        }

        public static string DecompressStringFromFile(string fileName)
        {
            byte[] b = File.ReadAllBytes(fileName);

            using (GZipStream s = new GZipStream(new MemoryStream(b), CompressionMode.Decompress))
            {
                // Reads in 4096-byte chunks until Read returns 0, since the decompressed size
                // isn't known in advance.
                const int size = 4096;
                byte[] buffer = new byte[size];

                using (MemoryStream ms = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        count = s.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            ms.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return System.Text.Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Tries an exact, case-sensitive name first, then a case-insensitive scan of the names, so
        /// "village_gray" gives VTileSet.Village_Gray. A numeric string matches no name and returns
        /// false with default(T).
        /// </summary>
        public static bool EnumTryParse<T>(string str, out T result)
        {
            if (Enum.IsDefined(typeof(T), str))
            {
                result = (T)Enum.Parse(typeof(T), str, true);
                return true;
            }
            foreach (string name in Enum.GetNames(typeof(T)))
            {
                if (name.Equals(str, StringComparison.OrdinalIgnoreCase))
                {
                    result = (T)Enum.Parse(typeof(T), name);
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        // Will be called from several places to create dirs that don't exist yet (such as Projects).
        public static void CreateFolderIfNecessary(string filename)
        {
            // Creates only the folder part of the path, together with any missing parents; any
            // error while checking or creating is swallowed.
            FileInfo fi = new FileInfo(filename);
            try
            {
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
            }
            catch (Exception)
            {
              
            }
        }
    }
}
