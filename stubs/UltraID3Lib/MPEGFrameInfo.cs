// Stand-in for HundredMilesSoftware's UltraID3Lib, which no registry serves: its MPEG audio frame
// information, with the frame headers (and Xing or VBRI headers) decoded by TagLibSharp.
// Only what UltraID3.cs uses.
using System;
using System.IO;
using TagLib;
using TagLib.Mpeg;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     the header of one MPEG audio frame; when there is no frame where one is looked for,
    ///     <see cref="Exception" /> tells so instead.
    /// </summary>
    public class MPEGFrameInfo
    {
        private AudioHeader _header;
        private readonly long _audioDataLength;

        /// <summary>
        ///     finds the first audio frame from the reader's position on, before the ID3v1 tag that
        ///     starts at id3v1EndingIndex (0 when there is none).
        /// </summary>
        public MPEGFrameInfo(BinaryReader reader, long id3v1EndingIndex)
        {
            long end = id3v1EndingIndex > 0 ? id3v1EndingIndex : reader.BaseStream.Length;
            VBRInfo = new VBRInfo();
            using (ReaderFile file = new ReaderFile(reader))
            {
                for (long position = reader.BaseStream.Position; position + 4 <= end; ++position)
                {
                    if (reader.ReadByte() != 0xFF)
                        continue;
                    if (AudioHeader.Find(out _header, file, position, 1))
                    {
                        FirstAudioFrameIndex = position;
                        _audioDataLength = GetAudioDataLength(reader.BaseStream.Length, position, id3v1EndingIndex);
                        // without a stream length TagLibSharp only gives a duration from a Xing or VBRI header
                        if (_header.Duration > TimeSpan.Zero)
                            VBRInfo.Duration = _header.Duration;
                        return;
                    }
                    reader.BaseStream.Position = position + 1;
                }
            }
            Exception = new ID3MetaDataException("No MPEG audio frame found.", ID3ExceptionLevels.Error);
        }

        /// <summary>
        ///     reads the frame header at the position.
        /// </summary>
        public MPEGFrameInfo(BinaryReader reader, long audioDataLength, long position)
        {
            _audioDataLength = audioDataLength;
            VBRInfo = new VBRInfo();
            using (ReaderFile file = new ReaderFile(reader))
            {
                if (!AudioHeader.Find(out _header, file, position, 1))
                    Exception = new ID3MetaDataException("No MPEG audio frame at position " + position + ".", ID3ExceptionLevels.Error);
            }
        }

        public long FirstAudioFrameIndex { get; private set; }

        public ID3MetaDataException Exception { get; private set; }

        public VBRInfo VBRInfo { get; private set; }

        /// <summary>
        ///     in kbit/s.
        /// </summary>
        public short Bitrate
        {
            get { return (short)_header.AudioBitrate; }
        }

        /// <summary>
        ///     the sample rate, in Hz.
        /// </summary>
        public int Frequency
        {
            get { return _header.AudioSampleRate; }
        }

        public int Layer
        {
            get { return _header.AudioLayer; }
        }

        public TagLib.Mpeg.Version Level
        {
            get { return _header.Version; }
        }

        public ChannelMode Mode
        {
            get { return _header.ChannelMode; }
        }

        /// <summary>
        ///     the duration of the audio data at this frame's bitrate.
        /// </summary>
        public TimeSpan Duration
        {
            get { return GetDuration(Bitrate, _audioDataLength); }
        }

        public int GetFrameLength()
        {
            return _header.AudioFrameLength;
        }

        public static long GetAudioDataLength(long fileLength, long firstAudioFrameIndex, long id3v1EndingIndex)
        {
            return (id3v1EndingIndex > 0 ? id3v1EndingIndex : fileLength) - firstAudioFrameIndex;
        }

        public static TimeSpan GetDuration(short bitrate, long audioDataLength)
        {
            return bitrate == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(audioDataLength * 8 * TimeSpan.TicksPerSecond / (bitrate * 1000L));
        }

        // the open reader as a TagLibSharp file that holds no tags, for TagLibSharp's frame header search
        private class ReaderFile : TagLib.File
        {
            public ReaderFile(BinaryReader reader)
                : base(new ReaderAbstraction(reader.BaseStream))
            {
                Mode = AccessMode.Read;
            }

            public override Tag Tag
            {
                get { return null; }
            }

            public override Properties Properties
            {
                get { return null; }
            }

            public override Tag GetTag(TagTypes type, bool create)
            {
                return null;
            }

            public override void RemoveTags(TagTypes types)
            {
            }

            public override void Save()
            {
                throw new NotSupportedException();
            }
        }

        private class ReaderAbstraction : TagLib.File.IFileAbstraction
        {
            public ReaderAbstraction(Stream stream)
            {
                ReadStream = stream;
            }

            public string Name
            {
                get { return ""; }
            }

            public Stream ReadStream { get; private set; }

            public Stream WriteStream
            {
                get { return ReadStream; }
            }

            // the reader's owner closes the stream
            public void CloseStream(Stream stream)
            {
            }
        }
    }

    /// <summary>
    ///     what a Xing or VBRI header in the first frame tells of a variable bitrate file.
    /// </summary>
    public class VBRInfo
    {
        /// <summary>
        ///     the duration given by the header's frame count; null without such a header.
        /// </summary>
        public TimeSpan? Duration { get; internal set; }
    }

    /// <summary>
    ///     what reading all MPEG frames of an audio file gave.
    /// </summary>
    public class MPEGTrackInfo
    {
        public MPEGTrackInfo(long frameCount, short averageBitrate, TimeSpan duration)
        {
            FrameCount = frameCount;
            AverageBitrate = averageBitrate;
            Duration = duration;
        }

        public long FrameCount { get; private set; }

        public short AverageBitrate { get; private set; }

        public TimeSpan Duration { get; private set; }
    }
}
