/*
 * Builds request URIs, query strings and form-style post strings from a base URL, a WebMethod name
 * and the properties of any object, read by reflection. Each builder writes a name=value pair for
 * every property whose value is not null, using the property name and the value's ToString text as
 * they are. Pairs come out in the order reflection returns the properties.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using WebServiceDemo.Enumerations;

namespace WebServiceDemo.Utilities
{
    public class Utility
    {
        public static Uri CreateUri(string rawUrl, WebMethod webMethod, object obj)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(rawUrl);
            stringBuilder.Append("/");
            stringBuilder.Append(webMethod.ToString());
            stringBuilder.Append("?");
            Type type = obj.GetType();
            PropertyInfo[] propertyInfos = type.GetRuntimeProperties().ToArray();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                // Null properties are skipped, so unset request fields never appear, while
                // value-type properties such as int are never null and are always written.
                if (propertyInfo.GetValue(obj) != null)
                {
                    stringBuilder.Append(propertyInfo.Name);
                    stringBuilder.Append("=");
                    stringBuilder.Append(propertyInfo.GetValue(obj).ToString());
                    stringBuilder.Append("&");
                }
            }
            // The Uri constructor throws UriFormatException when the built text is not an absolute
            // URI, for example when rawUrl has no scheme.
            return new Uri(stringBuilder.ToString());
        }

        /// <summary>
        /// Gives rawUrl/citiesJSON with no query part.
        /// </summary>
        public static Uri CreateUri(string rawUrl, WebMethod webMethod)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(rawUrl);
            stringBuilder.Append("/");
            stringBuilder.Append(webMethod.ToString());
            return new Uri(stringBuilder.ToString());
        }

        public static Uri CreateUri(string rawUrl, WebMethod webMethod, string parameter)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(rawUrl);
            stringBuilder.Append("/");
            stringBuilder.Append(webMethod.ToString());
            stringBuilder.Append("/");
            stringBuilder.Append(parameter);
            return new Uri(stringBuilder.ToString());
        }

        /// <summary>
        /// Writes the same pairs as the query form but without the URL prefix, and returns an empty
        /// string when every property is null.
        /// </summary>
        public static string CreateUriParameter(object obj)
        {
            StringBuilder stringBuilder = new StringBuilder();
            Type type = obj.GetType();
            PropertyInfo[] propertyInfos = type.GetRuntimeProperties().ToArray();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                if (propertyInfo.GetValue(obj) != null)
                {
                    stringBuilder.Append(propertyInfo.Name);
                    stringBuilder.Append("=");
                    stringBuilder.Append(propertyInfo.GetValue(obj).ToString());
                    stringBuilder.Append("&");
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Puts "&amp;" before each pair, so the result starts with "&amp;", for example
        /// "&amp;north=44.1&amp;lang=de".
        /// </summary>
        public static string CreateHtmlPostData(object obj)
        {
            StringBuilder stringBuilder = new StringBuilder();
            Type type = obj.GetType();
            PropertyInfo[] propertyInfos = type.GetRuntimeProperties().ToArray();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                if (propertyInfo.GetValue(obj) != null)
                {
                    stringBuilder.Append("&");
                    stringBuilder.Append(propertyInfo.Name);
                    stringBuilder.Append("=");
                    stringBuilder.Append(propertyInfo.GetValue(obj).ToString());
                }
            }
            return stringBuilder.ToString();
        }
    }
}
