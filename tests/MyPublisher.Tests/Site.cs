/*
 * Builds throwaway solution and target folders under the temp directory for the publisher tests,
 * checks a published target against the expected result, and finds and waits on loopback TCP ports
 * for test servers. Make writes the source project and its Debug output, and Target seeds a
 * destination with a stale file and an unrelated folder. After a transport copies Output(site)
 * into that target, AssertPublished checks the effect of each publish rule. The assembly attribute
 * turns off parallel test runs, so tests that set static program arguments and settings never
 * overlap.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The small solution the tests publish: a .wdproj whose Debug output holds a binary file, a folder
/// whose Publish.xml says Clear, one that says DoNotPublish, an empty one, a file whose name holds an
/// apostrophe and a File rule that skips Web.config.
/// </summary>
static class Site
{
    /// <summary>
    /// Holds every byte value from 0 to 255 once, so any transport that alters bytes in transit,
    /// such as by line-ending or charset conversion, fails the array comparison in AssertPublished.
    /// </summary>
    public static readonly byte[] Logo = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

    public static string NewFolder()
    {
        // GetRandomFileName only returns a name and creates nothing, so the folder is created on
        // the next line.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    static void Write(string folder, string file, string text)
    {
        // Creates any missing parent folders first, so a nested path such as
        // "Site_deploy/Debug/bin/Site.dll" can be written in one call.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
        File.WriteAllText(Path.Combine(folder, file), text);
    }

    public static string Make()
    {
        string site = NewFolder();
        Write(site, "Site.sln", "");
        Write(site, "Site/Default.aspx", "first");
        // The project gives separate Debug and Release output paths, and the Debug folder holds
        // the files the tests publish.
        Write(site, "Site_deploy/Site_deploy.wdproj", "<Project><PropertyGroup><SourceWebProject>{0}|" + site + "/Site</SourceWebProject></PropertyGroup>" +
            "<PropertyGroup Condition=\"'$(Configuration)'=='Release'\"><OutputPath>Release</OutputPath></PropertyGroup>" +
            "<PropertyGroup Condition=\"'$(Configuration)'=='Debug'\"><OutputPath>Debug</OutputPath></PropertyGroup></Project>");
        Write(site, "Site_deploy/Debug/Default.aspx", "home");
        Write(site, "Site_deploy/Debug/Bob's.aspx", "Bob's");
        // An empty folder has no file to bring it along, so it is created directly, and
        // AssertPublished expects it to appear on the target.
        Directory.CreateDirectory(site + "/Site_deploy/Debug/empty");
        Write(site, "Site_deploy/Debug/Web.config", "<configuration/>");
        // The root rule keeps Overwrite but marks Web.config as Skip, so Web.config must not reach
        // the target.
        Write(site, "Site_deploy/Debug/Publish.xml", "<Directory PublishAction=\"Overwrite\"><File Name=\"Web.config\" PublishAction=\"Skip\"/></Directory>");
        Write(site, "Site_deploy/Debug/bin/Site.dll", "assembly");
        // Clear on bin means the target's bin folder loses old.dll, the file that Target wrote
        // there, while Site.dll is still copied.
        Write(site, "Site_deploy/Debug/bin/Publish.xml", "<Directory PublishAction=\"Clear\"/>");
        Write(site, "Site_deploy/Debug/App_Data/Site.mdf", "data");
        // DoNotPublish keeps App_Data and its Site.mdf off the target entirely.
        Write(site, "Site_deploy/Debug/App_Data/Publish.xml", "<Directory PublishAction=\"DoNotPublish\"/>");
        Directory.CreateDirectory(site + "/Site_deploy/Debug/img");
        // Written as bytes rather than text, so the exact 256-byte sequence reaches the disk.
        File.WriteAllBytes(site + "/Site_deploy/Debug/img/logo.png", Logo);
        return site;
    }

    public static DirectoryInfo Output(string site)
    {
        return new DirectoryInfo(site + "/Site_deploy/Debug");
    }

    /// <summary>
    /// A target holding a file in bin, which Clear removes, and a folder that publishing leaves.
    /// </summary>
    public static string Target()
    {
        string target = NewFolder();
        Write(target, "bin/old.dll", "old");
        Write(target, "keep/keep.txt", "keep");
        return target;
    }

    /// <summary>
    /// The keep folder must survive, which shows that only folders marked Clear are emptied, not
    /// the whole target.
    /// </summary>
    public static void AssertPublished(string target)
    {
        Assert.Equal("home", File.ReadAllText(target + "/Default.aspx"));
        Assert.Equal(Logo, File.ReadAllBytes(target + "/img/logo.png"));
        Assert.Equal("Bob's", File.ReadAllText(target + "/Bob's.aspx"));
        Assert.True(Directory.Exists(target + "/empty"));
        Assert.Equal("assembly", File.ReadAllText(target + "/bin/Site.dll"));
        Assert.False(File.Exists(target + "/bin/old.dll"));
        Assert.False(File.Exists(target + "/Web.config"));
        Assert.False(File.Exists(target + "/App_Data/Site.mdf"));
        Assert.True(File.Exists(target + "/keep/keep.txt"));
    }

    public static int FreePort()
    {
        // Binding to port 0 lets the operating system choose a free port, and the listener is
        // stopped so the test server can bind that port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static void WaitFor(int port)
    {
        // Retries the connection until the server accepts. Each refused attempt sleeps 100 ms, and
        // the 101st failure (i == 100) rethrows the SocketException, which gives about ten seconds
        // in all.
        for (int i = 0; ; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return;
            }
            catch (SocketException)
            {
                if (i == 100)
                    throw;
                Thread.Sleep(100);
            }
        }
    }
}
