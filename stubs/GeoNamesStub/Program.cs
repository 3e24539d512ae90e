// A local stand-in for the citiesJSON method of the GeoNames web service, which these machines
// cannot reach: it answers from the cities in cities.tsv beside it.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoNamesStub
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            Start(prefix);
            Console.WriteLine("Listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() => Serve(listener));
            return listener;
        }

        private static async Task Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string[] target = context.Request.RawUrl.Split(new[] { '?' }, 2);
                if (Regex.Replace(target[0], "/+", "/") == "/citiesJSON")
                {
                    byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Cities(Parameters(context.Request, target))));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        private static NameValueCollection Parameters(HttpListenerRequest request, string[] target)
        {
            if (request.HttpMethod != "POST")
            {
                return HttpUtility.ParseQueryString(target.Length > 1 ? target[1] : "");
            }
            string body = new StreamReader(request.InputStream, request.ContentEncoding).ReadToEnd();
            if (request.ContentType == null || !request.ContentType.StartsWith("application/json"))
            {
                return HttpUtility.ParseQueryString(body);
            }
            NameValueCollection parameters = new NameValueCollection();
            foreach (JProperty property in JObject.Parse(body).Properties())
            {
                if (property.Value.Type != JTokenType.Null)
                {
                    parameters[property.Name] = (string)property.Value;
                }
            }
            return parameters;
        }

        private static object Cities(NameValueCollection parameters)
        {
            // Any non-empty username is accepted in this stub, whereas GeoNames itself rejects a
            // username that is not a registered account.
            if (string.IsNullOrEmpty(parameters["username"]))
            {
                return Status("The parameter username is missing.", 10);
            }
            string[] names = { "north", "south", "east", "west" };
            double[] box = new double[4];
            for (int i = 0; i < names.Length; i++)
            {
                if (!double.TryParse(parameters[names[i]], NumberStyles.Float, CultureInfo.InvariantCulture, out box[i]))
                {
                    return Status("The parameter " + names[i] + " is missing or not a number.", 14);
                }
            }
            int maxRows;
            if (!int.TryParse(parameters["maxRows"], NumberStyles.Integer, CultureInfo.InvariantCulture, out maxRows))
            {
                maxRows = 10;
            }
            // In this stub geonameId is the line's position in cities.tsv rather than a GeoNames
            // id, and lang is never read, so names and wikipedia links are always as written in
            // the file, whereas GeoNames returns them in the requested language.
            var geonames = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "cities.tsv"))
                .Select((line, index) => new { fields = line.Split('\t'), geonameId = index + 1 })
                .Select(row => new
                {
                    lng = double.Parse(row.fields[3], CultureInfo.InvariantCulture),
                    row.geonameId,
                    countrycode = row.fields[1],
                    name = row.fields[0],
                    fclName = "city, village,...",
                    toponymName = row.fields[0],
                    fcodeName = row.fields[6],
                    wikipedia = "en.wikipedia.org/wiki/" + row.fields[0].Replace(' ', '_'),
                    lat = double.Parse(row.fields[2], CultureInfo.InvariantCulture),
                    fcl = "P",
                    population = int.Parse(row.fields[4], CultureInfo.InvariantCulture),
                    fcode = row.fields[5]
                })
                .Where(city => box[1] <= city.lat && city.lat <= box[0] && box[3] <= city.lng && city.lng <= box[2])
                .OrderByDescending(city => city.population)
                .Take(maxRows);
            return new { geonames };
        }

        private static object Status(string message, int value)
        {
            return new { status = new { message, value } };
        }
    }
}
