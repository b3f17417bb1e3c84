/*
 * Builds IDeclarationCheck proxies, either for a check class named in code or for a script with
 * its assembly name. Each proxy gets the environment transform names and the container this
 * factory holds.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
namespace LANBEREL.Tax.Module.Factories
{
    internal class CheckProxyFactory : ICheckProxyFactory
    {
      /// <summary>
      /// Passed unchanged to every proxy this factory creates.
      /// </summary>
      private readonly IUnityContainer _container;

      public CheckProxyFactory(IUnityContainer container)
      {
          _container = container;
      }

      public IDeclarationCheck GetInCodeCheck(string checkClassName, IEnumerable<string> environmentTransformNames)
      {
          return new InCodeCheckProxy(checkClassName, environmentTransformNames, _container);
      }

      public IDeclarationCheck GetScriptCheck(string script, string assemblyName, IEnumerable<string> environmentTransformNames)
      {
          return new ScriptCheckProxy(script, assemblyName, environmentTransformNames, _container);
      }
    }
}
