/*
 * Creates test input on disk or in memory: folders of small text files, JPEGs with EXIF entries
 * built by hand, MP3 files tagged through TagLibSharp, and one-record Mobipocket books. Byte
 * layouts are assembled into MemoryStreams, with lengths and offsets worked out before any bytes
 * are written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

// Makes the sample files that the tests run on.
internal static class Samples
{
    public static string NewFolder(params string[] names)
    {
        // Each folder gets a new eight-character GUID suffix, so tests never share a folder.
        string folder = Path.Combine(Path.GetTempPath(), "renamerator-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(folder);
        foreach (string name in names)
        {
            // The parent directory is created for each name, so names with subpaths work; each
            // file's content is its own name.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, name)));
            File.WriteAllText(Path.Combine(folder, name), name);
        }
        return folder;
    }

    // an EXIF entry: the tag, its TIFF type (2 ASCII, 3 SHORT, 4 LONG, 5 RATIONAL) and its value's bytes (little-endian)
    public struct Entry
    {
        public ushort Tag;
        public ushort Type;
        public byte[] Value;

        public Entry(ushort tag, ushort type, byte[] value)
        {
            Tag = tag;
            Type = type;
            Value = value;
        }

        public static Entry Ascii(ushort tag, string text)
        {
            return new Entry(tag, 2, Encoding.ASCII.GetBytes(text + "\0"));
        }
    }

    // a small JPEG with IFD0 entries and, where given, an Exif IFD
    public static byte[] Jpeg(Entry[] ifd0, Entry[] exifIfd)
    {
        MemoryStream image = new MemoryStream();
        using (Bitmap bitmap = new Bitmap(8, 8))
            bitmap.Save(image, ImageFormat.Jpeg);
        byte[] jpeg = image.ToArray();

        // TIFF: header, IFD0, Exif IFD, then the values that don't fit in an entry
        List<Entry> first = ifd0.ToList();
        // Entry count, each 12-byte entry, and a 4-byte next-IFD link; the Exif pointer adds one
        // entry. Two IFD0 entries with an Exif IFD give 2 + 12 × 3 + 4 = 42.
        int ifd0Length = 2 + 12 * (first.Count + (exifIfd.Length > 0 ? 1 : 0)) + 4;
        if (exifIfd.Length > 0)
            first.Add(new Entry(0x8769, 4, BitConverter.GetBytes(8 + ifd0Length)));
        // Values too long for an entry go after both IFDs; for the example above with two Exif
        // entries, 8 + 42 + 30 = 80.
        int dataOffset = 8 + ifd0Length + (exifIfd.Length > 0 ? 2 + 12 * exifIfd.Length + 4 : 0);
        MemoryStream tiff = new MemoryStream();
        MemoryStream data = new MemoryStream();
        tiff.Write(new byte[] { 0x49, 0x49, 0x2A, 0, 8, 0, 0, 0 }, 0, 8);
        // IFD0, pointer included, is written sorted by tag; an empty Exif list is skipped.
        foreach (Entry[] ifd in new[] { first.OrderBy(o => o.Tag).ToArray(), exifIfd })
        {
            if (ifd.Length == 0)
                continue;
            Write(tiff, BitConverter.GetBytes((ushort)ifd.Length));
            foreach (Entry entry in ifd)
            {
                int size = entry.Type == 5 ? 8 : entry.Type == 4 ? 4 : entry.Type == 3 ? 2 : 1;
                Write(tiff, BitConverter.GetBytes(entry.Tag));
                Write(tiff, BitConverter.GetBytes(entry.Type));
                // The count is in units of the type: 20 ASCII bytes give 20, and one 8-byte
                // rational gives 1.
                Write(tiff, BitConverter.GetBytes(entry.Value.Length / size));
                if (entry.Value.Length <= 4)
                {
                    // Values of up to four bytes are stored in the entry itself, zero-padded to
                    // four.
                    Write(tiff, entry.Value.Concat(new byte[4 - entry.Value.Length]).ToArray());
                }
                else
                {
                    // Longer values are given the offset where they will land in the data block
                    // that is appended after the IFDs.
                    Write(tiff, BitConverter.GetBytes((int)(dataOffset + data.Length)));
                    Write(data, entry.Value);
                }
            }
            // Zero next-IFD link, ending each IFD.
            Write(tiff, new byte[4]);
        }
        Write(tiff, data.ToArray());

        byte[] exif = Encoding.ASCII.GetBytes("Exif\0\0").Concat(tiff.ToArray()).ToArray();
        // The segment length is stored big-endian, two bytes, and counts itself as well as the
        // Exif bytes; the segment goes in right after the JPEG's first two bytes.
        int length = exif.Length + 2;
        return jpeg.Take(2)
            .Concat(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length })
            .Concat(exif)
            .Concat(jpeg.Skip(2))
            .ToArray();
    }

    private static void Write(Stream stream, byte[] bytes)
    {
        stream.Write(bytes, 0, bytes.Length);
    }

    // MPEG-1 Layer III frames at 128 kbit/s, 44100 Hz (417 bytes each), tagged through TagLibSharp
    public static string Mp3(string folder, string name, int frames, Action<TagLib.File> tag)
    {
        string path = Path.Combine(folder, name);
        // Only the first four bytes of each 417-byte frame are set; the rest stays zero.
        byte[] audio = new byte[417 * frames];
        for (int i = 0; i < frames; ++i)
            Array.Copy(new byte[] { 0xFF, 0xFB, 0x90, 0x00 }, 0, audio, 417 * i, 4);
        File.WriteAllBytes(path, audio);
        using (TagLib.File file = TagLib.File.Create(path))
        {
            // Any tags are removed first, so only what the tag callback sets ends up in the file.
            file.RemoveTags(TagLib.TagTypes.AllTags);
            tag(file);
            file.Save();
        }
        return path;
    }

    // a Mobipocket book of one record; the EXTH header, with the given records, only when exthRecords isn't null
    public static byte[] Mobi(params string[] exthRecords)
    {
        const int mobiHeaderLength = 232;
        MemoryStream exth = new MemoryStream();
        // Records come in pairs, type then text; a null array writes no EXTH at all.
        for (int i = 0; exthRecords != null && i < exthRecords.Length; i += 2)
        {
            byte[] text = Encoding.UTF8.GetBytes(exthRecords[i + 1]);
            // Each record's length counts its 8 bytes of type and length plus the UTF-8 text.
            Write(exth, BigEndian(int.Parse(exthRecords[i])).Concat(BigEndian(text.Length + 8)).Concat(text).ToArray());
        }
        byte[] record = new byte[16 + mobiHeaderLength];
        Encoding.ASCII.GetBytes("MOBI").CopyTo(record, 16);
        BigEndian(mobiHeaderLength).CopyTo(record, 20);
        BigEndian(65001).CopyTo(record, 28);
        if (exthRecords != null)
        {
            BigEndian(0x40).CopyTo(record, 128);
            // The EXTH block gets its own length (12 header bytes plus the records) and a count of
            // pairs, and is appended after the MOBI header.
            record = record.Concat(Encoding.ASCII.GetBytes("EXTH")).Concat(BigEndian(12 + (int)exth.Length))
                .Concat(BigEndian(exthRecords.Length / 2)).Concat(exth.ToArray()).ToArray();
        }
        // 78 bytes of database header, one 8-byte record entry and 2 more bytes, 88 in all.
        byte[] database = new byte[78 + 8 + 2];
        Encoding.ASCII.GetBytes("Sample Book").CopyTo(database, 0);
        Encoding.ASCII.GetBytes("BOOKMOBI").CopyTo(database, 60);
        database[77] = 1;
        // The record's offset is 88, which is the database length, so the record begins right
        // after it.
        BigEndian(database.Length).CopyTo(database, 78);
        return database.Concat(record).ToArray();
    }

    private static byte[] BigEndian(int value)
    {
        // BitConverter gives little-endian bytes on the usual platforms; reversing them gives the
        // big-endian order the book format uses.
        return BitConverter.GetBytes(value).Reverse().ToArray();
    }
}
