// Stand-in for Dropthings.Web.Util.StaticContentFilter (Dropthings), which no registry serves. A
// response filter: in an HTML response it gives each link to a local script, style sheet or image
// the prefix of its kind and the version string that the callback returns for the file
// (its app-relative path, "~/..."). Other responses pass through unchanged.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Dropthings.Web.Util
{
    public class StaticContentFilter : Stream
    {
        private static readonly Regex _links = new Regex(@"(<(?:script|link|img)\b[^>]*?\b(?:src|href)\s*=\s*[""'])([^""'?#]+?\.(js|css|png|gif|jpg|jpeg|ico))([""'])", RegexOptions.IgnoreCase);

        private HttpResponse _response;
        private Stream _responseStream;
        private Func<string, string> _getVersionOfFile;
        private string _imagePrefix;
        private string _javascriptPrefix;
        private string _cssPrefix;
        private string _baseUrl;
        private string _applicationPath;
        private string _currentRelativePath;
        private MemoryStream _buffer = new MemoryStream();

        public StaticContentFilter(HttpResponse response, Func<string, string> getVersionOfFile, string imagePrefix, string javascriptPrefix, string cssPrefix, string baseUrl, string applicationPath, string currentRelativePath)
        {
            _response = response;
            _responseStream = response.Filter;
            _getVersionOfFile = getVersionOfFile;
            _imagePrefix = imagePrefix;
            _javascriptPrefix = javascriptPrefix;
            _cssPrefix = cssPrefix;
            _baseUrl = baseUrl;
            _applicationPath = applicationPath.TrimEnd('/') + "/";
            _currentRelativePath = currentRelativePath;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _buffer.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            if (_buffer.Length > 0)
            {
                byte[] output = _buffer.ToArray();
                _buffer.SetLength(0);
                if (_response.ContentType != null && _response.ContentType.StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
                {
                    Encoding encoding = _response.ContentEncoding ?? Encoding.UTF8;
                    output = encoding.GetBytes(_links.Replace(encoding.GetString(output), Rewrite));
                }
                _responseStream.Write(output, 0, output.Length);
            }
            _responseStream.Flush();
        }

        public override void Close()
        {
            Flush();
            _responseStream.Close();
            base.Close();
        }

        private string Rewrite(Match link)
        {
            string url = link.Groups[2].Value;
            string relativePath;
            if (url.StartsWith(_baseUrl, StringComparison.OrdinalIgnoreCase))
                relativePath = "~/" + url.Substring(_baseUrl.Length);
            else if (url.StartsWith(_applicationPath, StringComparison.OrdinalIgnoreCase))
                relativePath = "~/" + url.Substring(_applicationPath.Length);
            else if (url.StartsWith("/") || url.Contains("://"))
                return link.Value;
            else
                relativePath = "~/" + _currentRelativePath + url;
            string extension = link.Groups[3].Value.ToLowerInvariant();
            string prefix = extension == "js" ? _javascriptPrefix : extension == "css" ? _cssPrefix : _imagePrefix;
            return link.Groups[1].Value + prefix + url + _getVersionOfFile(relativePath) + link.Groups[4].Value;
        }
    }
}
