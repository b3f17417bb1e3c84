/*
 * Demo-mode unit-of-work factory that adds no members to CalviNiaUoWFactory, so it behaves as its
 * base.
 */
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.CalviNia.DAL.Implementation.UoWFactory;

namespace LANBEREL.CalviNia.DAL.ImplementationDemo.UoWFactory
{
    /// <summary>
    /// Фабрика единиц работы РПН в демо-режиме.
    /// </summary>
    public class CalviNiaDemoUoWFactory : CalviNiaUoWFactory
    {
        /// <summary>
        /// Settings only reach the base constructor.
        /// </summary>
        public CalviNiaDemoUoWFactory(IApplicationSettingsService settings)
            : base(settings)
        {
        }
    }
}
