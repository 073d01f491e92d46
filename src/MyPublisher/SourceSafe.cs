/*
 * Implements the source-control contract on a SourceSafe database opened once in the constructor,
 * under the current Windows user name with an empty password. Every operation looks up the same
 * project item, whose path is cut from the binding string, and applies a recursive get or
 * check-in, or a label, to it. GetLabels turns labelled history entries into Version values whose
 * IDs GetVerionsAsOfLabel accepts.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.SourceSafe.Interop;
using EnvDTE80;
using System.Collections;
using System.IO;

namespace MyPublisher
{
    class SourceSafe : ISourceControl 
    {
        private IVSSDatabase vssDB = new VSSDatabaseClass();
        
        private string msFileName = string.Empty;

        public SourceSafe(SourceControlBindings Bindings)
        {
            DirectoryInfo inf = new DirectoryInfo(Bindings.ServerName);
            // The item path is the first comma-separated part, from its first "$" up to the next
            // double quote, e.g. "\"$/Web/Site\",x" gives $/Web/Site; a part with no "$" makes
            // Substring throw.
            msFileName = Bindings.ServerBinding.Split(',')[0];
            msFileName = msFileName.Substring(msFileName.IndexOf("$"));
            msFileName = msFileName.Split('\"')[0];

        
            // ServerName is treated as the folder that holds srcsafe.ini.
            vssDB.Open(inf.FullName + "\\srcsafe.ini", System.Environment.UserName, string.Empty);
        }

        public void getLatestVersion()
        {
            VSSItem parent = this.vssDB.get_VSSItem(this.FileName, false);
            string localPath = string.Empty;
            parent.Get(ref localPath, (int)VSSFlags.VSSFLAG_RECURSYES);
        }

        

        private string FileName
        {
            get
            {
                return msFileName;

            }
        }

        public void CheckinRecursive(string psLocalBinding)
        {
            VSSItem parent = vssDB.get_VSSItem(FileName, false);
            parent.Checkin(string.Empty, psLocalBinding, (int)VSSFlags.VSSFLAG_RECURSYES);
        }

        public void Label(string psLabel, string Comment)
        {
            VSSItem parent = vssDB.get_VSSItem(FileName, false);
            parent.Label(psLabel, Comment);

        }

        public ArrayList GetLabels()
        {
            ArrayList List = new ArrayList();

            VSSItem parent = vssDB.get_VSSItem(this.FileName, false);

            foreach (IVSSVersion version in parent.get_Versions(0))
            {

                // Only history entries whose Action text contains "Labeled" are kept, each as its
                // label and version number.
                if (version.Action.IndexOf("Labeled") > -1)
                {
                    List.Add(new Version(version.Label, version.VersionNumber));
                }
            }

            return List;
        }

        public void GetVerionsAsOfLabel(int piVersionID)
        {
            VSSItem parent = vssDB.get_VSSItem(this.FileName, false);


            string localPath = string.Empty;
            // The number is a version number as GetLabels puts in Version.ID; the get is recursive
            // from that version.
            IVSSItem Item = parent.get_Version(piVersionID);

            Item.Get(ref localPath, (int)VSSFlags.VSSFLAG_RECURSYES);
            
        }
    }
}
