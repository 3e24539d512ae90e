/*
 * Carries the query fields for a city lookup as strings, each property a plain wrapper over its m_
 * field. Utility writes the property names verbatim as name=value pairs, and any property left
 * null is left out of the query.
 */
namespace WebServiceDemo.ViewModels.Request
{
    public class GetCityRequestViewModel
    {
        private string m_north;
        /// <summary>
        /// north, south, east and west are held as text and passed through unchanged, so callers
        /// choose the number format.
        /// </summary>
        public string north
        {
            get { return m_north; }
            set { m_north = value; }
        }

        private string m_south;
        public string south
        {

            get { return m_south; }
            set { m_south = value; }
        }

        private string m_east;
        public string east
        {
            get { return m_east; }
            set { m_east = value; }
        }

        private string m_west;

        public string west
        {
            get { return m_west; }
            set { m_west = value; }
        }
       
        private string m_lang;
        public string lang
        {
            get { return m_lang; }
            set { m_lang = value; }
        }

        private string m_username;
        public string username
        {
            get { return m_username; }
            set { m_username = value; }
        }
    }

}
