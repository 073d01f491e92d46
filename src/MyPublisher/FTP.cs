/*
 * Publishes a local folder tree to an FTP server, applying any Publish.xml rules found in each
 * source folder. The public CopyDirectory starts at relative path "." and the private overload
 * recurses, creating each remote subfolder before descending into it and uploading a folder's
 * files only after its subfolders. Every request uses the user name and password from the
 * application settings. Each successful create, delete, clear or upload raises OnStatusChanged;
 * directory creation, file deletion and clearing swallow their errors, while upload failures
 * propagate to the caller.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace MyPublisher
{
    class FTP : ICommunications 
    {
        /// <summary>
        /// Returns true on success and never returns false: any failure is thrown on.
        /// </summary>
        private bool UploadFile(string psTargetURL, string UID, string PWD, string psFilePath)                
        {
            FtpWebRequest request = null;
            FtpWebResponse response = null;

            try
            {
                request = (FtpWebRequest)WebRequest.Create(psTargetURL);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(UID, PWD);
                

                // The file's bytes are sent as they are, so binary files arrive unchanged.
                byte[] fileContents = File.ReadAllBytes(psFilePath);
                // ContentLength has to match the bytes written, e.g. a 2048-byte file sets 2048.
                request.ContentLength = fileContents.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(fileContents, 0, fileContents.Length);

                // The upload only completes when the response is fetched; any failure up to here
                // is thrown on to the caller and raises no status event.
                response = (FtpWebResponse)request.GetResponse();
                this.OnStatusChanged(this, psTargetURL + " Uploaded");
                return true;
            }
            finally
            {
                // Closing the response releases the connection even when the status handler
                // throws.
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Any failure is swallowed and raises no status event, so ClearDirectory simply moves on
        /// to the next listed name.
        /// </summary>
        private void DeleteFile(string URL, string UID, string PWD)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(URL);
                request.Credentials = new NetworkCredential(UID, PWD);
                // KeepAlive lets the many small requests of a clear reuse one control connection.
                request.KeepAlive = true;
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                response = (FtpWebResponse)request.GetResponse();

                this.OnStatusChanged(this, URL + " Deleted");
            }
            catch (Exception e)
            {
                //FTP file delete failed.
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
         }

        /// <summary>
        /// Lists the folder's names and deletes each one as a file; the folder itself stays. If the
        /// listing fails, nothing is deleted and no status is raised.
        /// </summary>
        private void ClearDirectory(string URL, string UID, string PWD)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(URL);
                request.Credentials = new NetworkCredential(UID, PWD);
                request.KeepAlive = true;
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                response = (FtpWebResponse)request.GetResponse();

                using (StreamReader destinationStream = new StreamReader(response.GetResponseStream()))
                {
                    // The listing gives one name per line; ReadLine returns null at the end, which
                    // ends the loop.
                    string filename = destinationStream.ReadLine();

                    while (filename != null)
                    {
                        // Delete the file if found in the directory
                        DeleteFile(URL + '/' + filename, UID, PWD);
                        filename = destinationStream.ReadLine();
                    }
                }

                // Reported only after every listed name has been tried, whether or not its delete
                // worked.
                this.OnStatusChanged(this, URL + " Directory Cleared");
            }
            catch (Exception e)
            {
                //FTP clear failed Host may not exist.
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Returns false instead of throwing on any failure; the caller ignores the result and
        /// still recurses into the folder.
        /// </summary>
        private bool CreateDirectory(string URL, string UID, string PWD)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(URL);
                request.Credentials = new NetworkCredential(UID, PWD);
                request.KeepAlive = true;
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();

                this.OnStatusChanged(this, URL + " Directory Created");
                return true;
            }
            catch (Exception e)
            {
                // Remote Directory creation failed likely does not exist.
                return false;
            }
        }

        /// <summary>
        /// Host plus RelativePath names the remote folder, e.g. a Host ending in /site with
        /// RelativePath "./img" gives ".../site/./img". DoNotPublish in this folder's Publish.xml
        /// skips the folder and all its subfolders; Clear empties the remote folder before anything
        /// is uploaded into it.
        /// </summary>
        private void CopyDirectory(string Host, DirectoryInfo SourceRoot, string RelativePath)
        {
                                    
            DirectoryInfo[] Subs = SourceRoot.GetDirectories();

            XmlDocument PublishDoc = new XmlDocument();

            FileInfo PublishXMLDoc = new FileInfo(SourceRoot.FullName + "\\Publish.xml");

            if (PublishXMLDoc.Exists)
            {

                PublishDoc.Load(PublishXMLDoc.FullName);

                // Only the first Directory element counts, so an existing Publish.xml must contain
                // one.
                XmlElement PublishElement = (XmlElement)PublishDoc.GetElementsByTagName("Directory")[0];

                // Any other PublishAction value, or none at all, publishes the folder normally.
                switch (PublishElement.GetAttribute("PublishAction"))
                {
                    case "DoNotPublish":
                        // Don't do anything;
                        return;

                    case "Clear":
                        this.ClearDirectory(Host + "/" + RelativePath, Properties.Settings.Default.FTPUserName, Properties.Settings.Default.FTPPassword);
                        break;
                }
            }
            
            // Each subfolder is created remotely before its contents are copied, so its uploads
            // land in a folder that exists.
            foreach (DirectoryInfo subDir in Subs)
            {
                // Create Directory On Target Server
                this.CreateDirectory(Host + "/" + RelativePath + "/" + subDir.Name , Properties.Settings.Default.FTPUserName, Properties.Settings.Default.FTPPassword);

                // Copy All Files and all Directories From SourceRoot to Target.
                this.CopyDirectory(Host, SourceRoot.GetDirectories(subDir.Name)[0], RelativePath + "/" + subDir.Name);
            }


            #region Process applicable Files

            // Publish.xml itself is among these files and is uploaded too unless a File rule of
            // its own says otherwise.
            FileInfo[] Files = SourceRoot.GetFiles();

            foreach (FileInfo subFile in Files)
            {
                // Override behaviors.
                string strOveride = string.Empty;

                // PublishDoc is never null here: with no Publish.xml it is an empty document, the
                // lookup finds nothing and the file defaults to Overwrite.
                if (PublishDoc != null)
                {
                    // The file name is put in double quotes, which a Windows file name can't hold.
                    if (PublishDoc.SelectSingleNode("//Directory/File[@Name=\"" + subFile.Name + "\"]") != null)
                    {
                        // A matching File element must carry a PublishAction attribute, or reading
                        // its value throws.
                        strOveride = PublishDoc.SelectSingleNode("//Directory/File[@Name=\"" + subFile.Name + "\"]").Attributes.GetNamedItem("PublishAction").Value;

                    }
                    else
                    {
                        strOveride = "Overwrite";

                    }
                }
                else
                {
                    strOveride = "Overwrite";
                }

                // Only the exact value Overwrite uploads; any other per-file value leaves the file
                // out.
                if (strOveride == "Overwrite")
                {
                    // Vanila upload (overwrite)
                    this.UploadFile(Host + "/" + RelativePath + "/" + subFile.Name, Properties.Settings.Default.FTPUserName, Properties.Settings.Default.FTPPassword, subFile.FullName);
                }
            }

            #endregion
        }

        /// <summary>
        /// Starts the recursion at ".", so top-level remote paths read Target/./name.
        /// </summary>
        public void CopyDirectory(string Target, DirectoryInfo Source)
        {
            this.CopyDirectory(Target, Source, ".");
        }

        /// <summary>
        /// Needs a subscriber before copying starts, since it is raised directly.
        /// </summary>
        public event ChangedEventHandler OnStatusChanged;
    }
}
