using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MOBI
{
    /// <summary>
    /// Reads the headers of a Mobipocket book (.mobi, .prc): the Palm database header,
    /// its first record with the MOBI header and, where there is one, the EXTH header.
    /// </summary>
    public class MOBIFormat
    {
        private const int PalmDatabaseHeaderLength = 78;
        private const int MobiHeaderStart = 16; // within the first record, after the PalmDOC header
        private const int ExthFlag = 0x40;

        public ExthHeaderFormat ExthHeader { get; private set; }

        public MOBIFormat(FileInfo fileInfo)
        {
            ExthHeader = new ExthHeaderFormat();
            byte[] record = ReadFirstRecord(fileInfo);
            if (record.Length < MobiHeaderStart + 116 || Encoding.ASCII.GetString(record, MobiHeaderStart, 4) != "MOBI")
                return;
            int mobiHeaderLength = ReadInt(record, MobiHeaderStart + 4);
            Encoding textEncoding = Encoding.GetEncoding(ReadInt(record, MobiHeaderStart + 12));
            if ((ReadInt(record, MobiHeaderStart + 112) & ExthFlag) != 0)
                ExthHeader.Read(record, MobiHeaderStart + mobiHeaderLength, textEncoding);
        }

        // the first record of the Palm database, or no bytes when the file is no Mobipocket book
        private static byte[] ReadFirstRecord(FileInfo fileInfo)
        {
            using (FileStream stream = fileInfo.OpenRead())
            {
                byte[] header = new byte[PalmDatabaseHeaderLength + 16];
                if (stream.Read(header, 0, header.Length) < header.Length || Encoding.ASCII.GetString(header, 60, 8) != "BOOKMOBI")
                    return new byte[0];
                int start = ReadInt(header, PalmDatabaseHeaderLength);
                int end = ReadShort(header, 76) > 1 ? ReadInt(header, PalmDatabaseHeaderLength + 8) : (int)stream.Length;
                byte[] record = new byte[Math.Max(0, Math.Min(end, stream.Length) - start)];
                stream.Position = start;
                stream.Read(record, 0, record.Length);
                return record;
            }
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        private static int ReadShort(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        public class ExthHeaderFormat
        {
            public List<ExthHeaderRecordFormat> Records { get; private set; }

            public ExthHeaderFormat()
            {
                Records = new List<ExthHeaderRecordFormat>();
            }

            // reads the EXTH header at the offset of the first record, stopping at the first record that runs past it
            internal void Read(byte[] record, int offset, Encoding textEncoding)
            {
                if (offset + 12 > record.Length || Encoding.ASCII.GetString(record, offset, 4) != "EXTH")
                    return;
                int count = ReadInt(record, offset + 8);
                int position = offset + 12;
                for (int i = 0; i < count && position + 8 <= record.Length; ++i)
                {
                    int length = ReadInt(record, position + 4);
                    if (length < 8 || position + length > record.Length)
                        return;
                    byte[] data = new byte[length - 8];
                    Array.Copy(record, position + 8, data, 0, data.Length);
                    Records.Add(new ExthHeaderRecordFormat(ReadInt(record, position), data, textEncoding));
                    position += length;
                }
            }

            public class ExthHeaderRecordFormat
            {
                private readonly byte[] _data;
                private readonly Encoding _textEncoding;

                public int Type { get; private set; }

                public ExthHeaderRecordFormat(int type, byte[] data, Encoding textEncoding)
                {
                    Type = type;
                    _data = data;
                    _textEncoding = textEncoding;
                }

                // the record's data as text in the book's text encoding
                public string GetDataAsString()
                {
                    return _textEncoding.GetString(_data);
                }
            }
        }
    }
}
