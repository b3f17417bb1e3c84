namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Запрос сертификата для проверки подписи входящих сообщений ИОН.
    /// </summary>
    public class IonInspectionCertificateQuery
    {
    }
}
