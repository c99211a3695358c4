/*
 * Wraps the unrar class in two static helpers: GetFiles lists an archive's entry names, and
 * GetFile extracts one named entry to a fixed file in the temp directory and returns that path. A
 * single shared lock serializes every call across threads, including calls made from the page
 * preloader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ComicReader 
{
    public class ClsUnrarReader 
    {
        /// <summary>
        /// One lock for all archives, since every extraction writes the same temp file.
        /// </summary>
        private static object _readLock = new object();

        public static string GetFile(string rarPath, string filePath) 
        {
            lock(_readLock) {
                using (ClsUnrar writer = new ClsUnrar()) 
                {
                    // The name is fixed, so a path returned earlier now holds whatever entry was
                    // extracted last.
                    string file = Path.Combine(Settings.TempDirectory, "temprar.bmp");
                    writer.DestinationPath = Settings.TempDirectory;
                    int time = Environment.TickCount;
                    writer.Open(rarPath, ClsUnrar.OpenMode.Extract);
                    while (writer.ReadHeader()) 
                    {
                        // Names match exactly and case-sensitively; the loop skips other entries
                        // and stops at the first match.
                        if (writer.CurrentFile.FileName.Equals(filePath)) 
                        {
                            writer.Extract(file);
                            break;
                        }
                        writer.Skip();
                    }
                    writer.Close();
                    Console.WriteLine("File extracted in {0}ms", 
                        Environment.TickCount - time);
                    return file;
                }
            }
        }
        public static string[] GetFiles(string rarPath) 
        {
            lock(_readLock) {
                using (ClsUnrar reader = new ClsUnrar()) 
                {
                    reader.Open(rarPath, ClsUnrar.OpenMode.List);
                    return reader.ListFiles();
                }
            }
        }
    }
}
