/*
 * Lock record holding a string key and the UpdateLockType it applies to.
 */
namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class UpdateLockEntity : IUpdateLock
    {
        public string Key { get; set; }

        public UpdateLockType Type { get; set; }
    }
}
