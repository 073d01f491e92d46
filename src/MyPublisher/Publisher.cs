/*
 * Builds the publishing dialog around a Visual Studio automation object. The constructor finds the
 * first .wdproj under the solution folder and shows its location. When the web project has
 * source-control bindings, it also picks a SourceSafe or VSTS wrapper and enables the
 * source-control group. Every button handler wraps its work in Run, which turns any exception into
 * a line in the status list instead of letting it escape the event. Publishing picks a transport
 * by the target's scheme, hooks its status event to the same list and copies the chosen build's
 * output folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EnvDTE80;

namespace MyPublisher
{
    /// <summary>
    /// Publishes the output of the solution's web deployment project to a target and works the web
    /// project's source control; every status message and error goes to the status list.
    /// </summary>
    public partial class Publisher : Form
    {
        private DTE2 _applicationObject;
        /// <summary>
        /// Set in the constructor from the first .wdproj found; publishing reads the build's output
        /// folder from it.
        /// </summary>
        private WebDeploymentHelper moDeployment;
        private SourceControlBindings moBindings;
        /// <summary>
        /// Stays null unless bindings were found; every button that uses it sits in
        /// grpSourceControl, which starts disabled and is enabled only after this is set.
        /// </summary>
        private ISourceControl moSourceControl;

        public Publisher(DTE2 applicationObject)
        {
            InitializeComponent();
            _applicationObject = applicationObject;

            foreach (string target in Properties.Settings.Default.Targets)
                cboTarget.Items.Add(target);
            // Selects "Debug", the first item the designer adds, so OutputFolder is given a build
            // name from the start.
            cboBuild.SelectedIndex = 0;
            txtUserName.Text = Properties.Settings.Default.FTPUserName;
            txtPassword.Text = Properties.Settings.Default.FTPPassword;

            // Runs inside Run so a solution with no .wdproj (taking index 0 of an empty array
            // throws) becomes a status line instead of failing the form's construction; fields set
            // before the throw keep their values.
            Run(delegate
            {
                string solutionFolder = Path.GetDirectoryName(_applicationObject.Solution.FullName);
                moDeployment = new WebDeploymentHelper(Directory.GetFiles(solutionFolder, "*.wdproj", SearchOption.AllDirectories)[0]);
                lblProject.Text = moDeployment.WebDeploymentFileLocation;

                moBindings = ((SourceControl2)_applicationObject.SourceControl).GetBindings(moDeployment.WebProjectPath);
                if (moBindings != null)
                {
                    // A provider name containing "SourceSafe", such as "MSSCCI:Microsoft Visual
                    // SourceSafe", gets the SourceSafe wrapper; any other name is handled as VSTS.
                    if (moBindings.ProviderName.IndexOf("SourceSafe") > -1)
                        moSourceControl = new SourceSafe(moBindings);
                    else
                        moSourceControl = new VSTS(moBindings);
                    grpSourceControl.Enabled = true;
                    FillLabels();
                }
            });
        }

        /// <summary>
        /// The exception's message is shown and the exception is swallowed, so work done before the
        /// throw is not undone.
        /// </summary>
        private void Run(MethodInvoker job)
        {
            try
            {
                job();
            }
            catch (Exception e)
            {
                Status(this, e.Message);
            }
        }

        /// <summary>
        /// Has the ChangedEventHandler signature, so transports can report straight into the list;
        /// the repaint keeps messages visible while a long job still holds the thread.
        /// </summary>
        private void Status(object sender, string psStatus)
        {
            lstStatus.Items.Add(psStatus);
            lstStatus.TopIndex = lstStatus.Items.Count - 1;
            // Repaint now, as the jobs run on this thread.
            lstStatus.Update();
        }

        /// <summary>
        /// Returns the same transport so subscribing and calling fit in one expression; each click
        /// makes a new transport, so handlers do not pile up on one object.
        /// </summary>
        private ICommunications Hook(ICommunications transport)
        {
            transport.OnStatusChanged += new ChangedEventHandler(Status);
            return transport;
        }

        private void FillLabels()
        {
            // Binds the list to whatever GetLabels returns and shows each item's Name;
            // btnLabel_Click calls this again so a new label appears.
            cboLabels.DataSource = moSourceControl.GetLabels();
            cboLabels.DisplayMember = "Name";
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            Run(delegate
            {
                // Credentials are saved before the transfer, so they persist even if publishing
                // then fails.
                Properties.Settings.Default.FTPUserName = txtUserName.Text;
                Properties.Settings.Default.FTPPassword = txtPassword.Text;
                Properties.Settings.Default.Save();

                string target = cboTarget.Text;
                ICommunications transport;
                if (target.StartsWith("http://") || target.StartsWith("https://"))
                    transport = new FrontPage();
                else if (target.StartsWith("ftp://"))
                    transport = new FTP();
                else
                    transport = new FileShare();

                // The success line below is added only if the copy returns without throwing.
                Hook(transport).CopyDirectory(target, moDeployment.OutputFolder(cboBuild.Text));
                Status(this, "Published to " + target);
            });
        }

        private void btnCreateSite_Click(object sender, EventArgs e)
        {
            // Always uses FrontPage whatever the target's scheme, passing the target text as the
            // server and the site name typed.
            Run(delegate { ((FrontPage)Hook(new FrontPage())).CreateSite(cboTarget.Text, txtSiteName.Text); });
        }

        private void btnCheckIn_Click(object sender, EventArgs e)
        {
            Run(delegate
            {
                moSourceControl.CheckinRecursive(moBindings.LocalBinding);
                Status(this, "Checked in " + moBindings.LocalBinding);
            });
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            Run(delegate
            {
                moSourceControl.Label(txtLabel.Text, txtComment.Text);
                Status(this, "Labeled " + txtLabel.Text);
                FillLabels();
            });
        }

        private void btnGetLabel_Click(object sender, EventArgs e)
        {
            Run(delegate
            {
                Version label = (Version)cboLabels.SelectedItem;
                moSourceControl.GetVerionsAsOfLabel(label.ID);
                Status(this, "Got label " + label.Name);
            });
        }

        private void btnGetLatest_Click(object sender, EventArgs e)
        {
            Run(delegate
            {
                moSourceControl.getLatestVersion();
                Status(this, "Got latest version");
            });
        }
    }
}
