using LANBEREL.Utility.Reflection;

namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет расширения файлов.
    /// </summary>
    public enum FileExtension
    {
        /// <summary>
        /// Двоичный файл.
        /// </summary>
        [EnumDescription(".bin")]
        Bin,

        /// <summary>
        /// Файл msg
        /// </summary>
        [EnumDescription(".msg")]
        Msg,

        /// <summary>
        /// Zip-архив
        /// </summary>
        [EnumDescription(".zip")]
        Zip,

        /// <summary>
        /// Файл с изображением (открепленной) подписи
        /// </summary>
        [EnumDescription(".sig")]
        Sig
    }
}
