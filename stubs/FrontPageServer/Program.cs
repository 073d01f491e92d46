// Stand-in for FrontPage Server Extensions, a web server's RPC that can't be had here: a small
// working HTTP server that answers the RPC methods MyPublisher posts, and no more, and stores what it
// is sent under a root folder. A sub-web made by create service is a folder holding _vti_pvt.
// Usage: FrontPageServer.exe <prefix such as http://127.0.0.1:8080/> <root folder>
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

class FrontPageServer
{
    static string Root;

    static void Main(string[] args)
    {
        Root = Path.GetFullPath(args[1]);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("Serving " + Root + " at " + args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string reply;
            try
            {
                reply = Answer(context.Request);
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = "status=" + e.Message + "\n";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    static string Answer(HttpListenerRequest request)
    {
        MemoryStream body = new MemoryStream();
        request.InputStream.CopyTo(body);
        byte[] bytes = body.ToArray();
        // put document sends its form on the first line and the file's bytes after it.
        int formEnd = Array.IndexOf(bytes, (byte)'\n');
        if (formEnd < 0)
            formEnd = bytes.Length;
        NameValueCollection form = HttpUtility.ParseQueryString(Encoding.ASCII.GetString(bytes, 0, formEnd));
        string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
        string web = path.Substring(0, Math.Max(0, path.IndexOf("/_vti_bin/")));

        switch (form["method"].Split(':')[0])
        {
            case "url to web url":
                string url = form["url"], folder = "";
                web = "";
                foreach (string part in url.Trim('/').Split('/'))
                {
                    folder += "/" + part;
                    if (Directory.Exists(Local(folder + "/_vti_pvt")))
                        web = folder;
                }
                return "webUrl=" + web + "\nfileUrl=" + url.Substring(web.Length).TrimStart('/') + "\n";
            case "create service":
                Directory.CreateDirectory(Local(web + form["service_name"] + "/_vti_pvt"));
                break;
            case "create url-directory":
                Directory.CreateDirectory(Local(web + "/" + form["url"]));
                break;
            case "delete url-directory":
                string directory = Local(web + "/" + form["url"]);
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
                break;
            case "put document":
                string file = Local(web + "/" + Regex.Match(form["document"], "document_name=([^;]*)").Groups[1].Value);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (FileStream stream = File.Create(file))
                    stream.Write(bytes, formEnd + 1, bytes.Length - formEnd - 1);
                break;
            default:
                throw new NotSupportedException(form["method"]);
        }
        return "method=" + form["method"] + "\n";
    }

    static string Local(string path)
    {
        return Path.Combine(Root, path.Trim('/'));
    }
}
