/*
 * Request description under an описание root: a numeric request code followed by two tax office
 * codes.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public sealed class IonQueryXml
    {
        public IonQueryXml()
        {
            this.TargetTaxDepartment = String.Empty;
            this.RelayTaxDepartment = String.Empty;
        }

        /// <summary>
        /// An Int32 is always written, so an unset code appears as 0.
        /// </summary>
        [XmlElement("кодЗапроса",
            Order = 1)]
        public Int32 ServiceCode { get; set; }

        [XmlElement("НОПоМестуПредставления",
            Order = 2)]
        public String RelayTaxDepartment { get; set; }

        [XmlElement("НОПоМестуНахождения",
            Order = 3)]
        public String TargetTaxDepartment { get; set; }
    }
}
