/*
 * Holds four strings, a tax code and three KPP values, with no logic of its own.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Views
{
    public class ProcurationRouteInfo
    {
        public String TaxCode { get; set; }
        public String Kpp { get; set; }
        public String RepresentedKpp { get; set; }
        public String RepresentativeKpp { get; set; }
    }
}
