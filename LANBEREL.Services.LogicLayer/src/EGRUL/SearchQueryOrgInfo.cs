/*
 * Holds one organization search hit as five strings behind the read-only ISearchQueryOrgInfo. The
 * internal SearchQueryOrgInfo sets them once in its constructor, and its properties return them as
 * stored.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;

namespace LANBEREL.Services.LogicLayer.EGRUL {
    public interface ISearchQueryOrgInfo {
        string Ogrn { get; }
        string Inn { get; }
        string FullName { get; }
        string ShortName { get; }
        /// <summary>
        /// Status is kept as text rather than an enum, so no set of allowed values is enforced.
        /// </summary>
        string Status { get; }
    }

    internal class SearchQueryOrgInfo : ISearchQueryOrgInfo {
        protected string _ogrn;

        protected string _inn;

        protected string _fullName;

        protected string _shortName;

        protected string _status;

        /// <summary>
        /// Takes ogrn before inn, unlike SearchIPInfo; because the arguments are positional
        /// strings, a swap compiles silently.
        /// </summary>
        public SearchQueryOrgInfo(string ogrn, string inn, string fullname, string shortname, string status) {
            _ogrn = ogrn;
            _inn = inn;
            _fullName = fullname;
            _shortName = shortname;
            _status = status;
        }

        #region ISearchQueryOrgInfo Members

        public string Ogrn {
            get {
                return _ogrn;
            }
        }

        public string Inn {
            get {
                return _inn;
            }
        }

        public string FullName {
            get {
                return _fullName;
            }
        }

        public string ShortName {
            get {
                return _shortName;
            }
        }

        public string Status {
            get {
                return _status;
            }
        }

        #endregion
    }
}
