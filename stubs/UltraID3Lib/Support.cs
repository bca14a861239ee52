// Stand-in for the helper types of HundredMilesSoftware's UltraID3Lib, which no registry serves:
// only what UltraID3.cs uses. The lists come from TagLibSharp and the framework.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;

namespace HundredMilesSoftware.UltraID3Lib
{
    /// <summary>
    ///     a set of audio tag data.
    /// </summary>
    public interface ITag
    {
    }

    /// <summary>
    ///     the standard genre names, indexed by their ID3v1 genre number.
    /// </summary>
    public class GenreInfoCollection : ReadOnlyCollection<string>
    {
        public GenreInfoCollection()
            : base(TagLib.Genres.Audio)
        {
        }
    }

    /// <summary>
    ///     the languages, whose ISO 639-2 codes (ThreeLetterISOLanguageName) ID3v2 uses.
    /// </summary>
    public class LanguageInfoCollection : ReadOnlyCollection<CultureInfo>
    {
        public LanguageInfoCollection()
            : base(CultureInfo.GetCultures(CultureTypes.NeutralCultures))
        {
        }
    }

    /// <summary>
    ///     the types of picture that an ID3v2 tag can hold.
    /// </summary>
    public class PictureTypeInfoCollection : ReadOnlyCollection<TagLib.PictureType>
    {
        public PictureTypeInfoCollection()
            : base((TagLib.PictureType[])Enum.GetValues(typeof(TagLib.PictureType)))
        {
        }
    }

    public static class ID3Utilities
    {
        /// <summary>
        ///     the encoding of ID3 text without an encoding of its own (ISO-8859-1).
        /// </summary>
        public static Encoding GetTextEncoding()
        {
            return Encoding.GetEncoding("ISO-8859-1");
        }

        public static bool IsReadOnly(string fileName)
        {
            return new FileInfo(fileName).IsReadOnly;
        }
    }
}
