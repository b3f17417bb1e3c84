/*
 * Runs a cameral check script stored as a manifest resource. It loads the named assembly, reads
 * the resource bytes, decodes them as Windows-1251 text and passes the text with the check
 * environment to the script engine. The engine's results become the check results. The document
 * and related documents are not read by this override.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.Practices.Unity;
using LANBEREL.CamLangEngineProxy;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Module
{
    class ScriptCheckProxy : BaseCheckProxy
    {
        #region Fields

        private string _scriptBodyName;
        private string _scriptAssemblyName;
        #endregion

        #region Constructors

        public ScriptCheckProxy(string script, string assemblyName, IEnumerable<string> environmentTransformNames, IUnityContainer container) : base(environmentTransformNames, container)
        {
            _scriptBodyName = script;
            _scriptAssemblyName = assemblyName;
        }

        #endregion
        #region BaseCheckProxy implementation

        protected override IEnumerable<ICameralCheckResult> InnerExecute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // When no assembly name was given, the script is looked up in "LANBEREL.Resources".
            var assembly = Assembly.Load(_scriptAssemblyName ?? "LANBEREL.Resources");
            // The resource name must match the manifest resource name exactly, including its
            // namespace prefix.
            var stream = assembly.GetManifestResourceStream(_scriptBodyName);
            var buffer = stream.ReadAllBytes();
            // Code page 1251 is used, so script resources must be stored in that encoding for
            // their text to decode correctly.
            var sourceText = Encoding.GetEncoding(1251).GetString(buffer);

            return CameralEngineProxy.RunScript(sourceText, env);
        }
        #endregion
    }
}
