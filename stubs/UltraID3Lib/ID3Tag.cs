// Stand-in for HundredMilesSoftware's UltraID3Lib, which no registry serves: what its ID3v1 and ID3v2
// tags share, handing the tag's fields on to a TagLibSharp tag.
namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     an ID3 tag read from an audio file: absent text reads as an empty string, absent numbers as null.
    /// </summary>
    public abstract class ID3Tag
    {
        protected readonly string _fileName;
        protected TagLib.Tag _tag;

        protected ID3Tag(string fileName, TagLib.Tag tag)
        {
            _fileName = fileName;
            _tag = tag;
        }

        /// <summary>
        ///     whether the file held this tag when it was read.
        /// </summary>
        public bool ExistsInFile { get; protected set; }

        public string Artist
        {
            get { return _tag.JoinedPerformers ?? ""; }
            set { _tag.Performers = new[] { value }; }
        }

        public string Title
        {
            get { return _tag.Title ?? ""; }
            set { _tag.Title = value; }
        }

        public string Album
        {
            get { return _tag.Album ?? ""; }
            set { _tag.Album = value; }
        }

        public string Comments
        {
            get { return _tag.Comment ?? ""; }
            set { _tag.Comment = value; }
        }

        public short? Year
        {
            get { return _tag.Year == 0 ? null : (short?)_tag.Year; }
            set { _tag.Year = (uint)(value ?? 0); }
        }

        public void SetYear(string yearText)
        {
            Year = short.Parse(yearText);
        }

        public void Clear()
        {
            _tag.Clear();
        }
    }
}
