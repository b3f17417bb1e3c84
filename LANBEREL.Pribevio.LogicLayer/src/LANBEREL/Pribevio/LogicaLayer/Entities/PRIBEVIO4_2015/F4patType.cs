namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2015 {

    /// <remarks>Table 4.3 rows (F4PAT); no reader of this form version uses their values.</remarks>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class F4patType {
    }

    /// <remarks>Table 3.1 rows (F4INOST); no reader of this form version uses their values.</remarks>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class F4inostType {
    }
}
