using System;
using System.Net;
using System.ServiceModel.Channels;

namespace SPS.Channels
{
    /// <summary>
    /// Привязка для обмена большими сообщениями по HTTP: текстовые SOAP 1.2 сообщения с
    /// WS-Addressing поверх HTTP-транспорта, с настройками прокси-сервера транспорта и
    /// ограничением длины массивов при чтении.
    /// </summary>
    public class WSHttpChunkingBinding : Binding
    {
        private readonly TextMessageEncodingBindingElement _encoding;
        private readonly HttpTransportBindingElement _transport;

        public WSHttpChunkingBinding()
        {
            _encoding = new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8);
            _transport = new HttpTransportBindingElement
            {
                MaxReceivedMessageSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue
            };
        }

        public override string Scheme
        {
            get { return _transport.Scheme; }
        }

        /// <summary>
        /// Использовать системный прокси-сервер
        /// </summary>
        public bool UseDefaultWebProxy
        {
            get { return _transport.UseDefaultWebProxy; }
            set { _transport.UseDefaultWebProxy = value; }
        }

        /// <summary>
        /// Адрес прокси-сервера
        /// </summary>
        public Uri ProxyAddress
        {
            get { return _transport.ProxyAddress; }
            set { _transport.ProxyAddress = value; }
        }

        /// <summary>
        /// Схема проверки подлинности на прокси-сервере
        /// </summary>
        public AuthenticationSchemes ProxyAuthenticationScheme
        {
            get { return _transport.ProxyAuthenticationScheme; }
            set { _transport.ProxyAuthenticationScheme = value; }
        }

        /// <summary>
        /// Максимальная длина массива при чтении сообщения
        /// </summary>
        public int MaxArrayLength
        {
            get { return _encoding.ReaderQuotas.MaxArrayLength; }
            set { _encoding.ReaderQuotas.MaxArrayLength = value; }
        }

        public override BindingElementCollection CreateBindingElements()
        {
            return new BindingElementCollection { _encoding, _transport };
        }
    }
}
