/*
 * Holds the module, company, year and an open callback for creating a document, plus a
 * string-keyed bag of extra typed parameters that callers register and handlers read back.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ExternalCreateDocumentArg
    {

        public ExternalCreateDocumentArg(ModuleType module, ICompany company, Action<string> openAction, int year)
        {
            Module = module;
            _locator = new Dictionary<string, object>();
            OpenAction = openAction;
            Company = company;
            Year = year;
        }

        public ModuleType Module { get; private set; }

        public Action<string> OpenAction { get; private set; }

        public ICompany Company { get; private set; }

        public int Year { get; private set; }



        /// <summary>
        /// Values are stored as object, so value types are boxed and each read casts back to the
        /// requested type.
        /// </summary>
        private Dictionary<string, object> _locator;
        /// <summary>
        /// Writing an existing name replaces its value instead of throwing.
        /// </summary>
        public void RegistrateParam<T>(T value, string name)
        {
            _locator[name] = value;
        }

        public bool ContainsParam(string name)
        {
            return _locator.ContainsKey(name);
        }

        /// <summary>
        /// Returns default(T) for an unknown name, for example 0 for int; a stored value of another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public T GetParam<T>(string name)
        {
            if (ContainsParam(name))
            {
                return ((T)_locator[name]);
            }
            return default(T);
        }

    }
}
