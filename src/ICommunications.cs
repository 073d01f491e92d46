/*
 * Defines the contract each publisher implements: copy a local folder tree to a target and report
 * status text.
 */
using System.IO;
using System.Windows.Forms;

public delegate void ChangedEventHandler(object sender, string psStatus);
interface ICommunications
{
    void CopyDirectory(string Target, DirectoryInfo Source);
    event ChangedEventHandler OnStatusChanged;
}
