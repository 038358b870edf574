using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Garmedor.Sis.Sics.Interfaces.Sifs.Protocol
{
    // Binary frames of a Sifs file transfer (little-endian, strings length-prefixed UTF-8 as
    // BinaryWriter writes them). Every frame starts with the Int32 operation id and the
    // SifsOperationType byte; payload frames then hold the Int32 file offset (a 9-byte header)
    // and the bytes.

    [Serializable]
    public class SifsProtocolException : Exception
    {
        public SifsProtocolException(string message, Exception inner = null) : base(message, inner) { }
    }

    internal static class SifsFrame
    {
        public const int PayloadHeaderLength = 9;

        public static byte[] Write(int opId, SifsOperationType operation, Action<BinaryWriter> write = null)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(opId);
                writer.Write((byte)operation);
                write?.Invoke(writer);
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static void Read(byte[] data, Action<BinaryReader> read)
        {
            try
            {
                using (var reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
                {
                    reader.ReadInt32();
                    reader.ReadByte();
                    read(reader);
                }
            }
            catch (Exception ex) when (ex is EndOfStreamException || ex is IOException || ex is ArgumentException)
            {
                throw new SifsProtocolException("Invalid Sifs frame.", ex);
            }
        }
    }

    public class DownloadRequest
    {
        public int OpId { get; }
        public string FileId { get; }

        public DownloadRequest(int opId, string fileId)
        {
            OpId = opId;
            FileId = fileId;
        }

        public byte[] Serialize() => SifsFrame.Write(OpId, SifsOperationType.Download, w => w.Write(FileId));
    }

    public class DownloadResponse
    {
        public SifsErrorCode ErrorCode { get; private set; }
        public int FileLength { get; private set; }
        public string Checksum { get; private set; }

        public static DownloadResponse Deserialize(byte[] data)
        {
            var response = new DownloadResponse();
            SifsFrame.Read(data, r =>
            {
                response.ErrorCode = (SifsErrorCode)r.ReadByte();
                response.FileLength = r.ReadInt32();
                response.Checksum = r.ReadString();
            });
            return response;
        }
    }

    public class DownloadAck
    {
        public int OpId { get; }
        public SifsErrorCode ErrorCode { get; }

        public DownloadAck(int opId, SifsErrorCode errorCode)
        {
            OpId = opId;
            ErrorCode = errorCode;
        }

        public byte[] Serialize() => SifsFrame.Write(OpId, SifsOperationType.Download, w => w.Write((byte)ErrorCode));
    }

    public static class DownloadPayload
    {
        /// <summary>
        /// Writes the frame's bytes to the stream at the frame's offset; returns their count.
        /// </summary>
        public static int Unpack(byte[] data, Stream stream)
        {
            if (data.Length < SifsFrame.PayloadHeaderLength)
            {
                throw new SifsProtocolException("Invalid Sifs payload frame.");
            }
            stream.Position = BitConverter.ToInt32(data, 5);
            var length = data.Length - SifsFrame.PayloadHeaderLength;
            stream.Write(data, SifsFrame.PayloadHeaderLength, length);
            return length;
        }
    }

    public class UploadRequest
    {
        public int OpId { get; }
        public string FileId { get; }
        public int FileLength { get; }
        public string Checksum { get; }

        public UploadRequest(int opId, string fileId, int fileLength, string checksum)
        {
            OpId = opId;
            FileId = fileId;
            FileLength = fileLength;
            Checksum = checksum;
        }

        public byte[] Serialize() => SifsFrame.Write(OpId, SifsOperationType.Upload, w =>
        {
            w.Write(FileId);
            w.Write(FileLength);
            w.Write(Checksum);
        });
    }

    public class UploadResponse
    {
        public SifsErrorCode ErrorCode { get; private set; }

        public static UploadResponse Deserialize(byte[] data)
        {
            var response = new UploadResponse();
            SifsFrame.Read(data, r => response.ErrorCode = (SifsErrorCode)r.ReadByte());
            return response;
        }
    }

    public class UploadAck
    {
        public SifsErrorCode ErrorCode { get; private set; }

        public static UploadAck Deserialize(byte[] data)
        {
            var ack = new UploadAck();
            SifsFrame.Read(data, r => ack.ErrorCode = (SifsErrorCode)r.ReadByte());
            return ack;
        }
    }

    public static class UploadPayload
    {
        public const int ChunkSize = 64 * 1024;

        /// <summary>
        /// A frame buffer for one chunk, its header already holding the operation id.
        /// </summary>
        public static byte[] AllocateBuffer(int opId)
        {
            var buffer = new byte[SifsFrame.PayloadHeaderLength + ChunkSize];
            SifsFrame.Write(opId, SifsOperationType.Upload).CopyTo(buffer, 0);
            return buffer;
        }

        /// <summary>
        /// Reads the next chunk from the stream at offset into the buffer; returns its length.
        /// </summary>
        public static int Pack(byte[] buffer, int offset, Stream stream)
        {
            BitConverter.GetBytes(offset).CopyTo(buffer, 5);
            stream.Position = offset;
            return stream.Read(buffer, SifsFrame.PayloadHeaderLength, ChunkSize);
        }
    }

    public class AbortRequest
    {
        public int OpId { get; }

        public AbortRequest(int opId)
        {
            OpId = opId;
        }

        public byte[] Serialize() => SifsFrame.Write(OpId, SifsOperationType.Abort);
    }

    public static class SifsChecksum
    {
        /// <summary>
        /// SHA-256 of the rest of the stream, as upper-case hex.
        /// </summary>
        public static string Generate(Stream stream)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToHexString(sha.ComputeHash(stream));
            }
        }
    }
}
