using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Web;

/// <summary>
/// Publishes through FrontPage Server Extensions RPC, authenticating as the current Windows user.
/// </summary>
class FrontPage : ICommunications 
{
    /***************************
            Publish FrontPage
             With Windows Authentication
    **************************/
    void ICommunications.CopyDirectory(string Target, DirectoryInfo Source)
    {
        // Start at the root of the publish directory (.).
        this.CopyDirectory(Target, Source, ".");
    }

    /// <summary>
    /// Asks the server which sub-web owns the path: webUrl is the web root, fileUrl is the path
    /// relative to it. Both are null when the response lacks the key; a failed request throws.
    /// </summary>
    public void UrlToWebUrl(string uri, out string webUrl, out string fileUrl)
    {
        // Parse the url
        Uri newUri = new Uri(uri);

        // Determine Web & File Url
        string postBody = string.Format("method=url+to+web+url&url={0}&flags=0", newUri.AbsolutePath);

        // Hit the server to get the WebURL
        string strRes = this.SendRequest(newUri.GetLeftPart(UriPartial.Authority) + "/_vti_bin/shtml.dll/_vti_rpc" , postBody);

        // Return the values
        webUrl = this.GetReturnValue(ref strRes, "webUrl");
        fileUrl = this.GetReturnValue(ref strRes, "fileUrl");
    }

    /// <summary>
    /// Logs any failure to the console and throws it on, so a failed RPC stops the publish.
    /// </summary>
    private string SendRequest(string uri, byte[] postBody, long postLength)
    {
        string responseBody = null;
        try
        {
            // Create the webrequest object.
            WebRequest req = WebRequest.Create(uri);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // FrontPage RPC reads the body type from this extra header as well as from
            // Content-Type.
            req.Headers.Add("X-Vermeer-Content-Type", "application/x-www-form-urlencoded");
            req.Credentials = CredentialCache.DefaultCredentials;

            // Use a Stream object to write the HTML request.
            Stream newStream = req.GetRequestStream();

            // Write to the request stream.
            int offset = 0;
            // Writes in 4096-byte blocks. For example, 10000 bytes go out as 4096, 4096, then
            // 1808.
            while (postLength > 0)
            {
                if (postLength > 4096)
                {
                    newStream.Write(postBody, offset, 4096);
                    postLength -= 4096;
                    offset += 4096;
                }
                else
                {
                    newStream.Write(postBody, offset, Convert.ToInt32(postLength));
                    break;
                }
            }
            newStream.Close();

            // Send the request and read the response.
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream strResponse = res.GetResponseStream();
            StreamReader responseReader = new StreamReader(strResponse, Encoding.UTF8);
            responseBody = responseReader.ReadToEnd();
            res.Close();
            responseReader.Close();
        }
        catch (Exception e)
        {
            Console.WriteLine("ERROR: {0}", e.Message);
            throw;
        }

        // return response
        return responseBody;
    }

    private string SendRequest(string uri, string postBody)
    {
        ASCIIEncoding encoder = new ASCIIEncoding();
        // Passes the string length as the byte count, which holds only because ASCII gives one
        // byte per character.
        return this.SendRequest(uri, encoder.GetBytes(postBody), postBody.Length);
    }

    private string GetReturnValue(ref string response, string key)
    {
        int loc = response.IndexOf(key + "=");
        if (-1 == loc) { return null; }
        loc += key.Length + 1;

        // A value is read up to the next newline; when the key is on the last line with none,
        // IndexOf gives -1 and Substring throws.
        int e = response.IndexOf("\n", loc);
        return response.Substring(loc, (e - loc));
    }

    public void CreateSite(string uri, string NewSite)
    {
        // The site name goes straight into the body without URL-encoding.
        string postBody = string.Format("method=create+service&service_name=/{0}", NewSite);

        Uri webUri = new Uri(uri);

        string Web, File;
        this.UrlToWebUrl(uri, out Web, out File);

        this.OnStatusChanged(this, "Creating Site");

        this.SendRequest(webUri.GetLeftPart(System.UriPartial.Authority) + Web + "/_vti_bin/_vti_aut/author.dll", postBody);
    }

    private void CopyDirectory(string Host, DirectoryInfo SourceRoot, string RelativePath)
    {
        DirectoryInfo[] Subs = SourceRoot.GetDirectories();
        
        // Create Overwrite Instructions 
        FileInfo PublishXMLDoc = new FileInfo(SourceRoot.FullName + "\\Publish.xml");

        XmlDocument PublishDoc = new XmlDocument();

        if (PublishXMLDoc.Exists)
        {

            PublishDoc.Load(PublishXMLDoc.FullName);

            XmlElement PublishElement = (XmlElement)PublishDoc.SelectSingleNode("//Directory");

            switch (PublishElement.GetAttribute("PublishAction"))
            {
                case "DoNotPublish":
                    // Don't do anything;
                    return;

                case "Clear":
                    // For Clear, the remote folder is deleted and recreated empty rather than
                    // emptied file by file.
                    this.DeleteDirectory(Host + "/" + RelativePath, "/" + RelativePath );

                    // Simulate Create Directory
                    this.CreateDirectory(Host + "/" + RelativePath, "/" + RelativePath );
                    break;
            }
        }


        foreach (DirectoryInfo subDir in Subs)
        {
             this.OnStatusChanged(this, "Creating Directory: " + Host + "/" + RelativePath + "/" + subDir.Name);

            // Create Directory On Target Server
            this.CreateDirectory(Host + "/" + RelativePath + "/" + subDir.Name, subDir.FullName);
            
            // Copy Directory Files
            this.CopyDirectory(Host, subDir, RelativePath + "/" + subDir.Name);

        }



        #region Process applicable Files

        FileInfo[] Files = SourceRoot.GetFiles();

        foreach (FileInfo subFile in Files)
        {
            // Override behaviors.
            string strOveride = string.Empty;

            // PublishDoc is never null, so a missing Publish.xml falls through to Overwrite for
            // every file.
            if (PublishDoc != null)
            {
                if (PublishDoc.SelectSingleNode("//Directory/File[@Name=\"" + subFile.Name + "\"]") != null)
                {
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

            if (strOveride == "Overwrite")
            {
                // Vanila upload (overwrite)
                this.OnStatusChanged(this, "Creating File: " + Host + "/" + RelativePath + "/" + subFile.Name);
                this.PutDocument(Host + "/" + RelativePath, subFile, String.Empty);
            }
        }

        #endregion

    }

    public void CreateDirectory(string uri, string psDirectory)
    {
        Uri newUri = new Uri(uri);


        string Web, File;

        this.UrlToWebUrl(uri, out Web, out File);

        // The path within the web is sent unencoded; put+document is the only request here whose
        // path is URL-encoded.
        string postBody = string.Format("method=create+url-directory:6.0.n.nnnn&service_name=/&url={0}&executable=false", File);

        this.SendRequest(newUri.GetLeftPart(System.UriPartial.Authority) + Web + "/_vti_bin/_vti_aut/author.dll", postBody);


    }

    /// <summary>
    /// psDirectory is not used; the uri names the folder to delete.
    /// </summary>
    public void DeleteDirectory(string uri, string psDirectory)
    {
        Uri newUri = new Uri(uri);

        string Web;
        string File;

        this.UrlToWebUrl(uri, out Web, out File);

        string postBody = string.Format("method=delete+url-directory:6.0.n.nnnn&service_name=/&url={0}&executable=false", File);

        this.SendRequest(newUri.GetLeftPart(System.UriPartial.Authority) + Web + "/_vti_bin/_vti_aut/author.dll", postBody);

    }


    public void PutDocument(string uri, FileInfo fileName, string metaInfo)
    {
        Uri newUri = new Uri(uri); 
        // The web lookup uses the full file URL so the server returns this file's path within its
        // web.
        string turi = uri + "/" + fileName.Name ; 

        string Web;
        string File;

        this.UrlToWebUrl(turi , out Web, out File);

        if (metaInfo == null)
            metaInfo = "";

        if (!fileName.Exists)
        {
            // Thrown before any bytes are read, so no partial body is ever posted for a missing
            // file.
            throw new Exception("Could not find file" + fileName);
        }

        string postBody = string.Format("method=put+document&service_name=&document=[document_name={0};meta_info=[{1}]]&put_option=overwrite&comment=&keep_checked_out=false\n", HttpUtility.UrlEncode(File), metaInfo);

        byte[] postBytes = System.IO.File.ReadAllBytes(fileName.FullName);

        ASCIIEncoding encoder = new ASCIIEncoding();

        MemoryStream stream = new MemoryStream();

        byte[] bPostBody = encoder.GetBytes(postBody);

        // Writes the string length as the byte count, which is correct only while the header is
        // pure ASCII. The header's trailing newline separates it from the raw file bytes.
        stream.Write(bPostBody, 0, postBody.Length);
        stream.Write(postBytes, 0, postBytes.Length);

        // GetBuffer may be longer than the content, so stream.Length bounds what is sent.
        this.SendRequest(newUri.GetLeftPart(System.UriPartial.Authority) + Web + "/_vti_bin/_vti_aut/author.dll", stream.GetBuffer(), stream.Length);
        stream.Close();
        
    }

    public event ChangedEventHandler OnStatusChanged;
}
