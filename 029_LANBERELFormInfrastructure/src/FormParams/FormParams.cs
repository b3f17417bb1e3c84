namespace LANBEREL.FormInfrastructure.FormParams
{
    /// <summary>
    /// Keys of the form parameter catalogues, grouped by area.
    /// </summary>
    public static class FormParams
    {
        public enum ContractorFormParams
        {
            providers,
            importers,
            contractorName,
            contractorInn,
            contractorKpp,
            contractorLicenses,
            contractorLicenseSerialNumber,
            contractorLicenseIssueDepartment,
            contractorLicenseIssueDate,
            contractorLicenseExpireDate,
            contractorInnIndividual
        }

        public enum Edo
        {
            recipientID,
            submiterID,
            numberBankAccount,
            bankName,
            bik,
            korrAccount,
            recipientPhoneNumber,
            recipientEmail,
            recipientOkpo,
            sellerXml
        }

        public enum Fsrar
        {
            licenses,
            activityAreas,
            licenseSeriesNumber,
            licenseIssueDate,
            licenseExpireDate,
            areaName,
            areaKpp,
            areaCountry,
            areaRegion,
            areaDistrict,
            areaCity,
            areaInhabitedLocality,
            areaStreet,
            areaPostcode,
            areaHouse,
            areaHousing,
            formCode,
            programmName,
            programmVersion,
            licenseTypeCode
        }

        public enum Pribevio
        {
            abonentfssregnumber,
            abonentAddress,
            version,
            registryInfoName,
            programmName,
            programmVersion,
            disabilitySheetState,
            creationDate,
            sent,
            sendDate,
            registerNumberForToday,
            isTicket,
        }

        public enum OrgCodes
        {
            OKTMO,
            OKVED,
            OKOPF,
            OKFS,
            OKPO,
            OKOGU,
            OKDP,
            OGRN,
            OKATO,
            SubordinationCode,
            HeadOrgRegNumber,
            PribevioDepartmentName
        }

        public enum Other
        {
            resources,
            guid,
            documentdate,
            programversion,
            documenttime
        }

        public enum PFR
        {
            pfrRegNumber,
            pfrPackNumber,
            pfrResultPackNumber,
            pfrOrgUnit,
            pfrUnitPackNumber,
            pfrDataSource,
            programName,
            programVersion,
            pfrDocumentEnviroment,
            pfrDocumentPhase,
            pfrReportingYear,
            /// <summary>
            /// The values jump to 25 here, so every later member carries an explicit number;
            /// inserting above would shift none of them, but inserting below shifts the rest.
            /// </summary>
            reportingQuarter,

            pfrRegistrationAddressType = 25,
            insurantName,
            pfrDepartmentNumber,
            pfrPackDate,
            pfrReportingMonth,
            programNameAndVersion,
            pfrAbonentInn,
            pfrDepartmentCode,
            pfrAbonentEmail,
            pfrDepartmentEmail,
            sender,
            recipient
        }

        public enum Talrefen
        {
            programmName,
            programmVersion
        }

        public enum Representative
        {
            representativeinn,
            representativekpp,
            representativename,
            representativeogrn,
            representativeIpFirstname,
            representativeIpLastname,
            representativeIpMiddlename,
            representativelawtype,
            representativeAddress,
            representativeFactAddress,
            representativeShortName,
            representativePhoneNumber,
            representativeEmail,
            representativeSnils,
            representativePfrRegNumber
        }

        public enum Shared
        {
            abonentinn,
            abonentkpp,
            abonentlawtype,
            abonentfullname,
            signerFirstName,
            signerLastName,
            signerPatronymic,
            documentid,
            /// <summary>
            /// The fixed values 9, 13, 14 and 21 set the numbers of the members after them; a
            /// member added between them must not make two members share a value.
            /// </summary>
            dictionaryWorkers = 9,
            reportingperiod = 13,
            reportingyear = 14,
            individualFirstName,
            individualLastName,
            individualPatronymic,
            abonentPhoneNumber,
            abonentShortName,
            moduleTypeName,
            quartnum = 21,
            yearnum ,
            abonentEmail,
            BIK,
            bankName,
            account,
            korrAccount,
            ceoPost,
            ceoFirstName,
            ceoLastName,
            ceoPatronymic,
            accountantFirstName,
            accountantLastName,
            accountantPatronymic,
            address,
            factAddress,
            snils,
            signerPost,
            companyIdentifier
        }

        public enum Sign
        {
            /// <summary>
            /// Numbering starts at 1, so default(Sign) is 0 and matches no member.
            /// </summary>
            certificateSerialNumber = 1,
            certificateOwner,
            certificateDateStart,
            certificateDateEnd,
            certificateIssuer,
            signInfos
        }

        public enum Tax
        {
            abonentisrep,
            relaytaxcode,
            relaytaxname,
            targettaxcode,
            targettaxname,
            taxType,
            taxSubtype,
            taxFinancialSecurityTypeCode,
            taxactivitycode,
            taxdeptcode,
            workactivitycode,
            signertype,
            order693Guid,
            canShowTaxpayerInfo,
            skeoSigners,
            skeoSignerLastName,
            skeoSignerFirstName,
            skeoSignerMiddleName,
            hasProcuration,
            selectedTaxRoutes,
            procurationDocumentName,
            hasAccountantCertificate,
            AccountantLastName,
            AccountantFirstName,
            AccountantMiddleName,
            VGTRKSet,
            VGTRKTitle,
            VGTRKName,
            CorrectionNumber,
            documentNumber,
            medoAbonent
        }

        public enum WorkerDictionaryParams
        {
            /// <summary>
            /// Each member has its own number, so reordering keeps the values, and 0 matches no
            /// field.
            /// </summary>
            FirstName = 1,
            LastName = 2,
            Patronymic = 3,
            Inn = 4,
            Status = 5,
            Birthday = 6,
            Citizenship = 7,
            IdDocDocumentType = 8,
            IdDocSeriesAndNumber = 9,
            IdDocGivenOutDepartmentName = 10,
            IdDocReceiptDate = 11,
            IdDocSeriesPart1 = 12,
            IdDocSeriesPart2 = 13,
            IdDocSerialNumber = 14,
            RegAdrRegion = 15,
            RegAdrDistrict = 16,
            RegAdrCity = 17,
            RegAdrInhabitedLocality = 18,
            RegAdrStreet = 19,
            RegAdrPostcode = 20,
            RegAdrHouse = 21,
            RegAdrHousing = 22,
            RegAdrApartment = 23,
            RegAdrForeignAddress = 24,
            RegAdrKladrCode = 25,
            ForeignAdrCountry = 26,
            ForeignAdrAddress = 27,
            SNILS = 28,
            IsFired = 29,
            Gender = 30,
            BP_City = 31,
            BP_Country = 32,
            BP_District = 33,
            BP_Region = 34,
            RealAdrApartment = 35,
            RealAdrCity = 36,
            RealAdrDistrict = 37,
            RealAdrHouse = 38,
            RealAdrHousing = 39,
            RealAdrInhabitedLocality = 40,
            RealAdrPostcode = 41,
            RealAdrRegion = 42,
            RealAdrStreet = 43,
            RealAdrKladrCode = 44,
            PhoneNumber = 45
        }
    }
}
