/*
 * Each nested enum numbers its members from 0 in declaration order unless a value is given. Sign
 * and WorkerDictionaryParams start at 1, and PFR and Shared skip ranges. Members with the same
 * name in different enums are separate types with their own numbers, so a stored number means
 * something only together with its enum type.
 */
namespace LANBEREL.FormInfrastructure.FormParams
{
    /// <summary>
    /// Keys of the form parameter catalogues, grouped by area.
    /// </summary>
    public static class FormParams
    {
        /// <summary>
        /// Numbered 0 to 10 in declaration order: providers is 0 and importers is 1, and the single
        /// contractor fields run from contractorName at 2 to contractorInnIndividual at 10.
        /// Inserting a member shifts every value after it.
        /// </summary>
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

        /// <summary>
        /// Implicitly numbered 0 to 9. bankName and korrAccount also exist in Shared, but in a
        /// different type with other numbers: Edo.bankName is 3 and Edo.korrAccount is 5, while
        /// Shared.bankName is 25 and Shared.korrAccount is 27.
        /// </summary>
        public enum Edo
        {
            recipientID,
            submiterID,
            numberBankAccount,
            bankName,
            /// <summary>
            /// bik here is 4; Shared has a BIK member at 24, which differs in case and in type.
            /// </summary>
            bik,
            korrAccount,
            recipientPhoneNumber,
            recipientEmail,
            recipientOkpo,
            sellerXml
        }

        /// <summary>
        /// Numbered 0 to 19: the license fields take 0 to 4, the activity-area fields 5 to 15,
        /// formCode 16, programmName 17, programmVersion 18 and licenseTypeCode 19.
        /// </summary>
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

        /// <summary>
        /// Numbered 0 to 17 with no explicit values. The comma after the last member is allowed and
        /// changes nothing.
        /// </summary>
        public enum Pribevio
        {
            abonentfssregnumber,
            abonentAddress,
            version,
            registryInfoName,
            /// <summary>
            /// programmName is 4 here, Fsrar.programmName is 17 and Talrefen.programmName is 0, so
            /// the same-named keys never match when compared as numbers.
            /// </summary>
            programmName,
            programmVersion,
            disabilitySheetState,
            creationDate,
            sent,
            sendDate,
            registerNumberForToday,
            isTicket,

            /// <summary>
            /// This member, valued 12, has the same name as the sibling enum OrgCodes. Outside
            /// Pribevio, FormParams.OrgCodes names that enum type, so this member must be written
            /// as Pribevio.OrgCodes.
            /// </summary>
            OrgCodes,
            IsPutDoc,
            ImUid,
            PaperType,
            FormFileName,
            ConfirmMessage,
        }

        /// <summary>
        /// Numbered from OKTMO at 0 to PribevioDepartmentName at 11, in declaration order.
        /// </summary>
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

        /// <summary>
        /// resources is 0 and ComputerName is 5, so RandomNumber and ExternalCompanyIdentifier take
        /// 6 and 7.
        /// </summary>
        public enum Other
        {
            resources,
            guid,
            documentdate,
            programversion,
            documenttime,
            ComputerName,
            // Random number and the company identifier of an outside system.
            RandomNumber,
            ExternalCompanyIdentifier
        }

        /// <summary>
        /// Implicit numbering gives pfrRegNumber 0 through pfrReportingYear 10, and
        /// reportingQuarter 11.
        /// </summary>
        public enum PFR
        {
            pfrRegNumber,
            pfrPackNumber,
            pfrResultPackNumber,
            pfrOrgUnit,
            pfrUnitPackNumber,
            pfrDataSource,
            /// <summary>
            /// programName and programVersion are 6 and 7; programNameAndVersion below is a
            /// separate member with value 30.
            /// </summary>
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

            /// <summary>
            /// Numbering restarts here at 25, so 12 to 24 are unused. It then runs in declaration
            /// order to BirCode at 39, and a member inserted anywhere after this line shifts every
            /// value below it.
            /// </summary>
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
            recipient,
            PackNumberAndYear,
            REESeqNumber,
            BirCode
        }

        /// <summary>
        /// programmName is 0 and programmVersion is 1, unlike the members of the same names in
        /// Fsrar (17, 18) and Pribevio (4, 5).
        /// </summary>
        public enum Talrefen
        {
            programmName,
            programmVersion
        }

        /// <summary>
        /// Numbered 0 to 15 in declaration order, from representativeinn to ProcReviewComment.
        /// </summary>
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
            representativePfrRegNumber,
            // Comment on the review of the power of attorney.
            ProcReviewComment
        }

        /// <summary>
        /// Numbered from 0 in declaration order up to documentid at 7. Value 8 is skipped because
        /// dictionaryWorkers is fixed at 9.
        /// </summary>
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
            /// <summary>
            /// Fixing reportingperiod at 13 leaves 10 to 12 unused. reportingyear is 14, and
            /// individualFirstName follows implicitly at 15.
            /// </summary>
            reportingperiod = 13,
            reportingyear = 14,
            individualFirstName,
            individualLastName,
            individualPatronymic,
            abonentPhoneNumber,
            abonentShortName,
            moduleTypeName,
            /// <summary>
            /// moduleTypeName lands on 20, just below this fixed 21. One more member between
            /// reportingyear and quartnum would push moduleTypeName to 21 as well; C# allows
            /// duplicate enum values, so the clash would compile silently.
            /// </summary>
            quartnum = 21,
            /// <summary>
            /// From yearnum at 22, the numbering runs without a gap to InnerAddress at 40.
            /// </summary>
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
            companyIdentifier,
            // Address of the company inside the building.
            InnerAddress
        }

        /// <summary>
        /// signInfos ends at 6, one per member after the fixed 1.
        /// </summary>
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

        /// <summary>
        /// Implicitly numbered 0 to 49 in declaration order, so an inserted member shifts every
        /// later value, including AccountantSigned at 49.
        /// </summary>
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
            /// <summary>
            /// AccountantLastName, AccountantFirstName and AccountantMiddleName take 22 to 24. They
            /// are distinct from the lower-case accountant members of Shared, which differ in case,
            /// type and value (32 to 34).
            /// </summary>
            AccountantLastName,
            AccountantFirstName,
            AccountantMiddleName,
            VGTRKSet,
            VGTRKTitle,
            VGTRKName,
            CorrectionNumber,
            documentNumber,
            medoAbonent,
            // Keys the tax module fills under these names.
            MainRouteTaxCode,
            /// <summary>
            /// MainRouteTaxCode is 31, so this member is 32 and the list continues one by one from
            /// here.
            /// </summary>
            RelatedRouteTaxCode,
            TaxCode,
            TaxDescription,
            EncryptPublicKey,
            MainDocumentEncryptPublicKey,
            DockindH,
            DockindJ,
            DType,
            DecreeRegistration,
            DecreeRegistrationEmployeeFio,
            DecreeRegistrationEmployeePosition,
            SkeoSignerFio,
            PrintPath,
            IDAbonentSOED,
            DocumentHasRepresent,
            AttachmentTitle,
            AreIndividualsPresented,
            AccountantSigned
        }

        /// <summary>
        /// Values run from 1 to 130 with no gaps or repeats. A new member needs the next free
        /// number, 131, to keep that so.
        /// </summary>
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
            /// <summary>
            /// The registered-address fields take 15 to 25, ending with RegAdrKladrCode. The
            /// RealAdr fields below take 35 to 43 in alphabetical order, with their code at 44.
            /// </summary>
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
            /// <summary>
            /// The BP_ birth-place fields take 31 to 34, between Gender at 30 and the RealAdr
            /// block.
            /// </summary>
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
            PhoneNumber = 45,
            /// <summary>
            /// Fields of the worker sections of particular forms: АДВ-1 (Adv1_), АДВ-3 (Adv3_), the
            /// education document (EduDoc1_) and the INN application (Inn_).
            /// </summary>
            Adv1_BirthPlace_City = 46,
            Adv1_BirthPlace_Country = 47,
            Adv1_BirthPlace_District = 48,
            Adv1_BirthPlace_Region = 49,
            Adv1_Birthday = 50,
            Adv1_Citizenship = 51,
            Adv1_Contact_WorkPhone = 52,
            Adv1_FirstName = 53,
            Adv1_Gender = 54,
            Adv1_IdDoc_GivenOutDepartmentName = 55,
            Adv1_IdDoc_ReceiptDate = 56,
            Adv1_IdDoc_SerialNumber = 57,
            Adv1_IdDoc_SeriesPart1 = 58,
            Adv1_IdDoc_SeriesPart2 = 59,
            Adv1_IdDoc_Type = 60,
            Adv1_LastName = 61,
            Adv1_Patronymic = 62,
            Adv1_RealAdr_Apartment = 63,
            Adv1_RealAdr_City = 64,
            Adv1_RealAdr_District = 65,
            Adv1_RealAdr_House = 66,
            Adv1_RealAdr_Housing = 67,
            Adv1_RealAdr_InhabitedLocality = 68,
            Adv1_RealAdr_Postcode = 69,
            Adv1_RealAdr_Region = 70,
            Adv1_RealAdr_Street = 71,
            Adv1_RegAdr_Apartment = 72,
            Adv1_RegAdr_City = 73,
            Adv1_RegAdr_District = 74,
            Adv1_RegAdr_House = 75,
            Adv1_RegAdr_Housing = 76,
            Adv1_RegAdr_InhabitedLocality = 77,
            Adv1_RegAdr_Postcode = 78,
            Adv1_RegAdr_Region = 79,
            Adv1_RegAdr_Street = 80,
            /// <summary>
            /// The Adv3_ block spans 81 to 116. Unlike the Adv1_ block (46 to 80), it ends with its
            /// own SNILS field at 116.
            /// </summary>
            Adv3_BirthPlace_City = 81,
            Adv3_BirthPlace_Country = 82,
            Adv3_BirthPlace_District = 83,
            Adv3_BirthPlace_Region = 84,
            Adv3_Birthday = 85,
            Adv3_Citizenship = 86,
            Adv3_Contact_WorkPhone = 87,
            Adv3_FirstName = 88,
            Adv3_Gender = 89,
            Adv3_IdDoc_GivenOutDepartmentName = 90,
            Adv3_IdDoc_ReceiptDate = 91,
            Adv3_IdDoc_SerialNumber = 92,
            Adv3_IdDoc_SeriesPart1 = 93,
            Adv3_IdDoc_SeriesPart2 = 94,
            Adv3_IdDoc_Type = 95,
            Adv3_LastName = 96,
            Adv3_Patronymic = 97,
            Adv3_RealAdr_Apartment = 98,
            Adv3_RealAdr_City = 99,
            Adv3_RealAdr_District = 100,
            Adv3_RealAdr_House = 101,
            Adv3_RealAdr_Housing = 102,
            Adv3_RealAdr_InhabitedLocality = 103,
            Adv3_RealAdr_Postcode = 104,
            Adv3_RealAdr_Region = 105,
            Adv3_RealAdr_Street = 106,
            Adv3_RegAdr_Apartment = 107,
            Adv3_RegAdr_City = 108,
            Adv3_RegAdr_District = 109,
            Adv3_RegAdr_House = 110,
            Adv3_RegAdr_Housing = 111,
            Adv3_RegAdr_InhabitedLocality = 112,
            Adv3_RegAdr_Postcode = 113,
            Adv3_RegAdr_Region = 114,
            Adv3_RegAdr_Street = 115,
            Adv3_SNILS = 116,
            /// <summary>
            /// EduDoc1_ takes 117 to 120 and Inn_ takes 121 to 130; Inn_Snils at 130 is the highest
            /// number in use.
            /// </summary>
            EduDoc1_FirstName = 117,
            EduDoc1_INN = 118,
            EduDoc1_LastName = 119,
            EduDoc1_Patronymic = 120,
            Inn_Birthday = 121,
            Inn_Citizenship = 122,
            Inn_FirstName = 123,
            Inn_Gender = 124,
            Inn_IdDoc_SeriesNumber = 125,
            Inn_IdDoc_Type = 126,
            Inn_LastName = 127,
            Inn_Number = 128,
            Inn_Patronymic = 129,
            Inn_Snils = 130
        }
    }
}
