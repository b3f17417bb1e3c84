using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Интерфейс фабрики проксей камеральных проверок
    /// </summary>
    public interface ICheckProxyFactory
    {
        /// <summary>
        /// Создать проксю камеральной проверки по коду на языке script
        /// </summary>
        /// <param name="script">Код камеральной проверки на языке script</param>
        /// <param name="assemblyName">Название сборки.</param>
        /// <param name="environmentTransformNames">Имена контроллеров из Transform.config</param>
        /// <returns>Проксю проверки</returns>
        IDeclarationCheck GetScriptCheck(string script, string assemblyName, IEnumerable<string> environmentTransformNames);
        
        /// <summary>
        /// Создать проксю камеральной проверки из сборки
        /// </summary>
        /// <param name="checkClassName">Имя проверки</param>
        /// <param name="environmentTransformNames">Имена контроллеров из Transform.config</param>
        /// <returns>Проксю проверки</returns>
        IDeclarationCheck GetInCodeCheck(string checkClassName, IEnumerable<string> environmentTransformNames);
    }
}
