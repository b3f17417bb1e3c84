using System;
using System.Runtime.InteropServices;
using System.Text;
using TORDALOR.Crypto.Intls;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Контекст криптопровайдера (HCRYPTPROV). Методы возвращают 0 или HRESULT ошибки.
    /// </summary>
    public class CCryptProv
    {
        private const uint CRYPT_VERIFYCONTEXT = 0xF0000000;

        /// <summary>
        /// Буфер имени контейнера: имена короче MAX_PATH.
        /// </summary>
        private const int NameBufferSize = 1024;

        internal IntPtr Handle { get; private set; }

        /// <summary>
        /// Контекст без контейнера - для перечисления контейнеров провайдера.
        /// </summary>
        public int InitVerifyContext(uint providerType, string providerName, uint flags)
        {
            return Acquire(null, providerName, providerType, flags | CRYPT_VERIFYCONTEXT);
        }

        /// <summary>
        /// Контекст контейнера ключа <paramref name="container"/>.
        /// </summary>
        public int Initialize(uint providerType, string container, string providerName, uint flags)
        {
            return Acquire(container, providerName, providerType, flags);
        }

        /// <summary>
        /// Строковый параметр провайдера (ANSI); для PP_ENUMCONTAINERS - имя очередного
        /// контейнера, ошибка - конец перечисления.
        /// </summary>
        public int GetParamLPSTR(uint param, out string value, uint flags)
        {
            value = null;
            var buffer = new byte[NameBufferSize];
            uint size = (uint)buffer.Length;
            if (!CryptoApi.CryptGetProvParam(Handle, param, buffer, ref size, flags)) return Marshal.GetHRForLastWin32Error();

            int length = Array.IndexOf(buffer, (byte)0, 0, (int)size);
            value = Encoding.Default.GetString(buffer, 0, length < 0 ? (int)size : length);
            return 0;
        }

        private int Acquire(string container, string providerName, uint providerType, uint flags)
        {
            Release();
            IntPtr handle;
            if (!CryptoApi.CryptAcquireContext(out handle, container, providerName, providerType, flags)) return Marshal.GetHRForLastWin32Error();
            Handle = handle;
            return 0;
        }

        private void Release()
        {
            if (Handle == IntPtr.Zero) return;
            CryptoApi.CryptReleaseContext(Handle, 0);
            Handle = IntPtr.Zero;
        }

        ~CCryptProv()
        {
            Release();
        }
    }

    /// <summary>
    /// Ключ пользователя в контейнере (HCRYPTKEY). Методы возвращают 0 или HRESULT ошибки.
    /// </summary>
    public class CCryptUserKey
    {
        private const uint KP_CERTIFICATE = 26;

        private IntPtr _handle;

        /// <summary>
        /// Контейнер держится, пока жив ключ.
        /// </summary>
        private CCryptProv _provider;

        /// <summary>
        /// Открывает ключ обмена (AT_KEYEXCHANGE) или подписи (AT_SIGNATURE) контейнера.
        /// </summary>
        public int Initialize(CCryptProv provider, uint keySpecification)
        {
            Release();
            IntPtr handle;
            if (!CryptoApi.CryptGetUserKey(provider.Handle, keySpecification, out handle)) return Marshal.GetHRForLastWin32Error();
            _handle = handle;
            _provider = provider;
            return 0;
        }

        /// <summary>
        /// Сертификат, записанный в контейнер вместе с ключом (KP_CERTIFICATE).
        /// </summary>
        public int GetCertificate(out byte[] certificate)
        {
            certificate = null;
            uint size = 0;
            if (!CryptoApi.CryptGetKeyParam(_handle, KP_CERTIFICATE, null, ref size, 0)) return Marshal.GetHRForLastWin32Error();

            var buffer = new byte[size];
            if (!CryptoApi.CryptGetKeyParam(_handle, KP_CERTIFICATE, buffer, ref size, 0)) return Marshal.GetHRForLastWin32Error();
            Array.Resize(ref buffer, (int)size);
            certificate = buffer;
            return 0;
        }

        private void Release()
        {
            if (_handle == IntPtr.Zero) return;
            CryptoApi.CryptDestroyKey(_handle);
            _handle = IntPtr.Zero;
            _provider = null;
        }

        ~CCryptUserKey()
        {
            Release();
        }
    }
}
