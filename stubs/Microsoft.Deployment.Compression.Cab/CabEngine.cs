// Stand-in replacement for the cabinet engine of Microsoft.Deployment.Compression.Cab: lists and
// unpacks the files of a single-volume cabinet (.cab) whose folders are stored uncompressed or
// MSZIP-compressed. Packing, multi-volume cabinets, Quantum and LZX are not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Microsoft.Deployment.Compression.Cab
{
    /// <summary>
    /// One file of a cabinet; Name is its path inside the cabinet.
    /// </summary>
    public class CabFileInfo
    {
        internal CabFileInfo(string name, int folderIndex, long folderOffset, long length)
        {
            Name = name;
            FolderIndex = folderIndex;
            FolderOffset = folderOffset;
            Length = length;
        }

        /// <summary>
        /// Name is the only public member of this stub's CabFileInfo. The library's CabFileInfo
        /// also exposes Length, LastWriteTime and Attributes. ReadCabinet reads the date, time and
        /// attributes of each file from the header and keeps none of them.
        /// </summary>
        public string Name { get; private set; }

        internal int FolderIndex { get; private set; }

        internal long FolderOffset { get; private set; }

        internal long Length { get; private set; }
    }

    /// <summary>
    /// Reads cabinets from seekable streams that hold the cabinet from position 0.
    /// </summary>
    public class CabEngine
    {
        private const uint CabinetSignature = 0x4643534D; // "MSCF"
        private const int FlagPreviousCabinet = 0x0001;
        private const int FlagNextCabinet = 0x0002;
        private const int FlagReservePresent = 0x0004;
        private const int AttributeNameIsUtf8 = 0x0080;
        private const int MaxHistory = 32768;

        public IList<CabFileInfo> GetFileInfo(Stream stream)
        {
            return ReadCabinet(stream).Files;
        }

        /// <summary>
        /// A new stream at position 0 with the content of the named file.
        /// </summary>
        public Stream Unpack(Stream stream, string fileName)
        {
            var cabinet = ReadCabinet(stream);
            CabFileInfo file = null;
            foreach (var candidate in cabinet.Files)
            {
                if (string.Equals(candidate.Name, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    file = candidate;
                    break;
                }
            }
            // A name that no file matches (compared case-insensitively) throws
            // FileNotFoundException in this stub. The library's CompressionEngine.Unpack(Stream,
            // string) returns null in that case, so callers that test the result for null never
            // see it here.
            if (file == null)
            {
                throw new FileNotFoundException("The cabinet has no file '" + fileName + "'.", fileName);
            }

            MemoryStream folderData = ReadFolder(stream, cabinet, cabinet.Folders[file.FolderIndex], file.FolderOffset + file.Length);
            if (folderData.Length < file.FolderOffset + file.Length)
            {
                throw new InvalidDataException("The cabinet ends inside file '" + fileName + "'.");
            }
            var result = new MemoryStream();
            result.Write(folderData.GetBuffer(), (int)file.FolderOffset, (int)file.Length);
            result.Position = 0;
            return result;
        }

        private sealed class Folder
        {
            public long DataOffset;
            public int DataBlockCount;
            public int CompressionType;
        }

        private sealed class Cabinet
        {
            public readonly List<Folder> Folders = new List<Folder>();
            public readonly List<CabFileInfo> Files = new List<CabFileInfo>();
            public int DataReserve;
        }

        private static Cabinet ReadCabinet(Stream stream)
        {
            var cabinet = new Cabinet();
            stream.Position = 0;
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            if (reader.ReadUInt32() != CabinetSignature)
            {
                throw new InvalidDataException("The stream is not a cabinet file.");
            }
            reader.ReadBytes(12);                      // reserved1, cbCabinet, reserved2
            long filesOffset = reader.ReadUInt32();
            reader.ReadBytes(6);                       // reserved3, versionMinor, versionMajor
            int folderCount = reader.ReadUInt16();
            int fileCount = reader.ReadUInt16();
            int flags = reader.ReadUInt16();
            reader.ReadBytes(4);                       // setID, iCabinet
            if ((flags & (FlagPreviousCabinet | FlagNextCabinet)) != 0)
            {
                throw new NotSupportedException("Cabinets that span several volumes are not supported.");
            }
            int folderReserve = 0;
            if ((flags & FlagReservePresent) != 0)
            {
                int headerReserve = reader.ReadUInt16();
                folderReserve = reader.ReadByte();
                cabinet.DataReserve = reader.ReadByte();
                reader.ReadBytes(headerReserve);
            }

            for (int i = 0; i < folderCount; i++)
            {
                var folder = new Folder();
                folder.DataOffset = reader.ReadUInt32();
                folder.DataBlockCount = reader.ReadUInt16();
                folder.CompressionType = reader.ReadUInt16() & 0x000F;
                reader.ReadBytes(folderReserve);
                cabinet.Folders.Add(folder);
            }

            stream.Position = filesOffset;
            for (int i = 0; i < fileCount; i++)
            {
                long length = reader.ReadUInt32();
                long folderOffset = reader.ReadUInt32();
                int folderIndex = reader.ReadUInt16();
                reader.ReadBytes(4);                   // date, time
                int attributes = reader.ReadUInt16();
                string name = ReadName(reader, (attributes & AttributeNameIsUtf8) != 0 ? Encoding.UTF8 : Encoding.Default);
                if (folderIndex >= folderCount)
                {
                    throw new NotSupportedException("File '" + name + "' continues from or into another cabinet.");
                }
                cabinet.Files.Add(new CabFileInfo(name, folderIndex, folderOffset, length));
            }
            return cabinet;
        }

        private static string ReadName(BinaryReader reader, Encoding encoding)
        {
            var bytes = new List<byte>();
            byte b;
            while ((b = reader.ReadByte()) != 0)
            {
                bytes.Add(b);
            }
            return encoding.GetString(bytes.ToArray());
        }

        /// <summary>
        /// Uncompressed data of the folder from its start, up to at least neededLength bytes.
        /// </summary>
        private static MemoryStream ReadFolder(Stream stream, Cabinet cabinet, Folder folder, long neededLength)
        {
            if (folder.CompressionType != 0 && folder.CompressionType != 1)
            {
                throw new NotSupportedException("Cabinet compression type " + folder.CompressionType + " (Quantum/LZX) is not supported.");
            }
            var output = new MemoryStream();
            var reader = new BinaryReader(stream, Encoding.ASCII, true);
            stream.Position = folder.DataOffset;
            for (int i = 0; i < folder.DataBlockCount && output.Length < neededLength; i++)
            {
                reader.ReadUInt32();                   // checksum
                int compressedSize = reader.ReadUInt16();
                int uncompressedSize = reader.ReadUInt16();
                reader.ReadBytes(cabinet.DataReserve);
                byte[] data = reader.ReadBytes(compressedSize);
                if (data.Length != compressedSize)
                {
                    throw new InvalidDataException("The cabinet data is truncated.");
                }
                if (folder.CompressionType == 0)
                {
                    output.Write(data, 0, data.Length);
                }
                else
                {
                    InflateMsZipBlock(data, output, uncompressedSize);
                }
            }
            return output;
        }

        /// <summary>
        /// An MSZIP block is "CK" and a deflate stream that may refer back into the last 32 KB the
        /// folder has produced. That history is put in front as a stored deflate block, so a plain
        /// DeflateStream can resolve those references; its bytes are then skipped.
        /// </summary>
        private static void InflateMsZipBlock(byte[] data, MemoryStream output, int uncompressedSize)
        {
            if (data.Length < 2 || data[0] != 'C' || data[1] != 'K')
            {
                throw new InvalidDataException("Bad MSZIP block signature.");
            }
            int historyLength = (int)Math.Min(output.Length, MaxHistory);
            var input = new MemoryStream(historyLength + data.Length + 3);
            if (historyLength > 0)
            {
                input.WriteByte(0);                    // not final, stored
                input.WriteByte((byte)historyLength);
                input.WriteByte((byte)(historyLength >> 8));
                input.WriteByte((byte)~historyLength);
                input.WriteByte((byte)(~historyLength >> 8));
                input.Write(output.GetBuffer(), (int)output.Length - historyLength, historyLength);
            }
            input.Write(data, 2, data.Length - 2);
            input.Position = 0;

            var buffer = new byte[historyLength + uncompressedSize];
            int read = 0;
            using (var inflater = new DeflateStream(input, CompressionMode.Decompress))
            {
                int count;
                while (read < buffer.Length && (count = inflater.Read(buffer, read, buffer.Length - read)) > 0)
                {
                    read += count;
                }
            }
            if (read != buffer.Length)
            {
                throw new InvalidDataException("An MSZIP block is shorter than its declared size.");
            }
            output.Write(buffer, historyLength, uncompressedSize);
        }
    }
}
