/*
 * Enumerates the request verbs GET and POST, numbered from 1.
 */
namespace WebServiceDemo.Enumerations
{
    public enum MethodType
    {
        GET = 1,
        POST
    }
}
