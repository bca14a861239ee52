// Stand-in for HundredMilesSoftware's UltraID3Lib, which no registry serves: its ID3v2 tag, read and
// written by TagLibSharp. Only what UltraID3.cs uses.
using System.IO;
using TagLib;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     the ID3v2 tag at the start of an audio file.
    /// </summary>
    public class ID3v2Tag : ID3Tag
    {
        private readonly ID3TagExceptionCollection _tagExceptions = new ID3TagExceptionCollection();
        private readonly ID3TagExceptionCollection _frameExceptions = new ID3TagExceptionCollection();

        /// <summary>
        ///     reads the tag; endIndex is set to the index of its last byte.
        /// </summary>
        public ID3v2Tag(BinaryReader reader, string fileName, ref long endIndex)
            : base(fileName, new TagLib.Id3v2.Tag())
        {
            reader.BaseStream.Position = 0;
            ByteVector headerData = reader.ReadBytes((int)TagLib.Id3v2.Header.Size);
            if (!headerData.StartsWith(TagLib.Id3v2.Header.FileIdentifier))
                return;
            TagLib.Id3v2.Header header;
            try
            {
                header = new TagLib.Id3v2.Header(headerData);
            }
            catch (CorruptFileException e)
            {
                _tagExceptions.Add(new ID3TagException("The ID3v2 tag header can't be read: " + e.Message, ID3ExceptionLevels.Error, e));
                return;
            }
            ExistsInFile = true;
            endIndex = header.CompleteTagSize - 1;

            reader.BaseStream.Position = 0;
            try
            {
                _tag = new TagLib.Id3v2.Tag(reader.ReadBytes((int)header.CompleteTagSize));
            }
            catch (CorruptFileException e)
            {
                _frameExceptions.Add(new ID3TagException("The ID3v2 frames can't be read: " + e.Message, ID3ExceptionLevels.Error, e));
            }
        }

        public string Genre
        {
            get { return _tag.JoinedGenres ?? ""; }
            set { _tag.Genres = new[] { value }; }
        }

        public short? TrackNum
        {
            get { return _tag.Track == 0 ? null : (short?)_tag.Track; }
            set { _tag.Track = (uint)(value ?? 0); }
        }

        public void SetTrackNum(string trackNumText)
        {
            TrackNum = short.Parse(trackNumText);
        }

        public short? TrackCount
        {
            get { return _tag.TrackCount == 0 ? null : (short?)_tag.TrackCount; }
        }

        /// <summary>
        ///     the problems found in the tag's header.
        /// </summary>
        public ID3TagExceptionCollection GetTagExceptions()
        {
            return _tagExceptions;
        }

        /// <summary>
        ///     the problems found in the tag's frames.
        /// </summary>
        public ID3TagExceptionCollection GetFrameExceptions()
        {
            return _frameExceptions;
        }

        /// <summary>
        ///     writes the tag into the file, in place of the one there, or in front of the audio data;
        ///     the file keeps the other tags it has and gets none that it lacks.
        /// </summary>
        public void Write()
        {
            using (TagLib.File file = TagLib.File.Create(_fileName, "taglib/mp3", ReadStyle.None))
            {
                file.RemoveTags(TagTypes.AllTags & ~file.TagTypesOnDisk);
                TagLib.Tag target = file.GetTag(TagTypes.Id3v2, true);
                target.Clear();
                _tag.CopyTo(target, true);
                file.Save();
            }
        }
    }
}
