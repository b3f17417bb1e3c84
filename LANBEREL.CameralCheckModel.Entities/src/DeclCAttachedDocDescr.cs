/*
 * Descriptor classes built on AbstractDocDescr. СпрКодПризн adds a code, an optional date and an
 * array of NormativeFile records whose fields are all strings. SprKgnd adds nothing, and
 * NonAttachedDoc extends it with an IsAttachedDoc flag.
 */
namespace LANBEREL.CameralCheckModel.Entities
{
    public class СпрКодПризн : AbstractDocDescr
    {
        public string PriznCode { get; set; }

        public System.DateTime? TOSD { get; set; }

        public NormativeFile[] NormativeFiles { get; set; }
    }

    public class NormativeFile
    {
        public string NumPP { get; set; }

        public string NameNormFile { get; set; }

        public string DateNormFile { get; set; }

        public string NumNormFile { get; set; }

        public string PrNormFile { get; set; }

        public string DocKND { get; set; }
    }

    public class NonAttachedDoc : SprKgnd
    {
        public bool IsAttachedDoc { get; set; }
    }

    public class SprKgnd : AbstractDocDescr
    {

    }
}
