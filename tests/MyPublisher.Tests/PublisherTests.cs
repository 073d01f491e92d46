using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using MyPublisher;
using Xunit;

public class PublisherTests
{
    [Fact]
    public void ConnectRegistersTheCommandAndQueryStatusEnablesIt()
    {
        Program.Arguments = new[] { Site.Make() + "/Site.sln" };
        IDTCommandTarget addIn = (IDTCommandTarget)Program.Load(AppDomain.CurrentDomain.BaseDirectory);
        vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
        object text = null;
        addIn.QueryStatus(Program.CommandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);

        Assert.Equal("MyPublisher.Connect.MyPublisher", Program.CommandName);
        Assert.Equal(vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported, status);
    }

    [Fact]
    public void DialogPublishesToAFolderFollowingPublishXmlAndShowsErrors()
    {
        string site = Site.Make(), target = Site.Target();
        Program.Arguments = new[] { site + "/Site.sln" };
        using (Publisher dialog = new Publisher(Program.Stand.Of<DTE2>()))
        {
            dialog.Show();
            ComboBox targets = (ComboBox)dialog.Controls.Find("cboTarget", true)[0];
            ListBox status = (ListBox)dialog.Controls.Find("lstStatus", true)[0];
            Assert.Equal(MyPublisher.Properties.Settings.Default.Targets.Count, targets.Items.Count);
            Assert.False(dialog.Controls.Find("grpSourceControl", true)[0].Enabled);

            // An empty target falls to FileShare; exactly one status line, the caught error's
            // message, is expected, with no "Published to" line.
            targets.Text = "";
            ((Button)dialog.Controls.Find("btnPublish", true)[0]).PerformClick();
            Assert.Single(status.Items);

            targets.Text = target;
            dialog.Controls.Find("txtUserName", true)[0].Text = "web";
            ((Button)dialog.Controls.Find("btnPublish", true)[0]).PerformClick();
            Site.AssertPublished(target);
            Assert.Contains("Creating File:" + target + "/Default.aspx", status.Items.Cast<string>());
            // The user name typed before clicking has been saved to settings by the handler.
            Assert.Equal("web", MyPublisher.Properties.Settings.Default.FTPUserName);
        }
    }

    [Fact]
    public void WebDeploymentHelperReadsTheOutputFolderOfABuildAndTheWebProject()
    {
        string site = Site.Make();
        WebDeploymentHelper helper = new WebDeploymentHelper(site + "/Site_deploy/Site_deploy.wdproj");

        Assert.Equal(Site.Output(site).FullName, helper.OutputFolder("Debug").FullName);
        // A build name the project does not define gives null.
        Assert.Null(helper.OutputFolder("Staging"));
        Assert.Equal(site + "/Site", helper.WebProjectPath);
    }
}
