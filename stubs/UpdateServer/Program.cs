// Stand-in for the product's download server (the update check names
// http://203.0.113.10/downloads/WireScan/, which can't be had).
//
// A plain HTTP server on 127.0.0.1 that offers one release of one product, in the form that
// CheckUpdatesForm (stubs/Talrenix/PcControls) reads: a request for "<product>.txt" in any folder
// gets the lines version= and installer= (the installer's file name, in the same folder), and a
// request for the installer's file name gets the file as it was at the start.
//
//     mono UpdateServer.exe <port> <product> <version> <installer file>
//
// Point the program at it with UpdateUrl in configuration/app.config, for example
// http://127.0.0.1:<port>/downloads/WireScan/. Ctrl-C ends it.

using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            Version version;
            if (args.Length != 4 || !int.TryParse(args[0], out port) || port < 1 || port > 65535
                || !Version.TryParse(args[2], out version) || !File.Exists(args[3]))
            {
                Console.Error.WriteLine("usage: mono UpdateServer.exe <port> <product> <version> <installer file>");
                return 2;
            }
            string product = args[1];
            string name = Path.GetFileName(Path.GetFullPath(args[3]));
            byte[] installer = File.ReadAllBytes(args[3]);
            string release = "version=" + version + "\ninstaller=" + name + "\n";

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            try
            {
                listener.Start();
            }
            catch (HttpListenerException e)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:{0}: {1}", port, e.Message);
                return 1;
            }
            Console.WriteLine("update stand-in on http://127.0.0.1:{0}/: {1} {2}, installer {3}; Ctrl-C stops.", port, product, version, name);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string file = Uri.UnescapeDataString(context.Request.Url.Segments[context.Request.Url.Segments.Length - 1]);
                byte[] body = null;
                if (string.Equals(file, product + ".txt", StringComparison.OrdinalIgnoreCase))
                    body = Encoding.ASCII.GetBytes(release);
                else if (file == name)
                    body = installer;
                Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, body == null ? 404 : 200);
                using (HttpListenerResponse response = context.Response)
                {
                    if (body == null)
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
