/*
 * Turns a string into Base64 text of its gzip-compressed UTF-8 bytes, prefixed by four bytes that
 * hold the uncompressed byte length, and turns such text back into the string. DecompressString
 * uses that prefix to size its output buffer, so it expects text in the layout CompressString
 * produces.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace XboxGamePassAndroidApp.Clases
{
    static class StringCompressor
    {
        public static string CompressString(string text)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            var memoryStream = new MemoryStream();
            // leaveOpen true keeps memoryStream usable after the gzip stream is disposed, and that
            // disposal flushes the final compressed block.
            using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
            {
                gZipStream.Write(buffer, 0, buffer.Length);
            }

            memoryStream.Position = 0;

            var compressedData = new byte[memoryStream.Length];
            memoryStream.Read(compressedData, 0, compressedData.Length);

            var gZipBuffer = new byte[compressedData.Length + 4];
            Buffer.BlockCopy(compressedData, 0, gZipBuffer, 4, compressedData.Length);
            // BitConverter writes the length in the machine's byte order, the same order ToInt32
            // reads it back in.
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gZipBuffer, 0, 4);
            return Convert.ToBase64String(gZipBuffer);
        }

        public static string DecompressString(string compressedText)
        {
            byte[] gZipBuffer = Convert.FromBase64String(compressedText);
            using (var memoryStream = new MemoryStream())
            {
                int dataLength = BitConverter.ToInt32(gZipBuffer, 0);
                memoryStream.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[dataLength];

                memoryStream.Position = 0;
                using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    // ReadExactly keeps reading until dataLength bytes have arrived, because a
                    // single Read may return fewer.
                    gZipStream.ReadExactly(buffer, 0, buffer.Length);
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }
    }
}
