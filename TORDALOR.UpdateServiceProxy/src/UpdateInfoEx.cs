// Data contract of the update server's client (the program's own client code): the update of a program component.
using System.Runtime.Serialization;

namespace TORDALOR.UpdateServiceProxy.Common
{
    /// <summary>
    /// Описание обновления компонента программы на сервере
    /// </summary>
    [DataContract]
    public class UpdateInfoEx : UpdateInfo
    {
    }
}
