/*
 * Sorts document and exchange enum members into families with switch statements that return a
 * fixed answer per member, and converts each PFRDocumentType into the coarser DocumentType. The
 * predicates are independent of one another, so a new PFRDocumentType member has to be decided in
 * each switch. Most predicates return false for an unlisted member, but IsAbonentInformationPack
 * and IsAbonentInformationFile return true and ConvertToDocumentType throws.
 */
namespace LANBEREL.Pfr.Repository.Extensions
{
    using System;
    using LANBEREL.Pfr.Repository.Enums;
    using System.Linq;
    using LANBEREL.Pfr.Repository.Helpers;

    /// <summary>
    /// Содержит функции расширения для типов, определенных в Pfr.Repository
    /// </summary>
    public static class RepositoryExtensions
    {
        /// <summary>
        /// Проверяет, входить ли <paramref name="documentType" /> в группы типов сведений абонентов
        /// </summary>
        public static bool IsAbonentInformationDocument( this DocumentType documentType )
        {
            // This is a LINQ Contains test against DocumentTypeClass.AbonentInformationTypes, so
            // the answer depends wholly on that collection's contents.
            return DocumentTypeClass.AbonentInformationTypes.Contains( documentType );
        }
        
        public static bool IsAbonentInformationFile(this PFRDocumentType type)
        {
            // Defined as the negation of IsLetterFile, so everything except Letter and
            // LetterAttachment counts, including None and Request.
            return !type.IsLetterFile();
        }

        public static bool IsAbonentInformationPack(this PFRDocumentType type)
        {
            // Differs from IsAbonentInformationFile only for Request, which gives false here and
            // true there; None gives true in both.
            switch(type)
            {
                case PFRDocumentType.Letter:
                case PFRDocumentType.LetterAttachment:
                case PFRDocumentType.Request:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// ADV_10 and ADV_11 both convert to PackageADV, but HasYear holds only for ADV_11.
        /// </summary>
        public static bool IsADV_10_11(this PFRDocumentType type)
        {
            switch (type)
            {
                case PFRDocumentType.ADV_10:
                case PFRDocumentType.ADV_11:
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// ADV_6_2 and ADV_6_3 both convert to PackageADV, but only ADV_6_2 is in HasYear and
        /// IsRsvAdvCombinedPack.
        /// </summary>
        public static bool IsADV_6(this PFRDocumentType type)
        {
            switch (type)
            {
                case PFRDocumentType.ADV_6_2:
                case PFRDocumentType.ADV_6_3:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The two DSV members convert to different DocumentType members, PackageDSV and ReestrDSV,
        /// and only DSV_reestr appears in HasYear and CanCheckPOPD.
        /// </summary>
        public static bool IsDSV(this PFRDocumentType type)
        {
            switch (type)
            {
                case PFRDocumentType.DSV_pack:
                case PFRDocumentType.DSV_reestr:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts only RSV_1, RSV_2 and the yearly RSV_1 members. RV_3 and the Part6 members give
        /// false, even though ConvertToDocumentType sends RV_3 to PackageRSV.
        /// </summary>
        public static bool IsRsv(this PFRDocumentType type)
        {
            switch(type)
            {
                case PFRDocumentType.RSV_1:
                case PFRDocumentType.RSV_2:
                case PFRDocumentType.RSV_1_2013:
                case PFRDocumentType.RSV_1_2014:
                case PFRDocumentType.RSV_1_2015:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Of the RSV members only RSV_1 and RSV_1_2013 qualify, together with ADV_6_2, SZV_6_1 and
        /// SZV_6_2; RSV_1_2014 and RSV_2 give false.
        /// </summary>
        public static bool IsRsvAdvCombinedPack(this PFRDocumentType type)
        {
            switch (type)
            {
                case PFRDocumentType.RSV_1:
                case PFRDocumentType.ADV_6_2:
                case PFRDocumentType.SZV_6_1:
                case PFRDocumentType.SZV_6_2:
                case PFRDocumentType.RSV_1_2013:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Request and AbonentInformationAttachment are not letter files here, and neither are
        /// SIoZP, SIoVMR and SIoRUN, which convert to DocumentType.LetterAttachment.
        /// </summary>
        public static bool IsLetterFile(this PFRDocumentType type)
        {
            switch (type)
            {
                case PFRDocumentType.Letter:
                case PFRDocumentType.LetterAttachment:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only for the members listed below. ADV_11 is included but ADV_10 is not, and none
        /// of the letter, request or notice members counts as having a year.
        /// </summary>
        public static bool HasYear(this PFRDocumentType type)
        {
            switch(type)
            {
                //все это части пачек
                case PFRDocumentType.SZV_4_1:
                case PFRDocumentType.SZV_4_2:
                case PFRDocumentType.ADV_11:
                case PFRDocumentType.DSV_reestr: // год+месяц
                case PFRDocumentType.RSV_1:
                case PFRDocumentType.ADV_6_2: // год+месяц
                case PFRDocumentType.SZV_6_1:
                case PFRDocumentType.SZV_6_2:
                case PFRDocumentType.SZV_6_3_ADV_6_4: // год+квартал
                case PFRDocumentType.RSV_2: // год+квартал
                case PFRDocumentType.SZV_6_4_ADV_6_5: // год+квартал
                case PFRDocumentType.RSV_1_2013:
                case PFRDocumentType.RSV_1_2014:
                case PFRDocumentType.RSV_1_2014_Part6:
                case PFRDocumentType.RSV_1_2015:
                case PFRDocumentType.RSV_1_2015_Part6:
                case PFRDocumentType.SZV_M:
                case PFRDocumentType.SZV_STAGE:
                case PFRDocumentType.SZV_KOR:
                case PFRDocumentType.SZV_ISH:
                case PFRDocumentType.ODV_1:
                case PFRDocumentType.SZV_TD:
                    return true;
                default:
                    return false;
            };
        }

        /// <summary>
        /// Both members here are also true under HasYear, so a month never appears without a year.
        /// </summary>
        public static bool HasMonth(this PFRDocumentType type)
        {
            switch(type)
            {
                //все это части пачек
                case PFRDocumentType.SZV_M:
                case PFRDocumentType.SZV_TD:
                    return true;
                default:
                    return false;
            };
        }

        /// <summary>
        /// A many-to-one mapping: for example, ADV_6_3 becomes PackageADV, SIoZP becomes
        /// LetterAttachment and PreRetirementRequest becomes Request. There is no default target,
        /// so each new member needs a case here or the call throws.
        /// </summary>
        public static DocumentType ConvertToDocumentType(this PFRDocumentType type)
        {
            switch(type)
            {
                case PFRDocumentType.ADV_10:
                case PFRDocumentType.ADV_11:
                case PFRDocumentType.ADV_6_2:
                case PFRDocumentType.ADV_6_3:
                    return DocumentType.PackageADV;
                
                case PFRDocumentType.DSV_pack:
                    return DocumentType.PackageDSV;

                case PFRDocumentType.DSV_reestr:
                    return DocumentType.ReestrDSV;

                case PFRDocumentType.Letter:
                    return DocumentType.Letter;

                // The three SIo members are grouped with letter attachments here even though
                // IsLetterFile is false for them.
                case PFRDocumentType.LetterAttachment:
                case PFRDocumentType.SIoZP:
                case PFRDocumentType.SIoVMR:
                case PFRDocumentType.SIoRUN:
                    return DocumentType.LetterAttachment;

                case PFRDocumentType.Request:
                case PFRDocumentType.PreRetirementRequest:
                    return DocumentType.Request;

                case PFRDocumentType.SZV_4_1:
                case PFRDocumentType.SZV_4_2:
                case PFRDocumentType.SZV_1:
                case PFRDocumentType.SZV_3:
                case PFRDocumentType.ADV_1:
                case PFRDocumentType.ADV_2:
                case PFRDocumentType.ADV_3:
                case PFRDocumentType.SZV_K:
                case PFRDocumentType.ADV_8:
                case PFRDocumentType.SZV_6_1:
                case PFRDocumentType.SZV_6_2:
                case PFRDocumentType.SZV_6_3_ADV_6_4:
                case PFRDocumentType.SPV_1:
                case PFRDocumentType.SZV_6_4_ADV_6_5:
                case PFRDocumentType.SPV_2:
                case PFRDocumentType.RSV_1_2014_Part6:
                case PFRDocumentType.RSV_1_2015_Part6:
                case PFRDocumentType.SZV_M:
                case PFRDocumentType.SZV_STAGE:
                case PFRDocumentType.SZV_KOR:
                case PFRDocumentType.SZV_ISH:
                case PFRDocumentType.ODV_1:
                case PFRDocumentType.SZV_TD:
                // ConnectStatement, DisconnectStatement and the two authority notification members
                // listed here also pass CanCheckPOPD.
                case PFRDocumentType.ConnectStatement:
                case PFRDocumentType.DisconnectStatement:
                case PFRDocumentType.AuthorityNotification:
                case PFRDocumentType.CancelAuthorityNotification:
                    return DocumentType.PackageIS;

                case PFRDocumentType.ZPF_SELECT_NPF:
                    return DocumentType.PackageZPF;

                case PFRDocumentType.ZVUK:
                    return DocumentType.PackageZVUK;

                case PFRDocumentType.AbonentInformationAttachment:
                    return DocumentType.AbonentInformationAttachment;

                case PFRDocumentType.RSV_1:
                case PFRDocumentType.RSV_2:
                case PFRDocumentType.RV_3:
                case PFRDocumentType.RSV_1_2013:
                case PFRDocumentType.RSV_1_2014:
                case PFRDocumentType.RSV_1_2015:
                    return DocumentType.PackageRSV;
                    
                // None is the only member mapped to Unknown; any unlisted member gets an
                // exception, not Unknown.
                case PFRDocumentType.None:
                    return DocumentType.Unknown;

                default:
                    // Reached for PreRetirementResponse, ServerConfirm, DeliveryNotice,
                    // RejectionNotice, FixErrorNotice, UnifiedVerificationProtocol, ReviewResult,
                    // every member valued 57 or more, and any undefined value cast to the enum.
                    throw new System.InvalidOperationException(String.Format("No convertion from PFRDocumentType to DocumentType: {0}", type));
            }
        }

        /// <summary>
        /// A fixed list of form and statement members; letters, the RSV members, ADV_10 and ADV_11
        /// give false.
        /// </summary>
        public static bool CanCheckPOPD(this PFRDocumentType type )
        {
            switch (type)
            {
                case PFRDocumentType.SZV_ISH:
                case PFRDocumentType.SZV_KOR:
                case PFRDocumentType.SZV_STAGE:
                case PFRDocumentType.SZV_M:
                case PFRDocumentType.SZV_K:
                case PFRDocumentType.ODV_1:
                case PFRDocumentType.SZV_TD:
                case PFRDocumentType.ADV_1:
                case PFRDocumentType.ADV_2:
                case PFRDocumentType.DSV_reestr:
                case PFRDocumentType.ADV_3:
                case PFRDocumentType.ConnectStatement:
                case PFRDocumentType.DisconnectStatement:
                case PFRDocumentType.AuthorityNotification:
                case PFRDocumentType.CancelAuthorityNotification:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Request is the only member that passes here; every other value falls through the switch
        /// to false.
        /// </summary>
        public static bool CanCheckByXsd(this PFRDocumentType type )
        {
            switch(type)
            {
                case PFRDocumentType.Request:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only these three ExchangeType members count as requests; Query and InformationRequest
        /// give false.
        /// </summary>
        public static bool IsRequest(this ExchangeType type)
        {
            switch(type)
            {
                case ExchangeType.CoordinationFIOandSNILS:
                case ExchangeType.PaymentsClarification:
                case ExchangeType.PreRetirementRequest:
                    return true;
                default:
                    return false;
            }
        }

    }
}
