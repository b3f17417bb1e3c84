using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.FormBuild.ParamsSetter;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.Services.ResourcesService;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    /// <summary>
    /// Устанавливает параметры формы в ее элементы по конфигурации реквизитов: каждый реквизит
    /// называет элемент формы, ключ параметра, преобразование значения, значение по умолчанию и
    /// режимы формы, в которых он устанавливается.
    /// </summary>
    internal class FormParamsSetter : IFormParamsSetter
    {
        private static FormParamsSetter _instance;

        private readonly IFormParamsLoader _loader;
        private IRequisiteConfig _config;

        internal FormParamsSetter(IFormParamsLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// The setter over the form parameter configuration, loaded on first use.
        /// </summary>
        public static FormParamsSetter Instance
        {
            get { return _instance ?? (_instance = new FormParamsSetter(new FormParamsLoader())); }
        }

        private IRequisiteConfig Config
        {
            get { return _config ?? (_config = _loader.LoadConfiguration()); }
        }

        /// <summary>
        /// Sets the requisites that need no parameters: their default values.
        /// </summary>
        public void SetParams(DependencyObject form)
        {
            SetFormParams(form, new ParamsCatalog<object>());
        }

        public void SetFormParams(DependencyObject form, IParamsCatalog<object> formParams)
        {
            SetRequisites(form, formParams, null);
        }

        public void SetFormParams(DependencyObject form, IParamsCatalog<object> formParams, ViewMode mode)
        {
            SetRequisites(form, formParams, mode);
        }

        /// <summary>
        /// Sets only the requisites whose key is the given parameter.
        /// </summary>
        public void SetFormParam(object parameter, DependencyObject form, IParamsCatalog<object> formParams)
        {
            foreach (var info in Config.GetInfoForCatalog(formParams).Where(i => Equals(i.Key, parameter)))
            {
                SetRequisite(form, info, formParams);
            }
        }

        private void SetRequisites(DependencyObject form, IParamsCatalog<object> formParams, ViewMode? mode)
        {
            foreach (var info in Config.GetInfoForCatalog(formParams).Where(i => IsModeFit(i.SetMode, mode)))
            {
                SetRequisite(form, info, formParams);
            }

            foreach (var info in Config.ConfigurateItems.Where(i => IsModeFit(i.SetMode, mode)))
            {
                var setter = info.Configurate(formParams);
                if (setter == null)
                    continue;
                foreach (var target in FindTargets(form, info.TargetName))
                {
                    setter.setValueTo(target);
                }
            }
        }

        /// <summary>
        /// The catalog's value for the key, else the default value, goes through the converter into
        /// every element named by the requisite.
        /// </summary>
        private static void SetRequisite(DependencyObject form, IRequisiteInfo info, IParamsCatalog<object> formParams)
        {
            object value = formParams.Contains(info.Key)
                ? formParams.GetParameter(info.Key)
                : (info.DefaultValue == null ? null : info.DefaultValue.Value);
            if (info.Converter != null)
                value = info.Converter.Convert(value);

            foreach (var target in FindTargets(form, info.TargetName))
            {
                info.Setter.SetValue(target, value);
            }
        }

        private static IEnumerable<DependencyObject> FindTargets(DependencyObject form, string targetName)
        {
            return FormFunctionHelper.GetObjectChildrenByName(form, targetName);
        }

        /// <summary>
        /// A requisite for all modes always fits, as does any requisite when no mode is given.
        /// </summary>
        private static bool IsModeFit(RequisiteMode requisiteMode, ViewMode? mode)
        {
            if (requisiteMode == RequisiteMode.Allways || mode == null)
                return true;
            switch (requisiteMode)
            {
                case RequisiteMode.CreateNew:
                    return mode == ViewMode.CreateNew;
                case RequisiteMode.Edit:
                    return mode == ViewMode.Edit;
                case RequisiteMode.View:
                    return mode == ViewMode.View;
                default:
                    return false;
            }
        }
    }
}
