using System;
using System.Collections.Generic;
using System.IO;
using SharpCompress.Archives.Rar;

namespace ComicReader
{
    /// <summary>
    /// Lists and extracts the entries of a RAR archive, one header at a time: ReadHeader makes the
    /// next entry CurrentFile, and Extract or Skip moves past it.
    /// </summary>
    public class ClsUnrar : IDisposable
    {
        public enum OpenMode
        {
            List,
            Extract
        }

        private RarArchive _archive;
        private List<RarArchiveEntry> _entries;
        private int _index;

        public RARFileInfo CurrentFile { get; private set; }

        /// <summary>
        /// The folder that Extract puts a relative file name in.
        /// </summary>
        public string DestinationPath { get; set; }

        /// <summary>
        /// Throws IOException when the file is not a RAR archive.
        /// </summary>
        public void Open(string path, OpenMode mode)
        {
            if (!RarArchive.IsRarFile(path))
            {
                throw new IOException("Not a RAR archive: " + path);
            }
            _archive = RarArchive.Open(path);
            _entries = new List<RarArchiveEntry>(_archive.Entries);
            _index = 0;
        }

        public string[] ListFiles()
        {
            List<string> files = new List<string>();
            while (ReadHeader())
            {
                if (!CurrentFile.IsDirectory)
                {
                    files.Add(CurrentFile.FileName);
                }
                Skip();
            }
            return files.ToArray();
        }

        public bool ReadHeader()
        {
            if (_index >= _entries.Count)
            {
                return false;
            }
            RarArchiveEntry entry = _entries[_index];
            CurrentFile = new RARFileInfo();
            CurrentFile.FileName = entry.Key;
            CurrentFile.IsDirectory = entry.IsDirectory;
            return true;
        }

        public void Skip()
        {
            _index++;
        }

        public void Extract(string destinationFile)
        {
            string file = Path.Combine(DestinationPath ?? "", destinationFile);
            using (Stream source = _entries[_index].OpenEntryStream())
            using (Stream dest = File.Create(file))
            {
                source.CopyTo(dest);
            }
            Skip();
        }

        public void Close()
        {
            if (_archive != null)
            {
                _archive.Dispose();
                _archive = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
