/*
 * Carries a finished container's file name together with its encrypted bytes.
 */
namespace LANBEREL.Fsrar.Transport
{
    public class PackageDTO
    {
        public string ContainerName { get; set; }

        public byte[] ContainerData { get; set; }
    }
}
