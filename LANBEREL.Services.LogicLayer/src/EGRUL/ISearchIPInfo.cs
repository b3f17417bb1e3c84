/*
 * Exposes a search result entry through the read-only ISearchIPInfo interface. The internal
 * SearchIPInfo behind it stores the five strings given to its constructor. Dates stay raw strings,
 * so nothing is parsed or validated here.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;

namespace LANBEREL.Services.LogicLayer.EGRUL {
    public interface ISearchIPInfo {
        string FIO { get; }
        string Inn { get; }
        string Ogrn { get; }
        string OgrnDate { get; }
        string EndDate { get; }
    }

    /// <summary>
    /// The fields are protected rather than readonly, so only a derived class could change values
    /// after construction.
    /// </summary>
    internal class SearchIPInfo : ISearchIPInfo {
        protected string _fio;

        protected string _inn;

        protected string _ogrn;

        protected string _ogrnDate;

        protected string _endDate;

        /// <summary>
        /// The argument order puts inn before ogrn, the reverse of SearchQueryOrgInfo's
        /// constructor; all are strings, so a swap compiles.
        /// </summary>
        public SearchIPInfo(string fio, string inn, string ogrn, string ogrnDate, string endDate) {
            _fio = fio;
            _inn = inn;
            _ogrn = ogrn;
            _ogrnDate = ogrnDate;
            _endDate = endDate;
        }

        #region ISearchIPInfo Members

        public string FIO {
            get {
                return _fio;
            }
        }

        public string Inn {
            get {
                return _inn;
            }
        }

        public string Ogrn {
            get {
                return _ogrn;
            }
        }

        public string OgrnDate {
            get {
                return _ogrnDate;
            }
        }

        public string EndDate {
            get {
                return _endDate;
            }
        }

        #endregion
    }
}
