/*
 * Loads a web deployment project file into memory once and answers questions about it: the source
 * web project's local path and the output folder of a named build configuration.
 */
using System;
using System.Xml;
using System.IO;

namespace MyPublisher
{
    class WebDeploymentHelper
    {
        XmlDocument xmlWebDeploy;
        string msFileLocation;

        public WebDeploymentHelper(string psFileName)
        {
            this.xmlWebDeploy = new XmlDocument();
            this.msFileLocation = psFileName;
            this.xmlWebDeploy.Load(psFileName);
        }

        public string SourceWebProject
        {
            // The SourceWebProject text is split on "|" and the second part kept, e.g.
            // "name|C:\Web\Site" gives C:\Web\Site; text without "|" throws.
            get { return xmlWebDeploy.GetElementsByTagName("SourceWebProject")[0].InnerText.Split('|')[1]; }
        }

     
        public string WebProjectPath
        {
            get {
                Uri srcWeb = new Uri(this.SourceWebProject);
                return srcWeb.LocalPath; }
        }

        public DirectoryInfo OutputFolder(string lsBuildName)
        {
            
            XmlNodeList nodes = this.xmlWebDeploy.GetElementsByTagName("PropertyGroup");
            FileInfo xDeploymentFile = new FileInfo(msFileLocation);

            foreach (XmlElement element in nodes)
            {
                // The first PropertyGroup whose Condition merely contains the build name wins, so
                // "Release" also matches a condition naming "ReleaseX"; no match returns null.
                if (element.HasAttribute("Condition") && element.GetAttribute("Condition").IndexOf(lsBuildName) >= 0)
                {

                    // OutputPath is joined to the project file's folder, e.g. C:\Proj with
                    // .\Release\ gives C:\Proj\.\Release\.
                    return new DirectoryInfo(xDeploymentFile.DirectoryName + "\\" + element.GetElementsByTagName("OutputPath")[0].InnerText);
                }
            }

            return null;

        }

        public string WebDeploymentFileLocation
        {
            get 
            {
                return this.msFileLocation;
            }
        }
    }
}
