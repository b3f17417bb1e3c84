/*
 * Read-only view of one ISignature for display. It gives the signer's name, position, company,
 * division, INN, OGRN, address and email as strings, plus an IsCorrect flag.
 */
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
    internal interface ISignInfoAdapter
    {
        ISignature AdaptedItem { get; }
        string SignerName { get; }
        string SignerPosition { get; }
        string SignerCompany { get; }
        string SignerDivision { get; }
        string SignerInn { get; }
        string SignerOgrn { get; }
        string SignerAddress { get; }
        string SignerEmail { get; }
        bool IsCorrect { get; }

        /// <summary>
        /// Повторно разбирает исходную подпись
        /// </summary>
        void Refresh();
    }
}
