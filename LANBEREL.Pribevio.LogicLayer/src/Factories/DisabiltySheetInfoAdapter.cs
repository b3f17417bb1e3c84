/*
 * Plain mutable holder for a person's and a disability sheet's details, filled by
 * DisabiltySheetInfoFactory from either supported sheet version.
 */
using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    public class DisabiltySheetInfoAdapter : IDisabiltySheetInfoAdapter
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }

        public string Patronymic { get; set; }
        public string INN { get; set; }        
        public string SNILS { get; set; }
        public DateTime Birthday { get; set; }
        public Gender Gender { get; set; }
        public string RegNumber { get; set; }
        public string Number { get; set; }
        public DateTime? IssueDate { get; set; }
        /// <summary>
        /// StartDate and EndDate come out null when the sheet has no treatment periods, or none of
        /// them has the date set.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string State { get; set; }
    }
}
