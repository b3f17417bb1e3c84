/*
 * Declares Prism events for the ordered-statement list and an internal Egrul request event. The
 * request payload, EgrulRequestArg, records in Type which kind of request or result it carries.
 * That Type is fixed by the constructor overload used. Subscribers should read Type to know which
 * result property was filled, since the other result properties stay null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Events
{
    /// <summary>
    /// Payload is the DocumentQueryParam built from the filter.
    /// </summary>
    public class EgrulOrderStatementFilterChanged : CompositePresentationEvent<DocumentQueryParam>
    {
    }
    /// <summary>
    /// Payload identifies the deleted statement through IOgrn.
    /// </summary>
    public class EgrulOrderStatementDeleted : CompositePresentationEvent<IOgrn>
    {
    }

    /// <summary>
    /// Payload is untyped object, so subscribers must cast it themselves.
    /// </summary>
    public class EgrulOrderStatementCompleted : CompositePresentationEvent<object>
    { }

    /// <summary>
    /// Internal, so only code in this assembly can publish or subscribe.
    /// </summary>
    internal class EgrulRequestEvent : CompositePresentationEvent<EgrulRequestArg>
    {
    }

    internal enum RequestType
    {
        StartRequest,
        ResultRequest,
        IndividualResultRequest,
        ResultIPRequest
    }

    internal class EgrulRequestArg
    {
        /// <summary>
        /// Start request with no results; IsIPRequest keeps its default of false.
        /// </summary>
        public EgrulRequestArg(System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            Type = RequestType.StartRequest;
            RequestCert = requestCert;

        }

        /// <summary>
        /// Start request where the caller sets the IP flag explicitly.
        /// </summary>
        public EgrulRequestArg(bool _isIPRequest, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            Type = RequestType.StartRequest;
            IsIPRequest = _isIPRequest;
            RequestCert = requestCert;

        }

        /// <summary>
        /// Only Result is set; IndividualResult and ResultIP stay null. A bare null first argument
        /// is ambiguous among the three IEnumerable overloads and needs a cast.
        /// </summary>
        public EgrulRequestArg(IEnumerable<ISearchQueryOrgInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            Type = RequestType.ResultRequest;
            Result = result;
            RequestCert = requestCert;

        }

        /// <summary>
        /// Only IndividualResult is set.
        /// </summary>
        public EgrulRequestArg(IEnumerable<ISearchQueryPersonInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            Type = RequestType.IndividualResultRequest;
            IndividualResult = result;
            RequestCert = requestCert;

        }

        /// <summary>
        /// Only ResultIP is set, and IsIPRequest is forced to true.
        /// </summary>
        public EgrulRequestArg(IEnumerable<ISearchIPInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            Type = RequestType.ResultIPRequest;
            IsIPRequest = true;
            ResultIP = result;
            RequestCert = requestCert;

        }

        public RequestType Type { get; private set; }
        public IEnumerable<ISearchQueryOrgInfo> Result { get; private set; }
        public IEnumerable<ISearchQueryPersonInfo> IndividualResult { get; private set; }
        public IEnumerable<ISearchIPInfo> ResultIP { get; private set; }
        /// <summary>
        /// This is the only property with a public setter, so it can change after construction.
        /// </summary>
        public bool IsIPRequest { get; set; }
        /// <summary>
        /// Get-only; it is assigned in every constructor.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 RequestCert { get; }
    }
}
