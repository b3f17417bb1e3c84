using LANBEREL.Pribevio.DAL.Entities;
using System.Collections.Generic;

namespace LANBEREL.Pribevio.ControlRelationships.Services
{
    /// <summary>
    /// Two overloads: one for submitted documents, one for sick-leave certificates; both report
    /// problems as results rather than exceptions.
    /// </summary>
    public interface IControlRelationsService
    {
        /// <summary>
        /// Запускает выполнение проверок для указанного представленного документа.
        /// </summary>
        /// <param name="documentToCheck">Документ, для которого нужно осуществить проверки.</param>
        /// <returns>Коллекция результатов проверки.</returns>
        IEnumerable<IControlCheckResult> CheckRelationsFor(IDocument documentToCheck);

        /// <summary>
        /// Запускает выполнение проверок для указанного урученного листка.
        /// </summary>
        /// <param name="disabiltySheet">Листок, для которого нужно осуществить проверки.</param>
        /// <returns>Коллекция результатов проверки.</returns>
        IEnumerable<IControlCheckResult> CheckRelationsFor(IDisabiltySheet disabiltySheet);
    }
}
