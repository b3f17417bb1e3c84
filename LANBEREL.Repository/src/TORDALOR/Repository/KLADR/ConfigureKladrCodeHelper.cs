/*
 * Builds a classifier code string from a domain code, followed either by two zero digits or by a
 * four-digit padded street code plus two zero digits. The five-argument overload first picks the
 * most specific non-null domain level, then produces the same output the two-argument overload
 * would give for that domain and street.
 */
namespace TORDALOR.Repository.KLADR
{
    using System.Text;

    using TORDALOR.Repository.KLADR.Entities;

    public static class ConfigureKladrCodeHelper
    {
        public static string GetKladrCode(Domain selectedRegion, Domain selectedDistrict, Domain selectedCity, Domain selectedLocality, Street selectedStreet)
        {
            // Each later check overwrites the earlier ones, so the most specific non-null level
            // wins: locality over city, city over district, district over region.
            Domain selectedDomain = null;
            Street street = null;
            if (selectedRegion != null)
            {
                selectedDomain = selectedRegion;
            }

            if (selectedDistrict != null)
            {
                selectedDomain = selectedDistrict;
            }

            if (selectedCity != null)
            {
                selectedDomain = selectedCity;
            }

            if (selectedLocality != null)
            {
                selectedDomain = selectedLocality;
            }

            if (selectedStreet != null)
            {
                street = selectedStreet;
            }

            StringBuilder sb = new StringBuilder();
            // If all four domain arguments are null, selectedDomain stays null and this
            // dereference throws NullReferenceException.
            string domainCode = selectedDomain.Code.ToString();

            sb.Append(domainCode);

            if (street == null)
            {
                sb.Append(string.Format("{0:00}", 0));
            }
            else
            {
                // Example: domain code 123 with a numeric street code 45 gives "123" + "0045" +
                // "00" = "123004500". Without a street the same domain gives "12300".
                sb.Append(string.Format("{0:0000}", street.Code));
                sb.Append(string.Format("{0:00}", 0));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the same classifier code as the overload above from one selected domain plus the
        /// street.
        /// </summary>
        public static string GetKladrCode(Domain selectedDomain, Street selectedStreet)
        {
            StringBuilder sb = new StringBuilder();
            string domainCode = selectedDomain.Code.ToString();

            sb.Append(domainCode);

            if (selectedStreet == null)
            {
                sb.Append(string.Format("{0:00}", 0));
            }
            else
            {
                sb.Append(string.Format("{0:0000}", selectedStreet.Code));
                sb.Append(string.Format("{0:00}", 0));
            }

            return sb.ToString();
        }
    }
}
