/*
 * Supplies shared content-type constants and the base service address, which is re-read from the
 * RAW_URL environment variable on each access.
 */
using System;

namespace WebServiceDemo.Global
{
    public class Global
    {
        public static string RawUrl
        {
            get { return Environment.GetEnvironmentVariable("RAW_URL") ?? "http://api.geonames.org/"; }
        }

        public const string JsonContentType = "application/json";
        public const string HtmlContentType = "application/x-www-form-urlencoded";
    }
}
