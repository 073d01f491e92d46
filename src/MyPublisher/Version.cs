/*
 * Holds an unchangeable pair of a label name and its version number, as GetLabels returns and
 * GetVerionsAsOfLabel takes.
 */
using System;

namespace MyPublisher
{
    public struct Version
    {
        private string msName;
        private int miID;

        public Version(string Name, int ID)
        {
            msName = Name;
            miID = ID;
        }

        public string Name
        {
            get
            {
                return msName;

            }
        }

        public int ID
        {
            get { return miID; }
        }
    }
}
