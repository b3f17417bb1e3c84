/*
 * Provides a single INotificationWork through GetCheckMailWork.
 */
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Work
{
    public interface IFsgsNotifyWorksSet
    {
        INotificationWork GetCheckMailWork { get; }
    }
}
