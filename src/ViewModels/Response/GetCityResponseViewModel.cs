/*
 * Models a city lookup response: a wrapper holding a list of Geoname records, each a flat set of
 * get/set properties over private fields. The property names are lowercase like the request
 * fields. The types only hold data; no code in them parses, checks or converts values.
 */
using System.Collections.Generic;

namespace WebServiceDemo.ViewModels.Response
{
    public class GetCityResponseViewModel
    {

        private List<Geoname> m_geonames;

        /// <summary>
        /// Stays null until a setter assigns it, so iterating geonames on an unset instance throws
        /// NullReferenceException.
        /// </summary>
        public List<Geoname> geonames
        {

            get { return m_geonames; }
            set { m_geonames = value; }
        }
    }

   

    public class Geoname
    {

        /// <summary>
        /// lng and lat are doubles, so an unset coordinate reads as 0.0, which is also a valid
        /// position.
        /// </summary>
        private double m_lng;
        public double lng
        {
            get { return m_lng; }
            set { m_lng = value; }
        }

        /// <summary>
        /// As an int, geonameId reads 0 when never set, not null.
        /// </summary>
        private int m_geonameId;

        public int geonameId
        {

            get { return m_geonameId; }
            set { m_geonameId = value; }
        }

        /// <summary>
        /// String fields such as countrycode, name and wikipedia stay null until assigned.
        /// </summary>
        private string m_countrycode;

        public string countrycode
        {
            get { return m_countrycode; }
            set { m_countrycode = value; }
        }

        private string m_name;

        public string name
        {

            get { return m_name; }
            set { m_name = value; }
        }

        private string m_fclName;

        public string fclName
        {
            get { return m_fclName; }
            set { m_fclName = value; }
        }

        private string m_toponymName;

        public string toponymName
        {
            get { return m_toponymName; }
            set { m_toponymName = value; }
        }

        private string m_fcodeName;

        public string fcodeName
        {
            get { return m_fcodeName; }
            set { m_fcodeName = value; }
        }

        private string m_wikipedia;

        public string wikipedia
        {
            get { return m_wikipedia; }
            set { m_wikipedia = value; }
        }


        private double m_lat;

        public double lat
        {
            get { return m_lat; }
            set { m_lat = value; }
        }

        private string m_fcl;

        public string fcl
        {
            get { return m_fcl; }
            set { m_fcl = value; }
        }

        /// <summary>
        /// population is an int, so a missing value and a true zero both read as 0.
        /// </summary>
        private int m_population;

        public int population
        {
            get { return m_population; }
            set { m_population = value; }
        }

        private string m_fcode;

        public string fcode
        {
            get { return m_fcode; }
            set { m_fcode = value; }
        }
    }
}
