// Stand-in for the FTP client of Toocar.Toolkit (outside code): a small client over System.Net.FtpWebRequest
// with only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Toocar.Toolkit
{
    public class FTPClient
    {
        private readonly string host;
        private readonly string user;
        private readonly string pass;
        private readonly int port;
        private string path;

        public FTPClient(string remoteHost, string remotePath, string remoteUser, string remotePass, int remotePort)
        {
            host = remoteHost;
            path = remotePath;
            user = remoteUser;
            pass = remotePass;
            port = remotePort;
        }

        private FtpWebRequest Request(string file, string method)
        {
            string dir = file.StartsWith("/", StringComparison.Ordinal) ? "" : path.Trim('/');
            Uri uri = new Uri(string.Format("ftp://{0}:{1}/{2}{3}", host, port, dir.Length > 0 ? dir + "/" : "", file.TrimStart('/')));
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uri);
            req.Method = method;
            req.Credentials = new NetworkCredential(user, pass);
            return req;
        }

        private void Run(FtpWebRequest req)
        {
            using (req.GetResponse())
            {
            }
        }

        public void Connect()
        {
            Run(Request("", WebRequestMethods.Ftp.PrintWorkingDirectory));
        }

        public void ChDir(string dirName)
        {
            path = dirName.StartsWith("/", StringComparison.Ordinal) ? dirName : path.TrimEnd('/') + "/" + dirName;
        }

        /// <summary>
        /// Lines of the directory listing ("ls -l" form) of the files matching the mask.
        /// </summary>
        public string[] Dir(string mask)
        {
            List<string> lines = new List<string>();
            using (WebResponse res = Request(mask, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            using (StreamReader reader = new StreamReader(res.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lines.Add(line);
            }
            return lines.ToArray();
        }

        public void Delete(string fileName)
        {
            Run(Request(fileName, WebRequestMethods.Ftp.DeleteFile));
        }

        public void Put(string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            FtpWebRequest req = Request(Path.GetFileName(fileName), WebRequestMethods.Ftp.UploadFile);
            using (Stream s = req.GetRequestStream())
            using (FileStream f = File.OpenRead(fileName))
                f.CopyTo(s);
            Run(req);
        }

        public void Rename(string oldFileName, string newFileName)
        {
            FtpWebRequest req = Request(oldFileName, WebRequestMethods.Ftp.Rename);
            req.RenameTo = newFileName;
            Run(req);
        }

        public void DisConnect()
        {
        }
    }
}
