/*
 * One received file name with its signatures, each written as a repeated ЭЦППолФайл element with
 * no wrapper.
 */
using System;
using System.Collections.Generic;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    public sealed class FileWithSignaturesXml
    {
        public FileWithSignaturesXml()
        {
            this.FileName = String.Empty;
            // Starts empty rather than null, which writes no signature elements.
            this.Signatures = new List<String>();
        }

        [XmlAttribute("ИмяПостФайла")]
        public String FileName { get; set; }

        [XmlElement("ЭЦППолФайл")]
        public List<String> Signatures { get; set; }
    }
}
