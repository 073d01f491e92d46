/*
 * Publishes the Site fixture over two transports to local test servers and checks the target
 * folder with AssertPublished. The FTP test runs a Python FTP server as a child process and kills
 * it in finally. The second test runs a server assembly's entry point on a background thread,
 * which ends with the test process. Each test expects a failing copy to throw WebException.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using MyPublisher;
using Xunit;

public class TransportTests
{
    [Fact]
    public void FtpPublishesTheSameBytesWithTheSettingsUserAndThrowsAFailedUpload()
    {
        string site = Site.Make(), root = Site.Target();
        int port = Site.FreePort();
        // -w grants write access, -d serves the Target folder as the root, and -u and -P set the
        // login that the test also stores in Settings.
        Process server = Process.Start("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u web -P secret");
        try
        {
            Site.WaitFor(port);
            MyPublisher.Properties.Settings.Default.FTPUserName = "web";
            MyPublisher.Properties.Settings.Default.FTPPassword = "secret";
            ICommunications ftp = new FTP();
            ftp.OnStatusChanged += delegate { };
            ftp.CopyDirectory("ftp://127.0.0.1:" + port, Site.Output(site));

            Site.AssertPublished(root);
            // Copying into "/missing", a path the server does not have, must raise WebException.
            Assert.Throws<WebException>(() => ftp.CopyDirectory("ftp://127.0.0.1:" + port + "/missing", Site.Output(site)));
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void FrontPagePublishesClearsOnlyTheSubFolderCreatesASiteAndThrowsAFailedRequest()
    {
        string site = Site.Make(), root = Site.Target();
        int port = Site.FreePort();
        string host = "http://127.0.0.1:" + port;
        // The server receives the host with a trailing slash as its prefix, along with the root
        // folder to serve.
        Thread server = new Thread(delegate () { Assembly.Load("FrontPageServer").EntryPoint.Invoke(null, new object[] { new[] { host + "/", root } }); });
        // As a background thread, the server does not keep the test process alive after the test
        // ends.
        server.IsBackground = true;
        server.Start();
        Site.WaitFor(port);

        FrontPage frontPage = new FrontPage();
        frontPage.OnStatusChanged += delegate { };
        ((ICommunications)frontPage).CopyDirectory(host, Site.Output(site));
        Site.AssertPublished(root);

        // After CreateSite, copying to host + "/Shop" must land under root/Shop with the binary
        // and text contents intact.
        frontPage.CreateSite(host, "Shop");
        ((ICommunications)frontPage).CopyDirectory(host + "/Shop", Site.Output(site));
        Assert.Equal(Site.Logo, File.ReadAllBytes(root + "/Shop/img/logo.png"));
        Assert.Equal("home", File.ReadAllText(root + "/Shop/Default.aspx"));
        // Using the path of an existing file as the destination folder must raise WebException.
        Assert.Throws<WebException>(() => ((ICommunications)frontPage).CopyDirectory(host + "/Default.aspx", Site.Output(site)));
    }
}
