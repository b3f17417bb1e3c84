/*
 * Base for the strategies that pair workers with controls inside a SelectingWorkerSection.
 * Subclasses implement PrepareMergeInfo and call the two helpers here to produce WorkerMergeInfo
 * records. One helper wraps a control already on the form and sets IsExistingControl to true. The
 * other builds a new control from the section's template, numbered by a start position, and does
 * not set that flag. The flag later decides which controls still have to be added to their
 * section.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormBuild;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge;

namespace LANBEREL.WpfFormEngine.Services
{
    abstract class BasePrepareControlStrategy : IPrepareControlStrategy
    {
        public abstract IEnumerable<WorkerMergeInfo> PrepareMergeInfo(IDictionary<SelectingWorkerSection, IEnumerable<DependencyObject>> SectionWithContainers, IEnumerable<IShortWorkerInfo> workers, ViewMode viewMode);

        /// <summary>
        /// Wraps a control that already sits on the form; the cast to UIElement throws if
        /// targetControl is not one.
        /// </summary>
        protected virtual WorkerMergeInfo GetMergeInfoToExistControl(IShortWorkerInfo worker, SelectingWorkerSection workerSection, DependencyObject targetControl)
        {
            return new WorkerMergeInfo { Worker = worker, Control = (UIElement)targetControl, WorkerSection = workerSection, IsExistingControl = true };
        }

        /// <summary>
        /// The new control is built from the template found for workerSection, and startAddPosition
        /// numbers it: position 3 is passed to FillSectionInfo and, as the text "3", to Rename with
        /// the section name.
        /// </summary>
        protected virtual WorkerMergeInfo GetMergeInfoInNewControl(IShortWorkerInfo worker, SelectingWorkerSection workerSection, DependencyObject controlTemplate, int startAddPosition)
        {
            //Не нужна копия темплейта быть не может так как
            //один шаблон уже использован и в нем мы поменяем атрибуты.
            FrameworkElement resultTemplate = (NavigationHelper.GetTemplate(controlTemplate as UIElement, workerSection) as FrameworkElement);
            //резолвим вложеные темплейты и переименовываем все таблицы и секции запрашивая
            //корректный номер
            var elementBuilder = new ElementBuilder<FrameworkElement>();
            var control =
                elementBuilder.InitBuilder(resultTemplate)
                .FillSectionInfo(startAddPosition)
                .Rename(workerSection.Name, Convert.ToString(startAddPosition))
                .DropSelection()
                .GetResult();
            //нужно для соотнесения необходимых значений - costs
            if (control is ExSection)
            {
                // Only ExSection results go through FormFunctionHelper.InitTemplates; any other
                // control type is returned as built.
                FormFunctionHelper.InitTemplates(control);
            }

            return new WorkerMergeInfo { Worker = worker, Control = control, WorkerSection = workerSection };
        }
    }
}
