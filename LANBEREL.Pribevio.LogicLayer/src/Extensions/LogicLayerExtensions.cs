/*
 * Maps a file name to a FileExtension value by matching its extension, leading dot included,
 * against each value's description, ignoring case under the current culture; a name without an
 * extension yields FileExtension.Zero.
 */
using System;
using System.IO;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pribevio.LogicLayer.Extensions
{
    public static class LogicLayerExtensions
    {
        public static FileExtension GetFileExtension(this string fileName)
        {
            var extension = FileExtension.Zero;

            if (Path.HasExtension(fileName))
            {
                extension = Path.GetExtension(fileName).FromDescription<FileExtension>(StringComparison.CurrentCultureIgnoreCase);
            }

            return extension;
        }       
    }
}
