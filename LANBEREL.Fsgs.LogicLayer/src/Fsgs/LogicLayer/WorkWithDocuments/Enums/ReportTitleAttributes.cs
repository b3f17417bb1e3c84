/*
 * Keys for the fields of a report title. Each member is tagged with the StringValue name of its
 * field, such as okpo or inn. Several member names differ from their strings, for example
 * CompanyName for name, PostAddress for mailaddress and SettlementType for pos.
 */
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    public enum ReportTitleAttributes
    {
        [StringValue("okpo")]
        Okpo,
        [StringValue("name")]
        CompanyName,
        [StringValue("phone")]
        PhoneNumber,
        [StringValue("inn")]
        Inn,
        [StringValue("ogrn")]
        Ogrn,
        [StringValue("mailaddress")]
        PostAddress,
        [StringValue("responsible_fio")]
        ResponsibleFio,
        [StringValue("responsible_post")]
        ResponsiblePost,
        /// <summary>
        /// Email is the only member with two StringValue attributes, email and mail, so any code
        /// that reads these values must handle more than one.
        /// </summary>
        [StringValue("email"), StringValue("mail")]
        Email,
        [StringValue("date")]
        FillingDate,
        [StringValue("reg")]
        Reg,
        [StringValue("leader_fio")]
        LeaderFio,
        [StringValue("nreestr")]
        ReestrNumber,
        [StringValue("okato")]
        Okato,
        [StringValue("pos")]
        SettlementType,
        [StringValue("org_adress")]
        OrgAddress,
        [StringValue("org_type")]
        OrgType,
        [StringValue("document_cretaion_date")]
        DocCreationDate,
        [StringValue("okved")]
        Okved
    }
}
