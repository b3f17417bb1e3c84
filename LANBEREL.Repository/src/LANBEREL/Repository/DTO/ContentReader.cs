/*
 * Appends content fetched in chunks to a seekable stream, resuming from the stream's current
 * length. Each request passes the byte count already held as the offset, and the loop ends when a
 * reply reports zero remaining bytes. Cancellation is checked before each request and returns with
 * partial data left in the stream.
 */
using System;
using System.IO;

namespace LANBEREL.Repository.DTO
{
    public class ContentReader
    {
        public void ReadContent(Stream targetStream, Func<long, IContentDTO> readFromServiceFunc, Func<bool> checkIsCancelledFunc = null)
        {
            long offset = targetStream.Length;
            targetStream.Position = targetStream.Length;
            
            bool isRead;
            do
            {
                if (checkIsCancelledFunc != null && checkIsCancelledFunc())
                    return;

                IContentDTO file = readFromServiceFunc(offset);
                targetStream.Write(file.Content, 0, file.Content.Length);
                offset = targetStream.Length;

                isRead = file.RemainingBytesCount == 0;
            }
            while (!isRead);
        }
    }
}
