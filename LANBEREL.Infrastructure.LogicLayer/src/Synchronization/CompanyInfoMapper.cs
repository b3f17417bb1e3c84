/*
 * Converts company data between the local ICompany entity and the sync service's CompanyInfo DTO,
 * in both directions. MapCompanyToInfo fills an outgoing CompanyInfo and also copies in the CEO
 * certificate's raw data and thumbprint. MapInfoToCompany writes a server CompanyInfo back onto
 * the company. In both directions a null address on the source clears the target's address, but
 * null codes leave the target's codes as they were.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities.Company;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using Address = LANBEREL.Infrastructure.DAL.Entities.Address;
using CodesCompany = LANBEREL.Infrastructure.DAL.Entities.Company.CodesCompany;
using SyncAddress = LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService.Address;
using SyncCodesCompany = LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService.CodesCompany;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
    internal class CompanyInfoMapper
    {
        #region Implementation 
        /// <summary>
        /// Fills info from company and certificate by plain field copies. Callers in this document
        /// always pass a fresh CompanyInfo, so fields not set here keep the DTO's defaults.
        /// </summary>
        public void MapCompanyToInfo(ICompany company, CompanyInfo info, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            // The certificate supplies both the raw bytes and the thumbprint, so the server gets
            // the full certificate and not just its identifier.
            info.CeoCertificateRawData = certificate.RawData;
            info.CeoThumbprint = certificate.Thumbprint;
            info.CompanyFullName = company.CompanyFullName;
            info.CompanyShortName = company.CompanyShortName;
            info.FirstName = company.FirstName;
            info.InnString = company.InnString;
            info.LastName = company.LastName;
            info.MiddleName = company.MiddleName;
            info.OgrnString = company.OgrnString;
            info.TaxpayerType = company.TaxpayerType;
            info.RepresentativeMode = company.RepresentativeMode;            
            if (company.Address != null)
            {
                // An existing DTO address object is reused and updated in place; one is created
                // only when info has none yet.
                SyncAddress infoAddress = info.Address == null ? new SyncAddress() : info.Address;
                IAddress address = company.Address;
                infoAddress.City = address.City;
                infoAddress.House = address.House;
                infoAddress.Housing = address.Housing;
                infoAddress.Locality = address.Locality;
                infoAddress.Office = address.Office;
                infoAddress.Postcode = address.Postcode;
                infoAddress.Region = address.Region;
                infoAddress.RegionCode = address.RegionCode;
                infoAddress.Street = address.Street;
                info.Address = infoAddress;
            }
            else
            {
                // A company without an address sends a null address, so any address already on
                // info is dropped, not kept.
                info.Address = null;
            }
            
            
            info.PhoneNumber = company.PhoneNumber;
            // Codes are replaced only when the company has them; with null codes, info.Codes keeps
            // whatever it already held.
            if (company.Codes != null)
            {
                info.Codes = new SyncCodesCompany()
                {
                    OKATO = company.Codes.OKATO,
                    OKDP = company.Codes.OKDP,
                    OKFS = company.Codes.OKFS,
                    OKOGU = company.Codes.OKOGU,
                    OKOPF2 = company.Codes.OKOPF2,
                    OKOPF5 = company.Codes.OKOPF5,
                    OKTMO = company.Codes.OKTMO,
                    OKVED = company.Codes.OKVED,
                };
            }           
        }
        /// <summary>
        /// Applies server data onto an existing company entity, changing it in place. Certificate
        /// raw data is not copied back; only the thumbprint may be.
        /// </summary>
        public void MapInfoToCompany(ICompany company, CompanyInfo info)
        {
            
            // RepresentativeMode is set first because the check below reads
            // company.RepresentativeMode, so it must test the incoming value and not the old one.
            company.RepresentativeMode = info.RepresentativeMode;
            if (company.RepresentativeMode != LANBEREL.Repository.Enums.RepresentativeModeEnum.None)
            {
                // With mode None, the company keeps its current CeoCertificateThumbprint rather
                // than taking the server's value.
                company.CeoCertificateThumbprint = info.CeoThumbprint;                
            }
            company.CompanyFullName = info.CompanyFullName;
            company.CompanyShortName = info.CompanyShortName;
            company.FirstName = info.FirstName;
            company.InnString = info.InnString;
            company.LastName = info.LastName;
            company.MiddleName = info.MiddleName;
            company.OgrnString = info.OgrnString;
            company.TaxpayerType = info.TaxpayerType;
            if (info.Address != null)
            {
                SyncAddress infoAddress = info.Address;
                // The company's own Address object is updated when present, so other holders of
                // that reference see the new values; otherwise a new DAL Address is created.
                IAddress address = company.Address ?? new Address();
                address.City = infoAddress.City;
                address.House = infoAddress.House;
                address.Housing = infoAddress.Housing;
                address.Locality = infoAddress.Locality;
                address.Office = infoAddress.Office;
                address.Postcode = infoAddress.Postcode;
                address.Region = infoAddress.Region;
                address.RegionCode = infoAddress.RegionCode;
                address.Street = infoAddress.Street;
                company.Address = address;
            }
            else
            {
                // A server record without an address removes the company's address.
                company.Address = null;
            }

            company.PhoneNumber = info.PhoneNumber;
            if (info.Codes != null)
            {
                // The company gets a new CodesCompany object, not an update of the old one. If
                // info.Codes is null, the existing company codes stay untouched.
                company.Codes = new CodesCompany()
                {
                    OKATO = info.Codes.OKATO,
                    OKDP = info.Codes.OKDP,
                    OKFS = info.Codes.OKFS,
                    OKOGU = info.Codes.OKOGU,
                    OKOPF2 = info.Codes.OKOPF2,
                    OKOPF5 = info.Codes.OKOPF5,
                    OKTMO = info.Codes.OKTMO,
                    OKVED = info.Codes.OKVED,
                };
            }
            
        }
        #endregion
    }
}
