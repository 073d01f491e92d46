// Stand-in for Visual Studio, the host program that loads MyPublisher; it is not rebuilt. It reads
// the .AddIn file beside it, creates the class that file names, connects it with a DTE2 that answers
// only the members the add-in calls, then runs the command the add-in registered.
// Usage: VisualStudio.exe Site.sln [<SourceSafe database folder> <$/Project>]
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using EnvDTE;
using EnvDTE80;
using Extensibility;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MyPublisher.Tests")]

class Program
{
    internal static string[] Arguments;
    internal static string CommandName;
    static string FullClassName;
    static string LocalBinding;

    [STAThread]
    static void Main(string[] args)
    {
        Arguments = args;
        IDTExtensibility2 addIn = Load(AppDomain.CurrentDomain.BaseDirectory);

        IDTCommandTarget target = (IDTCommandTarget)addIn;
        vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
        object text = null, varIn = null, varOut = null;
        bool handled = false;
        target.QueryStatus(CommandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
        if ((status & vsCommandStatus.vsCommandStatusEnabled) != 0)
            target.Exec(CommandName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
        Array custom = new object[0];
        addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
    }

    // Reads the .AddIn file in folder, creates the class it names and connects it.
    internal static IDTExtensibility2 Load(string folder)
    {
        XmlDocument addInFile = new XmlDocument();
        addInFile.Load(Directory.GetFiles(folder, "*.AddIn")[0]);
        FullClassName = addInFile.GetElementsByTagName("FullClassName")[0].InnerText;
        Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, addInFile.GetElementsByTagName("Assembly")[0].InnerText));
        IDTExtensibility2 addIn = (IDTExtensibility2)assembly.CreateInstance(FullClassName);

        Array custom = new object[0];
        addIn.OnConnection(Stand.Of<DTE2>(), ext_ConnectMode.ext_cm_UISetup, Stand.Of<AddIn>(), ref custom);
        return addIn;
    }

    // What the host's objects answer, whichever of them is asked.
    static object Answer(string member, object[] args)
    {
        switch (member)
        {
            case "get_Solution": return Stand.Of<Solution>();
            case "get_FullName": return Path.GetFullPath(Arguments[0]);
            case "get_Commands": return Stand.Of<Commands2>();
            case "AddNamedCommand2": CommandName = FullClassName + "." + args[1]; return null;
            case "get_SourceControl": return Stand.Of<SourceControl2>();
            case "GetBindings": LocalBinding = (string)args[0]; return Arguments.Length > 2 ? Stand.Of<SourceControlBindings>() : null;
            case "get_ServerName": return Arguments[1];
            case "get_ServerBinding": return "\"" + Arguments[2] + "\", BAAAAAAA";
            case "get_LocalBinding": return LocalBinding;
            case "get_ProviderName": return "MSSCCI:Microsoft Visual SourceSafe";
        }
        throw new NotImplementedException(member);
    }

    internal class Stand : RealProxy, IRemotingTypeInfo
    {
        Stand(Type type) : base(type) { }

        public static T Of<T>()
        {
            return (T)new Stand(typeof(T)).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            return new ReturnMessage(Answer(call.MethodName, call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return true;
        }
    }
}
