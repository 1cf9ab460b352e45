/*
 * Resolves a URL to a site-relative file path and its disk path through Page.MapPath, then changes
 * that file's timestamps, creates its folder or deletes files. The constructor tries the URL as
 * given, filling in a default folder and file name, and if MapPath throws it retries with the path
 * part parsed by UriBuilder. Deletion depends on timestamps: DeleteFile only removes a file whose
 * creation time is after its last write time and before now. ModifyDateTime or AddCreationTime can
 * therefore push the creation time ahead, so the file becomes deletable once that span has passed.
 */
namespace Spire.Web
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.UI;

    internal class FlashDirectory
    {
        /// <summary>
        /// Site-relative path that was mapped, assigned only after MapPath returns, so it stays
        /// null along with m_MapPath when both attempts throw.
        /// </summary>
        private string m_FlashFileName = null;
        private string m_MapPath = null;

        public FlashDirectory(System.Web.UI.Page page, string url, string defDir, string defFile)
        {
            // Example: url "movie.swf" with defDir "swf" gives "swf/" + "movie.swf" =
            // "swf/movie.swf"; url "/a/" with defFile "m.swf" gives "/a/m.swf".
            string absolutePath = GetAbsolutePath(url, defDir) + GetFileName(url, defFile);
            try
            {
                this.m_MapPath = page.MapPath(absolutePath);
                this.m_FlashFileName = absolutePath;
            }
            catch
            {
            }
            if (this.m_MapPath == null)
            {
                try
                {
                    UriBuilder builder = new UriBuilder(url);
                    absolutePath = builder.Path;
                    absolutePath = GetAbsolutePath(absolutePath, defDir) + GetFileName(absolutePath, defFile);
                    this.m_MapPath = page.MapPath(absolutePath);
                    this.m_FlashFileName = absolutePath;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the creation time to last write plus timeSpan; with a 30 minute span, DeleteFile
        /// removes the file once 30 minutes have passed since its last write.
        /// </summary>
        public bool AddCreationTime(TimeSpan timeSpan)
        {
            bool flag = false;
            try
            {
                FileInfo info = new FileInfo(this.m_MapPath);
                info.CreationTime = info.LastWriteTime.Add(timeSpan);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        public bool CreateFlashDirectory()
        {
            string oSPath = this.OSPath;
            // An empty OSPath means the mapped path has no directory separator, so no folder is created and
            // true is returned.
            if ((oSPath.Length > 0) && !Directory.Exists(oSPath))
            {
                try
                {
                    Directory.CreateDirectory(oSPath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// searchPattern is a file-name pattern inside OSPath; the result is true if any
        /// matching file was deleted.
        /// </summary>
        public bool DeleteAllFiles(string searchPattern)
        {
            bool flag = false;
            DirectoryInfo info = new DirectoryInfo(this.OSPath);
            foreach (FileInfo file in info.GetFiles(searchPattern))
            {
                // The flag turns true on the first successful deletion and stays true; later files
                // are still processed.
                if (DeleteFile(file) && !flag)
                {
                    flag = true;
                }
            }
            return flag;
        }

        public bool DeleteFile()
        {
            return DeleteFile(new FileInfo(this.m_MapPath));
        }

        /// <summary>
        /// Example: last write 10:00 and creation 10:05 are deleted at 10:10 but kept at 10:03; a
        /// creation time not after the last write always keeps the file.
        /// </summary>
        internal static bool DeleteFile(FileInfo fileInfo)
        {
            bool flag = false;
            try
            {
                DateTime lastWriteTime = fileInfo.LastWriteTime;
                DateTime creationTime = fileInfo.CreationTime;
                if ((creationTime.CompareTo(lastWriteTime) > 0) && (creationTime.CompareTo(DateTime.Now) < 0))
                {
                    fileInfo.Delete();
                    flag = true;
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Gives other classes the file-name part of a '/' path, or defFile when there is none.
        /// </summary>
        internal static string GetWebFileName(string url, string defFile)
        {
            return GetFileName(url, defFile);
        }

        private static string GetAbsolutePath(string url, string defDir)
        {
            return GetDirectorySeparatorName(url, defDir, '/');
        }

        private static string GetDirectorySeparatorName(string str, string defDir, char SeparatorChar)
        {
            // Example: "/a/b.swf" gives "/a/"; "b.swf" with defDir "flash" gives "flash/"; "a/" is
            // returned unchanged.
            int index = str.LastIndexOf(SeparatorChar);
            if (index < 0)
            {
                if ((defDir != null) && defDir.EndsWith(SeparatorChar.ToString()))
                {
                    return defDir;
                }
                if ((defDir != null) && (defDir.Length > 0))
                {
                    return (defDir + SeparatorChar.ToString());
                }
            }
            // With no separator and a null or empty defDir, index stays -1, so Substring(0, 0) returns an
            // empty string.
            if (index == (str.Length - 1))
            {
                return str;
            }
            return str.Substring(0, index + 1);
        }

        private static string GetDirectorySeparatorFileName(string str, string defFile, char SeparatorChar)
        {
            // Example: "/a/b.swf" gives "b.swf", "b.swf" is returned whole, and "/a/" or an empty
            // or null string gives defFile.
            if ((str != null) && (str.Length != 0))
            {
                int index = str.LastIndexOf(SeparatorChar);
                if (index < 0)
                {
                    return str;
                }
                if (index == (str.Length - 1))
                {
                    return defFile;
                }
                return str.Substring(index + 1);
            }
            return defFile;
        }

        private static string GetFileName(string url, string defFile)
        {
            return GetDirectorySeparatorFileName(url, defFile, '/');
        }

        /// <summary>
        /// DeleteFile only acts later if this time is after the file's last write time.
        /// </summary>
        public bool ModifyCreationTime(DateTime dateTime)
        {
            bool flag = false;
            try
            {
                FileInfo info = new FileInfo(this.m_MapPath);
                info.CreationTime = dateTime;
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Last write becomes now and creation becomes now plus timeSpan; a zero or negative span
        /// leaves the file undeletable by DeleteFile.
        /// </summary>
        public bool ModifyDateTime(TimeSpan timeSpan)
        {
            bool flag = false;
            try
            {
                FileInfo info = new FileInfo(this.m_MapPath);
                DateTime now = DateTime.Now;
                info.LastWriteTime = now;
                info.CreationTime = now.Add(timeSpan);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// A creation time already in the past is now earlier than the last write, so DeleteFile
        /// keeps the file until the creation time is moved again.
        /// </summary>
        public bool ModifyLastWriteTime()
        {
            bool flag = false;
            try
            {
                FileInfo info = new FileInfo(this.m_MapPath);
                info.LastWriteTime = DateTime.Now;
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        private static string GetOSPath(string str)
        {
            return GetDirectorySeparatorName(str, "", Path.DirectorySeparatorChar);
        }

        private static string OSPathFileName(string str)
        {
            return GetDirectorySeparatorFileName(str, "", Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns the '/'-separated folder of FlashFileName, ending in '/'.
        /// </summary>
        public string FileOSPath
        {
            get
            {
                return GetAbsolutePath(this.m_FlashFileName, "");
            }
        }

        public string FileWebPath
        {
            get
            {
                // Returns the file-name part of FlashFileName, or "" when it ends in '/'.
                return GetFileName(this.m_FlashFileName, "");
            }
        }

        public string FlashFileName
        {
            get
            {
                return this.m_FlashFileName;
            }
        }

        public bool HasDir
        {
            get
            {
                // True when either MapPath attempt succeeded, whether or not the file or its
                // folder exists.
                return (this.m_MapPath != null);
            }
        }

        public bool FileExists
        {
            get
            {
                return (this.HasDir && File.Exists(this.m_MapPath));
            }
        }

        public string MapPath
        {
            get
            {
                return this.m_MapPath;
            }
        }

        /// <summary>
        /// Returns the disk folder of MapPath, ending in the directory separator.
        /// </summary>
        public string OSPath
        {
            get
            {
                return GetOSPath(this.m_MapPath);
            }
        }

        public string WebPath
        {
            get
            {
                // Returns the file-name part of the disk path, split on the OS directory
                // separator.
                return OSPathFileName(this.m_MapPath);
            }
        }
    }
}
