/*
 * Request argument in which the company is fixed at construction. TaxationSystem and OtherTaxes
 * are settable and stay null until they are assigned.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestTaxationSystemArg : EventArgs
    {
        /// <summary>
        /// The company is stored as given and is not checked for null.
        /// </summary>
        public RequestTaxationSystemArg(ICompany company)
        {
            Compnay = company;
        }

        public ICompany Compnay { get; private set; }

        /// <summary>
        /// Requsted taxation system
        /// </summary>
        public IEnumerable<TaxationSystemEnum> TaxationSystem { get; set; }

        /// <summary>
        /// Requsted other taxes
        /// </summary>
        public IEnumerable<OtherTaxesEnum> OtherTaxes { get; set; }
    }
}
