/*
 * Pairs an error's description with the name of its file.
 */
namespace LANBEREL.Fsgs.Repository.Infrastructure
{
    public class ErrorInfo
    {
        public string Description { get; set; }
        public string FileName { get; set; }
    }
}
