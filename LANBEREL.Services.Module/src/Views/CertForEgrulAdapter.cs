/*
 * Wraps a company so that its CEO certificate's holder name, thumbprint and validity dates can be
 * shown and picked as read-only properties.
 */
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Services.Module.Views
{
    internal class CertForEgrulAdapter
    {
        private readonly ICompany _company;

        public CertForEgrulAdapter(ICompany company)
        {
            _company = company;
        }

        public ICompany Company
        {
            get { return _company; }
        }

        public string Subject
        {
            // Every property except Company dereferences CeoCertificate on each read, so the
            // company must have one set. The subject string is reduced to a person's name through
            // Helper.
            get { return Helper.GetFioFromNameComponent(_company.CeoCertificate.Subject); }
        }

        public string Thumbprint
        {
            get { return _company.CeoCertificate.Thumbprint; }
        }

        public System.DateTime DateFrom
        {
            get { return _company.CeoCertificate.NotBefore; }
        }

        public System.DateTime DateTo
        {
            get { return _company.CeoCertificate.NotAfter; }
        }
    }
}
