/*
 * Parameter store passed to attachment handlers, with entries keyed by a name and a type string.
 */
namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAttachmentsEnviron
    {
        object GetParam(string name, string type);
        P GetParam<P>(string name);
        void AddParam(string name, string type, object value);
        void AddParam<P>(string name, P value);
    }
}
