// Stand-in for the MTS Premium server, answering from data.json.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MtsPremiumServer
{
    public static class Server
    {
        public static void Main()
        {
            Start("http://localhost:5080/");
            Console.ReadLine();
        }

        public static void Start(string prefix)
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            var listener = new HttpListener { Prefixes = { prefix } };
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                    Answer(listener.GetContext(), data);
            });
        }

        private static void Answer(HttpListenerContext context, JObject data)
        {
            var path = context.Request.Url.AbsolutePath.Split('/');
            var address = path.Length > 2 && path[1] == "locations" ? (string)data["locations"][path[2]] : null;
            object body = null;
            if (context.Request.Headers["Authorization"] != $"Bearer {data["token"]}")
                context.Response.StatusCode = 401;
            else if (address != null && path.Length == 3)
                body = new { id = path[2], address };
            else if (address != null && path.Length == 5 && path[3] == "users")
                body = new { userNumber = path[4], isPremium = data["premiumUsers"].Values<string>().Contains(path[4]) };
            else
                context.Response.StatusCode = 404;
            context.Response.ContentType = "application/json";
            context.Response.Close(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)), false);
        }
    }
}
