/*
 * Unit tests for Utility's URI and form builders that run without any network.
 */
using System.Linq;
using WebServiceDemo.Enumerations;
using WebServiceDemo.Utilities;
using WebServiceDemo.ViewModels.Request;
using Xunit;

namespace WebServiceDemo.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ObjectBuildersSendEachNonNullPropertyAsAPair()
        {
            // Only north and username are set, so no other property may appear as a pair; the
            // pairs are sorted before comparing because their order is not checked.
            GetCityRequestViewModel request = new GetCityRequestViewModel { north = "44.1", username = "demo" };
            string[] pairs = { "north=44.1", "username=demo" };

            string uri = Utility.CreateUri("http://localhost", WebMethod.citiesJSON, request).ToString();
            Assert.StartsWith("http://localhost/citiesJSON?", uri);
            // CreateUri and CreateUriParameter end with an ampersand while CreateHtmlPostData
            // starts with one, so each string is trimmed on that side before splitting.
            Assert.EndsWith("&", uri);
            Assert.Equal(pairs, uri.Split('?')[1].TrimEnd('&').Split('&').OrderBy(p => p));

            string parameter = Utility.CreateUriParameter(request);
            Assert.EndsWith("&", parameter);
            Assert.Equal(pairs, parameter.TrimEnd('&').Split('&').OrderBy(p => p));

            string postData = Utility.CreateHtmlPostData(request);
            Assert.StartsWith("&", postData);
            Assert.Equal(pairs, postData.TrimStart('&').Split('&').OrderBy(p => p));
        }

        [Fact]
        public void CreateUriPutsTheMethodAndAParameterInThePath()
        {
            Assert.Equal("http://localhost/citiesJSON", Utility.CreateUri("http://localhost", WebMethod.citiesJSON).ToString());
            // A string parameter becomes an extra path segment after the method name.
            Assert.Equal("http://localhost/citiesJSON/42", Utility.CreateUri("http://localhost", WebMethod.citiesJSON, "42").ToString());
        }
    }
}
