using System.Windows;
using System.Windows.Controls;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.WPF;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Chooses the tree item template by the runtime type of the adapter; only DivisionAdapter and
    /// WorkerAdapter are recognised.
    /// </summary>
    internal class WorkerTreeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Возвращает или задает шаблон для подразделения
        /// </summary>
        public DataTemplate DivisionDataTemplate { get; set; }

        /// <summary>
        /// Возвращает или задает шаблон для сотрудника
        /// </summary>
        public DataTemplate WorkerDataTemplate { get; set; }

        /// <summary>
        /// Выбирает шаблон в соотвествии с типом переданного объекта
        /// </summary>
        /// <param name="item">
        /// Объект
        /// модели представления дерева организационной структуры
        /// </param>
        /// <param name="container">
        /// Контейнер
        /// </param>
        /// <returns>
        /// Шаблон для дерева организационной структуры
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Division is tested first, so an object that were both adapter types would get the
            // division template.
            if (item is DivisionAdapter)
            {
                return DivisionDataTemplate;
            }
            if (item is WorkerAdapter)
            {
                return WorkerDataTemplate;
            }
            // Any other item, including null, throws instead of falling back to a default
            // template, so every node type in the tree must be one of the two adapters.
            throw new Exception("Передан некорректный адаптер");
        }
    }
}
