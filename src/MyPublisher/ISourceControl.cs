/*
 * Declares the source-control operations the publisher uses: recursive check-in, listing and
 * applying labels, and fetching the latest or a labelled version.
 */
using System.Collections;

namespace MyPublisher
{
    public interface ISourceControl
    {

       
        void CheckinRecursive(string psLocalBinding);
        ArrayList GetLabels();
        void Label(string Label, string Comment);
        void getLatestVersion();
        void GetVerionsAsOfLabel(int piVersionID);

    }
}
