namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Адрес сервера ИОН ОН: хост и порт.
    /// </summary>
    public class IonAddressInfo : IIonAddressInfo
    {
        public IonAddressInfo(string host, string port)
        {
            IonServerHost = host;
            IonServerPort = port;
        }

        /// <summary>
        /// Хост ИОН ОН.
        /// </summary>
        public string IonServerHost { get; set; }

        public string IonServerPort { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(IonServerPort) ? IonServerHost : IonServerHost + ":" + IonServerPort;
        }
    }
}
