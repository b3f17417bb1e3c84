namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Host and port of the information service; ToString gives the combined address the client
    /// connects to.
    /// </summary>
    public interface IIonAddressInfo
    {
        /// <summary>
        /// Порт ИОН ОН.
        /// </summary>
        string IonServerPort { get; set; }

        /// <summary>
        /// Возвратить строковое представление класса адреса.
        /// </summary>
        /// <returns>
        /// Строковое представление <see cref="System.Uri"/>, например "ion.fsrar.ru:9000". 
        /// </returns>
        string ToString();
    }
}
