/*
 * A handler that computes a T from an attachments environment.
 */
namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IFunctionProxy<T>
    {
        T Execute(IAttachmentsEnviron environment);
    }
}
