/*
 * Creates address box view models and hands each one the repository and logger injected into the
 * factory, so every instance shares them. The overloads differ in whether a country code is
 * passed, whether a weak event listener is attached, and the lock flag. That flag is false unless
 * the five-argument overload supplies it.
 */
using FiasProxy;
using Microsoft.Practices.Prism.Logging;
using System.Windows;

namespace LANBEREL.Repository.UI
{
    /// <summary>
    /// Фабрика вьюмоделей адресного провайдера
    /// </summary>
    public class AddressBoxViewModelFactory : IAddressBoxViewModelFactory
    {
        private readonly IFiasRepository _fiasRepository;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Both dependencies are stored as given and reused for every view model this factory
        /// creates.
        /// </summary>
        public AddressBoxViewModelFactory(IFiasRepository fiasRepository, ILoggerFacade logger)
        {
            _fiasRepository = fiasRepository;
            _logger = logger;
        }

        /// <summary>
        /// Создает вьюмоделть адреса проживания
        /// </summary>
        public IAddressBoxViewModel CreateAddressBox()
        {
            return new AddressBoxViewModel(_fiasRepository,_logger);
        }
        /// <summary>
        /// Создает вьюмоделть адреса проживания
        /// </summary>
        public IAddressBoxViewModel CreateAddressBox(IWeakEventListener listener)
        {
            // The listener is registered through AddListener before the instance is returned, so
            // it is attached before the caller ever sees the view model.
            var result = new AddressBoxViewModel(_fiasRepository, _logger);
            result.AddListener(listener);
            return result;
        }
        /// <summary>
        /// Создает вьюмоделть адреса регистрации
        /// </summary>
        public IAddressBoxViewModel CreateAddressBox(uint countryCode)
        {
            // The country-code overloads pass false for the lock flag; only the last overload lets
            // the caller choose it.
            return new AddressBoxViewModel(countryCode, _fiasRepository,_logger, false);
        }
        /// <summary>
        /// Создает вьюмоделть адреса регистрации
        /// </summary>
        public IAddressBoxViewModel CreateAddressBox(uint countryCode, IWeakEventListener listener)
        {
            var result = new AddressBoxViewModel(countryCode, _fiasRepository, _logger, false);
            result.AddListener(listener);
            return result;
        }
        public IAddressBoxViewModel CreateAddressBox(uint countryCode, IWeakEventListener listener, bool needLockOnUsingKladr)
        {
            var result = new AddressBoxViewModel(countryCode, _fiasRepository, _logger, needLockOnUsingKladr);
            result.AddListener(listener);
            return result;
        }
    }
}
