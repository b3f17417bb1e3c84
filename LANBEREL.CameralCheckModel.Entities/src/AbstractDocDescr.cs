/*
 * Plain data holder: DocCode and DecArchNum strings plus a nullable int corrNumber, shared by the
 * descriptor types built on it.
 */
namespace LANBEREL.CameralCheckModel.Entities
{
    public class AbstractDocDescr
    {
        public string DocCode { get; set; }

        public string DecArchNum { get; set; }

        public int? corrNumber { get; set; }
    }
}
