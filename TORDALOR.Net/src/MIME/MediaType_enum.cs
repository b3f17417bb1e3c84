using System;

namespace TORDALOR.Net.MIME
{
    /// <summary>
    /// Тип содержимого сущности (Content-Type). Флаги: вид (text, application) и подвид
    /// (plain, octet-stream); подвид включает бит своего вида.
    /// </summary>
    [Flags]
    public enum MediaType_enum
    {
        /// <summary>text/*; при записи дает text/plain.</summary>
        Text = 0x1,

        /// <summary>text/plain.</summary>
        Text_plain = Text | 0x100,

        /// <summary>text/plain.</summary>
        text_plain = Text_plain,

        /// <summary>application/*; при записи дает application/octet-stream.</summary>
        Application = 0x2,

        /// <summary>application/octet-stream.</summary>
        Application_octet_stream = Application | 0x200,

        /// <summary>application/octet-stream.</summary>
        application_OCTET_STREAM = Application_octet_stream,
    }

    /// <summary>
    /// Кодировка передачи тела (Content-Transfer-Encoding).
    /// </summary>
    public enum ContentTransferEncoding_enum
    {
        /// <summary>base64.</summary>
        Base64 = 1,

        /// <summary>base64.</summary>
        base64 = Base64,
    }

    /// <summary>
    /// Способ представления сущности (Content-Disposition).
    /// </summary>
    public enum ContentDisposition_enum
    {
        /// <summary>attachment: сущность - вложение.</summary>
        Attachment = 1,

        /// <summary>attachment: сущность - вложение.</summary>
        attachment = Attachment,
    }

    public static class MediaTypeExtensions
    {
        /// <summary>
        /// Тип содержит все биты <paramref name="mediaType"/>: text/plain содержит Text и
        /// Text_plain, text/html - только Text.
        /// </summary>
        public static bool Contains(this MediaType_enum value, MediaType_enum mediaType)
        {
            return (value & mediaType) == mediaType;
        }
    }
}
