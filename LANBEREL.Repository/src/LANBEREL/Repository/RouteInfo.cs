namespace LANBEREL.Repository
{
    /// <summary>
    /// Направление в налоговую: код инспекции, КПП и признак основного направления.
    /// </summary>
    public class RouteInfo
    {
        public bool isMain { get; set; }

        public string Kpp { get; set; }

        public string TaxCode { get; set; }
    }
}
