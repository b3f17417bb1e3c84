/*
 * Postal address split into parts. ToString joins the non-empty parts with ", " in a fixed order
 * from postcode down to office, adding Russian abbreviations where a part is a bare value.
 */
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary> Адрес
    /// </summary>
    public class Address : BaseEntity, IAddress
    {
        public string Postcode { get; set; }

        public string RegionCode { get; set; }

        public string Region { get; set; }

        public string City { get; set; }

        public string Locality { get; set; }
        
        public string Street { get; set; }

        public string House { get; set; }

        public string Housing { get; set; }

        public string Office { get; set; }

        public string PlanningStructure { get; set; }

        public string IntracityArea { get; set; }

        public override string ToString()
        {
            var list = new List<string>();

            // The postcode wins. The region code is shown only when there is no postcode, padded
            // to two digits, so "7" becomes "регион 07".
            if (!Postcode.IsNullEmpty())
            {
                list.Add(Postcode);
            }
            else if (!RegionCode.IsNullEmpty()) 
            {
                list.Add($"регион {RegionCode.PadLeft(2, '0')}");
            }
            if (!Region.IsNullEmpty())
            {
                list.Add(Region);
            }
            if (!City.IsNullEmpty())
            {
                list.Add(City);
            }
            if (!Locality.IsNullEmpty())
            {
                list.Add(Locality);
            }
            if (!PlanningStructure.IsNullEmpty())
            {
                list.Add(PlanningStructure);
            }
            if (!IntracityArea.IsNullEmpty())
            {
                list.Add(IntracityArea);
            }
            if (!Street.IsNullEmpty())
            {
                list.Add(Street);
            }
            if (!House.IsNullEmpty())
            {
                // A house value containing a space is taken as already carrying its own label and
                // is added unchanged, e.g. "стр 5". A single word such as "12" becomes "д. 12".
                // Housing below follows the same rule with "к.".
                if (House.Split(' ').Length > 1)
                {
                    list.Add(House);
                }
                else
                {
                    list.Add($"д. {House}");
                }
            }
            if (!Housing.IsNullEmpty())
            {
                if (Housing.Split(' ').Length > 1)
                {
                    list.Add(Housing);
                }
                else
                {
                    list.Add($"к. {Housing}");
                }
            }
            if(!string.IsNullOrEmpty(Office))
            {
                // Office always gets the "кв." prefix, even when it already contains a space.
                list.Add($"кв. {Office}");
            }
            // When every part is empty the result is an empty string.
            return string.Join(", ", list.ToArray());
        }
    }
}
