// Stand-in for WebSupergoo ABCUpload6, which no registry serves. The files of the current request
// come from ASP.NET's own Request.Files; Detach saves one to a temporary file and hands over its
// path. Progress only hands out the IDs that the pages give the upload forms.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;

namespace WebSupergoo.ABCUpload6
{
    public class Progress
    {
        private static int _lastID;

        /// <summary>A new ID for an upload's progress, unique in this process.</summary>
        public static int UniqueID()
        {
            return Interlocked.Increment(ref _lastID);
        }
    }

    public class UploadedFile
    {
        private HttpPostedFile _file;

        internal UploadedFile(HttpPostedFile file)
        {
            _file = file;
        }

        public int ContentLength { get { return _file.ContentLength; } }

        /// <summary>The client's file name without its folder, with the characters Windows refuses in a name replaced by '_'.</summary>
        public string WinSafeFileName
        {
            get
            {
                string name = _file.FileName.Substring(_file.FileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                foreach (char c in "<>:\"/\\|?*")
                    name = name.Replace(c, '_');
                return name;
            }
        }

        /// <summary>Saves the upload to a temporary file and returns its path; the caller owns the file.</summary>
        public string Detach()
        {
            string path = Path.GetTempFileName();
            _file.SaveAs(path);
            return path;
        }
    }

    public class Upload
    {
        private List<UploadedFile> _files = new List<UploadedFile>();

        public Upload()
        {
            HttpFileCollection files = HttpContext.Current.Request.Files;
            for (int i = 0; i < files.Count; i++)
                _files.Add(new UploadedFile(files[i]));
        }

        public IList<UploadedFile> Files { get { return _files; } }
    }
}
