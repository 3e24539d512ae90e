/*
 * Lists endpoint names whose ToString text Utility appends as a URL path segment.
 */
namespace WebServiceDemo.Enumerations
{
    public enum WebMethod
    {
        citiesJSON = 1
    }
}
