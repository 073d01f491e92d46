// Stand-in for Microsoft.VisualStudio.SourceSafe.Interop, which no registry serves: a small working
// file-based replacement holding only the members MyPublisher calls. A database is a folder with
// srcsafe.ini; project $/Name keeps each version's whole content in Name/<version>/, its history in
// Name/history (one "Action|Label" line a version) and its working folder in Name/workfolder.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.VisualStudio.SourceSafe.Interop
{
    public enum VSSFlags { VSSFLAG_RECURSYES = 8192 }

    public interface IVSSDatabase
    {
        void Open(string SrcSafeIni, string Username, string Password);
        VSSItem get_VSSItem(string Spec, bool Deleted);
    }

    public interface IVSSItem
    {
        void Get(ref string Local, int iFlags);
    }

    public interface IVSSVersion
    {
        string Action { get; }
        string Label { get; }
        int VersionNumber { get; }
    }

    public class VSSDatabaseClass : IVSSDatabase
    {
        private string msFolder;

        /// <summary>
        /// Username and Password are ignored here, so any credentials open the database; SourceSafe
        /// itself rejects an unknown user or wrong password.
        /// </summary>
        public void Open(string SrcSafeIni, string Username, string Password)
        {
            if (!File.Exists(SrcSafeIni))
                throw new FileNotFoundException("SourceSafe database not found", SrcSafeIni);
            msFolder = Path.GetDirectoryName(Path.GetFullPath(SrcSafeIni));
        }

        /// <summary>
        /// A path with no such project still gives an item in this stub, unlike SourceSafe, which
        /// throws for an item it cannot find.
        /// </summary>
        public VSSItem get_VSSItem(string Spec, bool Deleted)
        {
            return new VSSItem(Path.Combine(msFolder, Spec.TrimStart('$', '/')), 0);
        }
    }

    public class VSSItem : IVSSItem
    {
        private string msFolder;
        private int miVersion;

        public VSSItem(string Folder, int Version)
        {
            msFolder = Folder;
            miVersion = Version;
        }

        private string[] History
        {
            get { return File.Exists(Path.Combine(msFolder, "history")) ? File.ReadAllLines(Path.Combine(msFolder, "history")) : new string[0]; }
        }

        private void AddVersion(string Action, string Label, string Content)
        {
            string version = Path.Combine(msFolder, (History.Length + 1).ToString());
            Copy(Content, version);
            File.AppendAllText(Path.Combine(msFolder, "history"), Action + "|" + Label + "\n");
        }

        /// <summary>
        /// The Comment is not stored in this stub, unlike SourceSafe, which keeps check-in comments
        /// in the item's history.
        /// </summary>
        public void Checkin(string Comment, string Local, int iFlags)
        {
            AddVersion("Checked in", "", Local);
            File.WriteAllText(Path.Combine(msFolder, "workfolder"), Path.GetFullPath(Local));
        }

        public void Label(string Label, string Comment)
        {
            AddVersion("Labeled", Label, Path.Combine(msFolder, History.Length.ToString()));
        }

        public IEnumerable get_Versions(int iFlags)
        {
            ArrayList versions = new ArrayList();
            string[] history = History;
            for (int i = history.Length; i > 0; i--)
                versions.Add(new Version(i, history[i - 1].Split('|')));
            return versions;
        }

        public VSSItem get_Version(int Version)
        {
            return new VSSItem(msFolder, Version);
        }

        public void Get(ref string Local, int iFlags)
        {
            if (Local == string.Empty)
                Local = File.ReadAllText(Path.Combine(msFolder, "workfolder"));
            Copy(Path.Combine(msFolder, (miVersion == 0 ? History.Length : miVersion).ToString()), Local);
        }

        private static void Copy(string From, string To)
        {
            Directory.CreateDirectory(To);
            foreach (string file in Directory.GetFiles(From))
                File.Copy(file, Path.Combine(To, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(From))
                Copy(dir, Path.Combine(To, Path.GetFileName(dir)));
        }

        private class Version : IVSSVersion
        {
            private int miNumber;
            private string[] mFields;

            public Version(int Number, string[] Fields)
            {
                miNumber = Number;
                mFields = Fields;
            }

            public string Action { get { return mFields[0]; } }
            public string Label { get { return mFields[1]; } }
            public int VersionNumber { get { return miNumber; } }
        }
    }
}
