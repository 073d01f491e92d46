/*
 * Satisfies the source-control contract with nothing behind it: the constructor ignores its
 * bindings, recursive check-in returns without doing anything, and the other four operations each
 * throw an Exception.
 */
using System;
using EnvDTE80;
using System.Collections;

namespace MyPublisher
{
    class VSTS : ISourceControl 
    {
        public VSTS(SourceControlBindings Bindings)
        {
        }

        #region ISourceControl Members

        void ISourceControl.CheckinRecursive(string psLocalBinding)
        {
        }

        ArrayList ISourceControl.GetLabels()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ISourceControl.Label(string Label, string Comment)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ISourceControl.getLatestVersion()
        {
            throw new Exception("The method or operation is not implemented.");
        }




        /// <summary>
        /// Unlike the other members this one is public, so it can also be called on a VSTS
        /// reference, not only through the interface.
        /// </summary>
        public void GetVerionsAsOfLabel(int piVersionID)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
