/*
 * Stands in for the EGRUL subsystem without contacting any service. The search and download
 * methods build made-up results in memory and hand them to the caller's callback after a random
 * delay. The status, signed-statement and PDF methods throw instead. Each start method fills a
 * list with records whose numbers come from the shared Random through GetRandomDigits, then passes
 * the list to ImitateRequestDelay, which schedules the callback on a background task and returns
 * at once. Every start method returns an empty string, and the stop and subscribe methods do
 * nothing, so callbacks already scheduled still fire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Resources.Egrul;

namespace LANBEREL.Services.LogicLayer.EGRUL
{
    public class EgrulSubsystemDemo : IEgrulSubsystem
    {
        /// <summary>
        /// Shared by the number helpers and by the delay calculation; one instance is created per
        /// subsystem object.
        /// </summary>
        protected Random _rnd;

        public EgrulSubsystemDemo()
        {
            _rnd = new Random();
        }

        public EgrulQueryStatus GetQueryStatus(Int64 queryIdentifier, X509Certificate2 clientCert)
        {
            // No query status exists in this implementation, so any caller reaching this gets an
            // exception with a fixed message, as with the other throwing methods below.
            throw new Exception("В демо версии недоступно");
        }

        public String StartSearchQueryAsync(
            String name,
            String regionCode,
            Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            // Ten records numbered 0 to 9 are produced whatever the name; regionCode is ignored
            // and the caller's name is passed unchanged as the fourth argument of every record.
            var result = new List<ISearchQueryOrgInfo>();
            for (var i = 0; i < 10; ++i)
            {
                result.Add(new SearchQueryOrgInfo(GetRandomOgrn(), GetRandomInn(), $"ООО Ромашка{i}", name, String.Empty));
            }

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchQueryAsync(
            IInn inn,
            String name,
            String regionCode,
            Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchQueryOrgInfo>();
            // Exactly one record is returned, keeping the caller's INN and pairing it with a
            // random 13-digit OGRN; inn must be non-null because its StringRepresentation is read
            // here.
            result.Add(new SearchQueryOrgInfo(GetRandomOgrn(), inn.StringRepresentation, "ООО Ромашка", name, String.Empty));

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchQueryAsync(
            IOgrn ogrn,
            String name,
            String regionCode,
            Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler,
            X509Certificate2 clientCert)
        { 
            var result = new List<ISearchQueryOrgInfo>();
            // Mirror of the INN overload: the given OGRN is kept and a random 10-digit INN is
            // generated.
            result.Add(new SearchQueryOrgInfo(ogrn.StringRepresentation, GetRandomInn(), "ООО Ромашка", name, String.Empty));

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchQueryAsync(
            String firstName,
            String lastName,
            String middleName,
            IInn inn,
            String regionCode,
            Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchQueryPersonInfo>();
            // The record receives the names in first, middle, last order, unlike the parameter
            // order, and the current local time formatted with the current culture as its date
            // string.
            result.Add(new SearchQueryPersonInfo(firstName, middleName, lastName, inn.StringRepresentation, GetRandomOgrn(), "ООО Ромашка", DateTime.Now.ToString(), String.Empty));

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchQueryAsync(
            String firstName,
            String lastName,
            String middleName,
            String regionCode,
            Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchQueryPersonInfo>();
            // Without an INN, ten records are produced, each with its own random INN and OGRN but
            // the same caller-supplied names.
            for (var i = 0; i < 10; ++i)
            {
                result.Add(new SearchQueryPersonInfo(firstName, middleName, lastName, GetRandomInn(), GetRandomOgrn(), $"ООО Ромашка{i}", DateTime.Now.ToString(), String.Empty));
            }

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchIPQueryAsync(
            IInn inn,
            Action<IEnumerable<ISearchIPInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchIPInfo>();
            // The date pair is now and one year from now, both formatted with the current culture;
            // the person name is a fixed string, not anything the caller passed.
            result.Add(new SearchIPInfo("Иванов Иван Иванович", inn.StringRepresentation, GetRandomOgrn(), DateTime.Now.ToString(), DateTime.Now.AddYears(1).ToString()));

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchIPQueryAsync(
            IOgrn ogrn,
            Action<IEnumerable<ISearchIPInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchIPInfo>();
            // Same shape as the INN overload, keeping the given OGRN and generating the INN.
            result.Add(new SearchIPInfo("Иванов Иван Иванович", GetRandomInn(), ogrn.StringRepresentation, DateTime.Now.ToString(), DateTime.Now.AddYears(1).ToString()));

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        public String StartSearchIPQueryAsync(
            String firstName,
            String lastName,
            String middleName,
            String regionCode,
            Action<IEnumerable<ISearchIPInfo>> resultsHandler,
            X509Certificate2 clientCert)
        {
            var result = new List<ISearchIPInfo>();
            for (var i = 0; i < 10; ++i)
            {
                // The full name is joined as first, last, middle with single spaces, so an empty
                // middleName leaves a trailing space.
                result.Add(new SearchIPInfo($"{firstName} {lastName} {middleName}", GetRandomInn(), GetRandomOgrn(), DateTime.Now.ToString(), DateTime.Now.AddYears(1).ToString()));
            }

            ImitateRequestDelay(result, resultsHandler);

            return String.Empty;
        }

        /// <summary>
        /// Does nothing: handlers already scheduled by ImitateRequestDelay are not cancelled and
        /// will still be invoked.
        /// </summary>
        public void StopActiveSerachQueries()
        {
        }

        public Int64 QueryStatementWithSignaturesByInn(String inn, X509Certificate2 clientCert)
        {
            throw new Exception("В демо версии недоступно");
        }

        public Int64 QueryStatementWithSignaturesByOgrn(String ogrn, X509Certificate2 clientCert)
        {
            throw new Exception("В демо версии недоступно");
        }

        public Byte[] DownloadStatementWithSignaturesPDF(Int64 queryIdentifier, X509Certificate2 clientCert)
        {
            throw new Exception("В демо версии недоступно");
        }

        public String DownloadStatementAsync(IOgrn ogrn, OrderedStatementFormat format, Action<Byte[]> resultsHandler, X509Certificate2 clientCert)
        {
            // Both overloads ignore the identifier and format and deliver the same embedded
            // resource bytes through the delayed callback.
            ImitateRequestDelay(Files.LorviTecStatement, resultsHandler);

            return String.Empty;
        }

        public String DownloadStatementAsync(String Inn, OrderedStatementFormat format, Action<Byte[]> resultsHandler, X509Certificate2 clientCert)
        {
            ImitateRequestDelay(Files.LorviTecStatement, resultsHandler);

            return String.Empty;
        }

        public void StopDownloads()
        {
        }

        public CompanyData GetCompanyInfoFromXMLStatement(string inn)
        {
            // Returns a new CompanyData with default contents for any inn, including null.
            return new CompanyData();
        }

        /// <summary>
        /// The callback is not stored, so nothing is ever reported to it.
        /// </summary>
        public void SubscribeToError(Action<Exception, String, X509Certificate2> onError)
        {
        }

        /// <summary>
        /// Generic so one helper serves organisation, person, IP and byte-array results; it returns
        /// immediately and the handler later runs on a thread-pool thread, not the caller's.
        /// </summary>
        private void ImitateRequestDelay<TQueryResults>(TQueryResults result, Action<TQueryResults> resultsHandleAction)
        {
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            // The wait is _rnd.Next(5) * 1000 ms, i.e. 0, 1, 2, 3 or 4 whole seconds; WaitOne ends
            // early only if the token is cancelled, and the source is local, so nothing outside
            // this method can cancel it.
            Task.Factory.StartNew(() => tokenSource.Token.WaitHandle.WaitOne(_rnd.Next(5) * 1000), tokenSource.Token).ContinueWith(t =>
            {
                // The continuation runs after the wait whether it timed out or not; the check
                // skips the handler only when the waiting task itself ended as cancelled.
                if (!t.IsCanceled)
                {
                    resultsHandleAction(result);
                }
            }, tokenSource.Token);
        }

        private string GetRandomOgrn()
        {
            // 13 digits, the length of an OGRN for legal entities.
            const Int32 OgrnLength = 13;

            return GetRandomDigits(OgrnLength);
        }

        private string GetRandomInn()
        {
            // 10 digits, the INN length for organisations.
            const Int32 InnLength = 10;

            return GetRandomDigits(InnLength);
        }

        /// <summary>
        /// Draws digitsCount independent digits 0 to 9 and concatenates them, so the result may
        /// start with 0 and is not checked against any number format; a count of 0 or less yields
        /// an empty string.
        /// </summary>
        private string GetRandomDigits(Int32 digitsCount)
        {
            StringBuilder sb = new StringBuilder();
            for (Int32 i = 1; i <= digitsCount; ++i)
            {
                sb.Append(_rnd.Next(10));
            }
            return sb.ToString();
        }
    }
}
