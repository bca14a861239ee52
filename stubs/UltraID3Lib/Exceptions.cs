// Stand-in for the exception types of HundredMilesSoftware's UltraID3Lib, which no registry serves:
// only what UltraID3.cs and UltraID3Exception.cs use.
using System;
using System.Collections.Generic;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     how serious a problem found in a file's tags or audio data is.
    /// </summary>
    public enum ID3ExceptionLevels
    {
        Warning,
        Error
    }

    /// <summary>
    ///     the base of all exceptions of this library.
    /// </summary>
    public class UltraID3Exception : Exception
    {
        public UltraID3Exception(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    ///     a problem found in the tags or the audio data of a file.
    /// </summary>
    public class ID3MetaDataException : UltraID3Exception
    {
        public ID3MetaDataException(string message, ID3ExceptionLevels exceptionLevel, Exception innerException = null)
            : base(message, innerException)
        {
            ExceptionLevel = exceptionLevel;
        }

        public ID3ExceptionLevels ExceptionLevel { get; private set; }
    }

    /// <summary>
    ///     a problem found in, or raised by, an ID3 tag.
    /// </summary>
    public class ID3TagException : ID3MetaDataException
    {
        public ID3TagException(string message, ID3ExceptionLevels exceptionLevel, Exception innerException = null)
            : base(message, exceptionLevel, innerException)
        {
        }
    }

    /// <summary>
    ///     an exception that a tag raised unexpectedly while doing the named action.
    /// </summary>
    public class ID3UnexpectedException : ID3TagException
    {
        public ID3UnexpectedException(string action, Exception innerException)
            : base("Unexpected error in " + action + ": " + innerException.Message, ID3ExceptionLevels.Error, innerException)
        {
        }
    }

    /// <summary>
    ///     a track number that an ID3v1 tag can't hold (more than 255, or none).
    /// </summary>
    public class ID3v1TrackNumFormatException : ID3TagException
    {
        public ID3v1TrackNumFormatException(ID3v1Tag tag, short trackNum)
            : base("An ID3v1 tag can't hold the track number " + trackNum + ".", ID3ExceptionLevels.Error)
        {
        }
    }

    /// <summary>
    ///     the audio file can't be written because it is read-only.
    /// </summary>
    public class ID3ReadOnlyFileException : UltraID3Exception
    {
        public ID3ReadOnlyFileException()
            : base("The audio file is read-only.")
        {
        }
    }

    /// <summary>
    ///     several exceptions raised by one action.
    /// </summary>
    public class MultiExceptionException : UltraID3Exception
    {
        public MultiExceptionException(ID3ExceptionCollection exceptions)
            : base(exceptions.Count + " errors, the first: " + exceptions[0].Message, exceptions[0])
        {
        }
    }

    /// <summary>
    ///     the MPEG frames of the audio data could not all be read.
    /// </summary>
    public class MPEGTrackInfoException : UltraID3Exception
    {
        public MPEGTrackInfoException(long framePosition, long frameCount, long totalBitrate, ID3MetaDataException frameException)
            : base("No MPEG frame at position " + framePosition + " after " + frameCount + " frames (bitrates summing to " + totalBitrate + ").", frameException)
        {
        }
    }

    /// <summary>
    ///     the exceptions found in one tag.
    /// </summary>
    public class ID3TagExceptionCollection : List<ID3TagException>
    {
    }

    /// <summary>
    ///     the exceptions found in a file's tags and audio data.
    /// </summary>
    public class ID3MetaDataExceptionCollection : List<ID3MetaDataException>
    {
    }
}
