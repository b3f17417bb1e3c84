using System.Collections.ObjectModel;
using TORDALOR.Net.MIME.Entities;

namespace TORDALOR.Net.MIME.Container
{
    /// <summary>
    /// Набор сущностей: части составного (multipart) тела или вложения письма.
    /// </summary>
    public class MimeEntityCollection : Collection<MimeEntity>
    {
    }
}
