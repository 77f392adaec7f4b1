// Stand-in for the update server that Help > Check Update asks (frmAutoUpdate reads the address
// from the setting UpdateURL). It serves an update.xml on a loopback port, in the format that
// frmAutoUpdate reads, naming the release version and the download address it is given.
//
//   mono UpdateServer.exe <port> <release version> [download address]
using System;
using System.Net;
using System.Security;
using System.Text;

namespace UpdateServer
{
    public static class Server
    {
        /// <summary>
        /// Starts serving update.xml at http://127.0.0.1:Port/ until the listener is stopped.
        /// </summary>
        public static HttpListener Start(int Port, string ReleaseVersion, string Download)
        {
            string Address = SecurityElement.Escape(Download);
            string Xml = string.Format("<App><Product><Name>ImEditor</Name><LastBuild><Version>{0}</Version></LastBuild>"
                + "<LastRealese><Version>{0}</Version><IncrementalFilename>{1}</IncrementalFilename><Filename>{1}</Filename></LastRealese>"
                + "</Product></App>", SecurityElement.Escape(ReleaseVersion), Address);
            byte[] Body = Encoding.UTF8.GetBytes(Xml);

            HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            Listener.Start();
            AsyncCallback Serve = null;
            Serve = Request =>
            {
                try
                {
                    HttpListenerContext Context = Listener.EndGetContext(Request);
                    Listener.BeginGetContext(Serve, null);
                    Context.Response.ContentType = "text/xml; charset=utf-8";
                    Context.Response.ContentLength64 = Body.Length;
                    Context.Response.OutputStream.Write(Body, 0, Body.Length);
                    Context.Response.Close();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            };
            Listener.BeginGetContext(Serve, null);
            return Listener;
        }

        public static void Main(string[] Arguments)
        {
            if (Arguments.Length < 2)
            {
                Console.WriteLine("UpdateServer <port> <release version> [download address]");
                return;
            }
            Start(int.Parse(Arguments[0]), Arguments[1], Arguments.Length > 2 ? Arguments[2] : "http://127.0.0.1:" + Arguments[0] + "/ImEditor.zip");
            Console.WriteLine("Serving http://127.0.0.1:{0}/update.xml; Enter stops.", Arguments[0]);
            Console.ReadLine();
        }
    }
}
