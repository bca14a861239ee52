// Stand-in for HundredMilesSoftware's UltraID3Lib, which no registry serves: its ID3v1 tag, read and
// rendered by TagLibSharp. Only what UltraID3.cs uses.
using System.IO;
using TagLib;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     the ID3v1 (ID3v1.1) tag in the last 128 bytes of an audio file.
    /// </summary>
    public class ID3v1Tag : ID3Tag
    {
        private const int YearOffset = 93;
        private readonly long _startIndex;

        public ID3v1Tag(BinaryReader reader, string fileName)
            : base(fileName, new TagLib.Id3v1.Tag())
        {
            Exceptions = new ID3TagExceptionCollection();
            _startIndex = reader.BaseStream.Length - TagLib.Id3v1.Tag.Size;
            if (_startIndex < 0)
                return;
            reader.BaseStream.Position = _startIndex;
            ByteVector data = reader.ReadBytes((int)TagLib.Id3v1.Tag.Size);
            if (!data.StartsWith(TagLib.Id3v1.Tag.FileIdentifier))
                return;
            _tag = new TagLib.Id3v1.Tag(data);
            ExistsInFile = true;

            string yearText = data.ToString(StringType.Latin1, YearOffset, 4).Trim('\0', ' ');
            if (yearText.Length > 0 && Year == null)
                Exceptions.Add(new ID3TagException("The ID3v1 year '" + yearText + "' is no number.", ID3ExceptionLevels.Warning));
        }

        /// <summary>
        ///     the problems found in the tag.
        /// </summary>
        public ID3TagExceptionCollection Exceptions { get; private set; }

        public byte? TrackNum
        {
            get { return _tag.Track == 0 ? null : (byte?)_tag.Track; }
            set { _tag.Track = (uint)(value ?? 0); }
        }

        public void SetTrackNum(string trackNumText)
        {
            TrackNum = byte.Parse(trackNumText);
        }

        public string GenreName
        {
            get { return _tag.FirstGenre ?? ""; }
        }

        public void SetGenre(string genreName)
        {
            _tag.Genres = new[] { genreName };
        }

        /// <summary>
        ///     where the audio data ends and the tag begins; 0 when the file has no ID3v1 tag.
        /// </summary>
        public long GetEndingIndex()
        {
            return ExistsInFile ? _startIndex : 0;
        }

        /// <summary>
        ///     writes the tag over the one in the file; a file without an ID3v1 tag keeps having none.
        /// </summary>
        public void Write()
        {
            if (!ExistsInFile)
                return;
            using (FileStream stream = new FileStream(_fileName, FileMode.Open, FileAccess.Write))
            {
                byte[] data = ((TagLib.Id3v1.Tag)_tag).Render().Data;
                stream.Position = _startIndex;
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
