using System;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// What a check sees: the declaration under check, the related declarations and the run's
    /// parameters.
    /// </summary>
    public interface IEnviroment
    {
        /// <summary>
        /// One declaration that satisfies the predicate, or null when there is none.
        /// </summary>
        IDeclarationInfo GetDeclaration(Func<IDeclarationInfo, bool> predicate);

        IEnumerable<IDeclarationInfo> GetDeclarations(Func<IDeclarationInfo, bool> predicate);

        /// <summary>
        /// The parameter's value, or null when the environment has no such parameter.
        /// </summary>
        object GetParameter(string name);

        /// <summary>
        /// Text of the dialog in which the user picks one of several declarations.
        /// </summary>
        string SelectDocDialogText { get; set; }
    }
}
