using System;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.DAL.Implementation.Enums
{
    /// <summary>
    /// TaxDataModel.DocumentFlags tábla Flags tulajdonságaként használt enum.
    /// </summary>
    [Flags]
    [FriendlyName(typeof(Resources.Tax.Text))]
    public enum DocumentFlags
    {
        #region Fields

        /// <summary>
        /// Nincs valódi értéke.
        /// </summary>
        None = 0x000000,

        /// <summary>
        /// Piszkos.
        /// </summary>
        Dirty = 0x000001,

        /// <summary>
        /// Alá van írva.
        /// </summary>
        Signed = 0x000002,

        /// <summary>
        /// Titkosítva van.
        /// </summary>
        Crypted = 0x000004,

        /// <summary>
        /// Törölve van.
        /// </summary>
        Deleted = 0x000008,

        /// <summary>
        /// El lett küldve.
        /// </summary>
        Sent = 0x000010,

        /// <summary>
        /// Meg lett fogadva.
        /// </summary>
        Received = 0x000020,

        /// <summary>
        /// Egyszer már várta a választ a rendszer az ide vonatkozó kérdésre.
        /// </summary>
        Waiting = 0x000040,

        /// <summary>
        /// Másodszor kérdeztük a rendszerrel, hogy lesz-e válasza ide vonatkozóan (opcionális).
        /// </summary>
        WaitingOptional = 0x000080,

        /// <summary>
        /// Hiba történt.
        /// </summary>
        Error = 0x8000000
        #endregion Fields
    }
}
