// Members of the MsgService ServerAuthInfo contract that the authentication helper uses.
namespace LANBEREL.InfoServiceProxy.MsgService {
    
    public partial class ServerAuthInfo {
        /// <summary>Случайные данные сервера, которые подписывает клиент.</summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Random { get; set; }
        /// <summary>Отсоединенная подпись сервера под случайными данными клиента.</summary>
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] Signature { get; set; }
    }
}
