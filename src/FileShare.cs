using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;

/// <summary>
/// Publishes a local folder tree by plain file copy to a network path or local folder.
/// </summary>
class FileShare : ICommunications 
{
    #region ICommunications Members
            
    /// <summary>
    /// Copy each directory and file to the Target, following the Publish.xml rules of each directory.
    /// </summary>
    public void CopyDirectory(string Target, DirectoryInfo Source)
    {
        #region  Setup / Validate Directories

        // Target always ends with a separator, so later paths are built by simple concatenation.
        // An empty Target throws here.
        if (Target[Target.Length - 1] != Path.DirectorySeparatorChar)
            Target += Path.DirectorySeparatorChar;
        if (!Directory.Exists(Target))
        {
            Directory.CreateDirectory(Target);
        }

        #endregion

        // Get Sub Directories and files on Local Directory
        string[] Subs = Directory.GetFileSystemEntries(Source.FullName);

        #region Recurse Sub Directories and Files
                    
        // Create Overwrite Instructions 
        XmlDocument PublishDoc = new XmlDocument();

        // Publish.xml is itself a file in Source, so it gets copied along with the rest unless a
        // File rule overrides it.
        FileInfo PublishXMLDoc = new FileInfo(Source.FullName + "\\Publish.xml");

        if (PublishXMLDoc.Exists)
        {

            PublishDoc.Load(PublishXMLDoc.FullName);

            XmlElement PublishElement = (XmlElement)PublishDoc.SelectSingleNode("//Directory");

            switch (PublishElement.GetAttribute("PublishAction"))
            {
                case "DoNotPublish":
                    // Don't do anything;
                    return;

                // Clear deletes only the top-level files in Target; subfolders and their contents
                // stay.
                case "Clear":
                    string[] currFiles = Directory.GetFiles(Target);
                    
                    foreach (string file in currFiles)
                        File.Delete(file);

                    break;
            }
        }


        // Send the paths back down through the system.
        foreach (string subDir in Subs)
        {
            // Check if the sub directory is actually a directory and if so then recurse into it.
            if (Directory.Exists(subDir))
            {
                OnStatusChanged(this, "Creating Directory: " + Target + Path.GetFileName(subDir));
                this.CopyDirectory(Target + Path.GetFileName(subDir), new DirectoryInfo(subDir));
            }
            else
            {
                // Process apropriate files.

                // Override behaviors.
                string strOveride = string.Empty;

                if (PublishDoc != null)
                {
                    if (PublishDoc.SelectSingleNode("//Directory/File[@Name=\"" + Path.GetFileName(subDir) + "\"]") != null) 
                    {
                        strOveride = PublishDoc.SelectSingleNode("//Directory/File[@Name=\"" + Path.GetFileName(subDir) + "\"]").Attributes.GetNamedItem("PublishAction").Value;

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
                    OnStatusChanged(this, "Creating File:" + Target + Path.GetFileName(subDir));
                    // True lets the copy overwrite an existing target file. A read-only target
                    // file still throws and stops the publish.
                    File.Copy(subDir, Target + Path.GetFileName(subDir), true);
                }
            }
        }

        #endregion
    }

    public event ChangedEventHandler OnStatusChanged;


    #endregion
}
