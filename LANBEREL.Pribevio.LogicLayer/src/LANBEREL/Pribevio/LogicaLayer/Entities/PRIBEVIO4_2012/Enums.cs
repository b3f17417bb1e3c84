namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2012
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TitleTypeUpoln
    {
        /// <remarks/>
        [XmlEnum("1")]
        Item1,

        /// <remarks/>
        [XmlEnum("2")]
        Item2,

        /// <remarks/>
        [XmlEnum("3")]
        Item3,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TitleTypeQUART_NUM
    {
        /// <remarks/>
        [XmlEnum("3")]
        Item3,

        /// <remarks/>
        [XmlEnum("6")]
        Item6,

        /// <remarks/>
        [XmlEnum("9")]
        Item9,

        /// <remarks/>
        [XmlEnum("12")]
        Item12,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TitleTypeLIKV
    {
        /// <remarks/>
        [XmlEnum("0")]
        Item0,

        /// <remarks/>
        [XmlEnum("1")]
        Item1,
    }

    /// <summary>
    /// Тип Вид страхования
    /// </summary>
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TaxTypePart1
    {
        /// <remarks/>
        [XmlEnum("032")]
        Item032,

        /// <remarks/>
        [XmlEnum("041")]
        Item041,

        /// <remarks/>
        [XmlEnum("042")]
        Item042,

        /// <remarks/>
        [XmlEnum("043")]
        Item043,

        /// <remarks/>
        [XmlEnum("051")]
        Item051,

        /// <remarks/>
        [XmlEnum("061")]
        Item061,

        /// <remarks/>
        [XmlEnum("071")]
        Item071,

        /// <remarks/>
        [XmlEnum("081")]
        Item081,

        /// <remarks/>
        [XmlEnum("091")]
        Item091,

        /// <remarks/>
        [XmlEnum("101")]
        Item101,

        /// <remarks/>
        [XmlEnum("121")]
        Item121,

        /// <remarks/>
        [XmlEnum("131")]
        Item131,

        /// <remarks/>
        [XmlEnum("141")]
        Item141,

        /// <remarks/>
        [XmlEnum("151")]
        Item151,

        /// <remarks/>
        [XmlEnum("161")]
        Item161,
    }

    /// <summary>
    /// Тип Контрольное число
    /// </summary>
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TaxTypePart2
    {
        /// <remarks/>
        [XmlEnum("00")]
        Item00,

        /// <remarks/>
        [XmlEnum("01")]
        Item01,

        /// <remarks/>
        [XmlEnum("02")]
        Item02,

        /// <remarks/>
        [XmlEnum("03")]
        Item03,
    }

    /// <summary>
    /// Тип Номер корректировки
    /// </summary>
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    public enum TaxTypePart3
    {
        /// <remarks/>
        [XmlEnum("00")]
        Item00,

        /// <remarks/>
        [XmlEnum("01")]
        Item01,
    }
}
