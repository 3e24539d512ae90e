using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebServiceDemo.Enumerations;
using WebServiceDemo.Utilities;
using WebServiceDemo.ViewModels.Request;
using WebServiceDemo.ViewModels.Response;
using Xunit;

namespace WebServiceDemo.Tests
{
    /// <summary>
    /// Starts the GeoNames stand-in on a free loopback port and points RAW_URL at it.
    /// </summary>
    public class StubFixture : IDisposable
    {
        public readonly string Prefix;
        private readonly HttpListener m_listener;

        public StubFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_listener = GeoNamesStub.Program.Start(Prefix);
            Environment.SetEnvironmentVariable("RAW_URL", Prefix);
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }

    public class NetworkHandlerTests : IClassFixture<StubFixture>
    {
        private static readonly string[] CitiesInBox = { "London", "Berlin", "Madrid", "Rome", "Paris" };
        private readonly StubFixture m_stub;

        public NetworkHandlerTests(StubFixture stub)
        {
            m_stub = stub;
        }

        private static GetCityRequestViewModel Request()
        {
            return new GetCityRequestViewModel { north = "55", south = "35", east = "30", west = "-10", lang = "en", username = "demo" };
        }

        /// <summary>
        /// Keeps only the city names in response order; an error answer has a null geonames list,
        /// which makes Select throw instead of returning an empty array.
        /// </summary>
        private static string[] Names(string response)
        {
            return JsonConvert.DeserializeObject<GetCityResponseViewModel>(response).geonames.Select(g => g.name).ToArray();
        }

        [Fact]
        public async Task GetHtmlContentReadsTheCitiesInTheBox()
        {
            string response = await NetworkHandler.GetHtmlContent(WebMethod.citiesJSON, Request(), Global.Global.JsonContentType);

            GetCityResponseViewModel cities = JsonConvert.DeserializeObject<GetCityResponseViewModel>(response);
            Assert.Equal(CitiesInBox, cities.geonames.Select(g => g.name));
            // London heads the list as the most populous city in the box, and its fields are
            // checked to show that each JSON property lands in the matching Geoname member.
            Geoname london = cities.geonames[0];
            Assert.Equal("GB", london.countrycode);
            Assert.Equal(8961989, london.population);
            Assert.Equal(51.5085, london.lat);
            Assert.Equal(-0.1257, london.lng);
            Assert.Equal("PPLC", london.fcode);
            Assert.Equal("London", london.toponymName);
            Assert.True(london.geonameId > 0);
        }

        [Fact]
        public async Task PostHtmlContentSendsTheRequestAsAForm()
        {
            Assert.Equal(CitiesInBox, Names(await NetworkHandler.PostHtmlContent(WebMethod.citiesJSON, Request(), Encoding.UTF8, Global.Global.HtmlContentType)));
        }

        [Fact]
        public async Task PostJsonContentSendsTheRequestAsJson()
        {
            Assert.Equal(CitiesInBox, Names(await NetworkHandler.PostJsonContent(WebMethod.citiesJSON, Request(), Encoding.UTF8, Global.Global.JsonContentType)));
        }

        [Fact]
        public async Task GetHtmlContentByUrlFetchesTheAddress()
        {
            string url = m_stub.Prefix + "citiesJSON?north=55&south=35&east=30&west=-10&username=demo&maxRows=1";
            Assert.Equal(new[] { "London" }, Names(await NetworkHandler.GetHtmlContentByUrl(url)));
            await Assert.ThrowsAsync<UriFormatException>(() => NetworkHandler.GetHtmlContentByUrl("not an address"));
        }

        [Fact]
        public async Task AnErrorAnswerLeavesGeonamesNull()
        {
            GetCityRequestViewModel request = Request();
            request.username = null;

            string response = await NetworkHandler.GetHtmlContent(WebMethod.citiesJSON, request, Global.Global.JsonContentType);

            Assert.Contains("status", response);
            Assert.Null(JsonConvert.DeserializeObject<GetCityResponseViewModel>(response).geonames);
        }
    }
}
