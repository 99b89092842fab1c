// Stand-in for an online score site: an HTTP listener on 127.0.0.1 that keeps the latest score
// posted for each call and lists them on GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Stubs
{
    public static class Scores
    {
        public static void Run(int port)
        {
            Dictionary<string, string> latest = new Dictionary<string, string>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Score site stand-in on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                try
                {
                    if (context.Request.HttpMethod == "POST")
                    {
                        XElement posted = XElement.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                        string call = (string)posted.Element("call");
                        latest[call] = (string)posted.Element("score") + " points, " + (string)posted.Element("totalqsos") + " QSOs at " + (string)posted.Element("timestamp");
                        answer = "Score received for " + call + ".";
                    }
                    else
                    {
                        answer = string.Join("\n", latest.Select(s => s.Key + ": " + s.Value)) + "\n";
                    }
                }
                catch (System.Xml.XmlException ex)
                {
                    context.Response.StatusCode = 400;
                    answer = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
