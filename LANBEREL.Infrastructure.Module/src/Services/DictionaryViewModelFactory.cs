/*
 * Creates dictionary view models on demand. Each one is bound to the named dictionary and the
 * single shared dictionary service, and the caller's error callback is passed through unchanged.
 */
using System;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.DictionaryRepository;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class DictionaryViewModelFactory : IDictionaryViewModelFactory
    {
        private ISerializableDictionaryService _dictionaryService;

        public DictionaryViewModelFactory(ISerializableDictionaryService dictionaryService)
        {
            _dictionaryService = dictionaryService;
        }

        public IDictionaryViewModel CreateDictionaryViewModel(string dictionaryName, Action<string> _showErrorAction)
        {
            return new DictionaryViewModel(dictionaryName, _dictionaryService, _showErrorAction);
        }
    }
}
