/*
 * Generic forwarders to StreamExtension that let the helpers be called on any stream subtype; each
 * one passes its arguments through unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Utility.Extensions.StreamExtensions
{
    /// <summary>
    /// The stream helpers of <see cref="StreamExtension"/> for files that import only this namespace.
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// The default 81920-byte buffer, the optional progress callback and the optional halt
        /// check all go straight to StreamExtension.StreamCopyTo.
        /// </summary>
        public static void StreamCopyTo<TStream>(this TStream source, Stream target, int bufferSize = 81920,
            Action<int> progressReportCallback = null, Func<bool> isHalted = null) where TStream : Stream
        {
            StreamExtension.StreamCopyTo(source, target, bufferSize, progressReportCallback, isHalted);
        }

        public static byte[] ReadAllBytes<TStream>(this TStream stream) where TStream : Stream
        {
            return StreamExtension.ReadAllBytes(stream);
        }

        public static void WriteData<TStream>(this TStream stream, byte[] data) where TStream : Stream
        {
            StreamExtension.WriteData(stream, data);
        }

        public static void WriteData<TStream>(this TStream stream, Stream source) where TStream : Stream
        {
            StreamExtension.WriteData(stream, source);
        }

        public static Stream AsStream<TBytes>(this TBytes data) where TBytes : class, IEnumerable<byte>
        {
            // A byte[] is passed as is; any other byte sequence is first copied into a new array.
            // For example, a List<byte> of three bytes becomes a three-byte array.
            return StreamExtension.AsStream(data as byte[] ?? new List<byte>(data).ToArray());
        }
    }
}
