/*
 * Command-line client that sends a city search for a bounding box and a username as a GET request
 * through NetworkHandler, then prints one line per returned city. It exits with 1 when fewer than
 * five arguments are given or when the answer has no city list.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebServiceDemo.Enumerations;
using WebServiceDemo.Utilities;
using WebServiceDemo.ViewModels.Request;
using WebServiceDemo.ViewModels.Response;

namespace WebServiceDemo.Examples
{
    public class Program
    {
        static async Task<int> Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("usage: Cities north south east west username [lang]");
                return 1;
            }
            // The four box values are passed on as the strings typed, without parsing, and lang
            // stays null when there is no sixth argument.
            GetCityRequestViewModel request = new GetCityRequestViewModel
            {
                north = args[0],
                south = args[1],
                east = args[2],
                west = args[3],
                username = args[4],
                lang = args.Length > 5 ? args[5] : null
            };
            string response = await NetworkHandler.GetHtmlContent(WebMethod.citiesJSON, request, Global.Global.JsonContentType);
            GetCityResponseViewModel cities = JsonConvert.DeserializeObject<GetCityResponseViewModel>(response);
            // An error answer from the service has no geonames list, so the raw response text is
            // printed instead of city lines.
            if (cities.geonames == null)
            {
                Console.WriteLine(response);
                return 1;
            }
            foreach (Geoname city in cities.geonames)
            {
                Console.WriteLine(city.name + ", " + city.countrycode + ", " + city.population + ", " + city.lat + ", " + city.lng);
            }
            return 0;
        }
    }
}
