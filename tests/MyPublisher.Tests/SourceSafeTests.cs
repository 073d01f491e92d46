/*
 * Runs the source-control wrapper against a temp database folder. It checks in the web folder,
 * labels it, changes Default.aspx and checks in again. Then it gets the labelled version and the
 * latest version and compares the file text each time.
 */
using System;
using System.IO;
using EnvDTE80;
using MyPublisher;
using Xunit;

public class SourceSafeTests
{
    [Fact]
    public void ChecksInLabelsAndGetsTheLabelAndTheLatest()
    {
        string site = Site.Make(), database = Site.NewFolder(), web = site + "/Site";
        File.WriteAllText(database + "/srcsafe.ini", "");
        Program.Arguments = new[] { site + "/Site.sln", database, "$/Site" };
        SourceControlBindings bindings = ((SourceControl2)Program.Stand.Of<DTE2>().SourceControl).GetBindings(web);
        ISourceControl sourceSafe = new SourceSafe(bindings);

        sourceSafe.CheckinRecursive(bindings.LocalBinding);
        sourceSafe.Label("v1", "first release");
        File.WriteAllText(web + "/Default.aspx", "second");
        sourceSafe.CheckinRecursive(bindings.LocalBinding);

        // The label made after the first check-in is expected to carry ID 2.
        MyPublisher.Version label = (MyPublisher.Version)Assert.Single(sourceSafe.GetLabels());
        Assert.Equal("v1", label.Name);
        Assert.Equal(2, label.ID);
        sourceSafe.GetVerionsAsOfLabel(label.ID);
        Assert.Equal("first", File.ReadAllText(web + "/Default.aspx"));
        sourceSafe.getLatestVersion();
        Assert.Equal("second", File.ReadAllText(web + "/Default.aspx"));

        // Index 1 of the arguments now names a fresh folder without srcsafe.ini, and the
        // constructor must then throw.
        Program.Arguments[1] = Site.NewFolder();
        Assert.ThrowsAny<Exception>(() => new SourceSafe(bindings));
    }
}
