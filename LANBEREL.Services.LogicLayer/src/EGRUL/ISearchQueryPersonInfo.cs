/*
 * Carries one person found by a search as read-only strings. The internal SearchQueryPersonInfo
 * copies its eight constructor arguments into protected fields, and each interface property
 * returns one of them unchanged. Nothing is parsed or checked, so EntryDate and GRN keep whatever
 * text they were given, and nulls pass through.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;

namespace LANBEREL.Services.LogicLayer.EGRUL {
    public interface ISearchQueryPersonInfo {
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string Inn { get; }
        string Ogrn { get; }
        string FullName { get; }
        string EntryDate { get; }
        string GRN { get; }
    }

    /// <summary>
    /// FullName is stored as given rather than built from the three name parts, so it can disagree
    /// with them.
    /// </summary>
    internal class SearchQueryPersonInfo : ISearchQueryPersonInfo {
        protected string firstNameField;

        protected string middleNameField;

        protected string lastNameField;

        protected string innField;

        protected string ogrnField;

        protected string fullNameField;

        protected string entryDateField;

        protected string gRNField;

        /// <summary>
        /// The name order here is first, middle, last, while the IEgrulSubsystem person searches
        /// take first, last, middle. All are strings, so mixing the two orders compiles but swaps
        /// the values.
        /// </summary>
        public SearchQueryPersonInfo(string firstName, string middleName, string lastName, string inn, string ogrn, string fullname, string entryDate, string grn) {
            firstNameField = firstName;
            middleNameField = middleName;
            lastNameField = lastName;
            innField = inn;
            ogrnField = ogrn;
            fullNameField = fullname;
            entryDateField = entryDate;
            gRNField = grn;
        }

        #region ISearchQueryPersonInfo Members

        public string FirstName {
            get {
                return firstNameField;
            }
        }

        public string MiddleName {
            get {
                return middleNameField;
            }
        }

        public string LastName {
            get {
                return lastNameField;
            }
        }

        public string Inn {
            get {
                return innField;
            }
        }

        public string Ogrn {
            get {
                return ogrnField;
            }
        }

        public string FullName {
            get {
                return fullNameField;
            }
        }

        public string EntryDate {
            get {
                return entryDateField;
            }
        }

        public string GRN {
            get {
                return gRNField;
            }
        }

        #endregion
    }
}
