/*
 * Covers the EXIF, ID3 and MOBI readers, both through the form's preview tokens via Driver and by
 * calling Exif, UltraID3, MOBIFormat and SavedExpression directly. Input files come from Samples,
 * so every value asserted follows from the bytes built there, such as the MP3 duration from its
 * frame count and size. Cases without data, such as a text file or a missing tag, are expected to
 * give empty values or recorded exceptions rather than failures.
 */
using System;
using System.IO;
using System.Linq;
using HundredMilesSoftware.UltraID3Lib;
using MOBI;
using Renamerator;
using Xunit;

// The EXIF, MP3 and MOBI tokens, and the readers behind them.
public class TagTests
{
    /// <summary>
    /// A datetime entry and a camera-model entry, both ASCII, shared by the JPEG tests.
    /// </summary>
    private static readonly Samples.Entry[] Photo = { Samples.Entry.Ascii(0x0132, "2021:03:04 05:06:07"), Samples.Entry.Ascii(0x0110, "Cam X") };

    [Fact]
    public void JpegDatetimeExampleAndCameraModelPreview()
    {
        string folder = Samples.NewFolder("notes.txt");
        File.WriteAllBytes(Path.Combine(folder, "photo.jpg"), Samples.Jpeg(Photo, new Samples.Entry[0]));
        using (Driver driver = new Driver(folder))
        {
            driver.Menu("Help", "Examples", "Prepend JPEG Datetime").PerformClick();
            var preview = driver.Preview(driver.Pattern.Text, driver.Replacement.Text);
            // The EXIF datetime's colons become underscores; notes.txt has no EXIF, so only the
            // separator is prepended.
            Assert.Equal("2021_03_04 05_06_07_photo.jpg", preview["photo.jpg"]);
            Assert.Equal("_notes.txt", preview["notes.txt"]);

            driver.Replacement.Text = "";
            driver.Menu("Insert", "EXIF Value", "Camera Model").PerformClick();
            Assert.Equal("Cam Xphoto.jpg", driver.Preview("^", driver.Replacement.Text)["photo.jpg"]);
        }
    }

    [Fact]
    public void ExifValuesOfEachKindAndMissingOnes()
    {
        string file = Path.Combine(Samples.NewFolder(), "photo.jpg");
        // A SHORT, a LONG and a RATIONAL are added next to the ASCII entries, the last two in the
        // Exif IFD, so that each value kind gets read.
        File.WriteAllBytes(file, Samples.Jpeg(
            Photo.Concat(new[] { new Samples.Entry(0x0112, 3, BitConverter.GetBytes((ushort)6)) }).ToArray(),
            new[] { new Samples.Entry(0xA002, 4, BitConverter.GetBytes(640)), new Samples.Entry(0x829D, 5, BitConverter.GetBytes(28).Concat(BitConverter.GetBytes(10)).ToArray()) }));
        Assert.Equal("Cam X", Exif.GetEXIFValue(file, "model"));
        Assert.Equal("6", Exif.GetEXIFValue(file, "orientation"));
        Assert.Equal("640", Exif.GetEXIFValue(file, "pixelxdimension"));
        // The rational 28/10 reads as 2.8 in the current culture's format.
        Assert.Equal((2.8).ToString(), Exif.GetEXIFValue(file, "fnumber"));
        // A tag that isn't present and a name that isn't known both give an empty string, as does
        // a file that is no image.
        Assert.Equal("", Exif.GetEXIFValue(file, "copyright"));
        Assert.Equal("", Exif.GetEXIFValue(file, "nosuchtag"));
        File.WriteAllText(file, "no image");
        Assert.Equal("", Exif.GetEXIFValue(file, "model"));
    }

    private static string BandSong(string folder)
    {
        // 100 frames of 417 bytes with an ID3v2 tag; the returned path is what tests read back.
        return Samples.Mp3(folder, "song.mp3", 100, file =>
        {
            TagLib.Tag tag = file.GetTag(TagLib.TagTypes.Id3v2, true);
            tag.Performers = new[] { "Band" };
            tag.Title = "Song";
            tag.Track = 3;
            tag.TrackCount = 12;
            tag.Year = 1999;
        });
    }

    [Fact]
    public void Mp3TagsAndDurationPreview()
    {
        string folder = Samples.NewFolder("notes.txt");
        BandSong(folder);
        using (Driver driver = new Driver(folder))
        {
            var preview = driver.Preview(".*\\.mp3", "<id3:tracknum> - <id3:artist> - <id3:title>.mp3");
            Assert.Equal("3 - Band - Song.mp3", preview["song.mp3"]);
            preview = driver.Preview(".+", "<id3:duration>s <id3:trackcount> <id3:year>");
            // 100 × 417 bytes × 8 / 128000 bit/s = 2.60625 s, which matches the duration shown
            // here.
            Assert.Equal("2.60625s 12 1999", preview["song.mp3"]);
            // notes.txt has no tags, so each token is empty and only the literal "s" and spaces
            // are left.
            Assert.Equal("s  ", preview["notes.txt"]);
        }
    }

    [Fact]
    public void UltraID3WritesTheTagsBack()
    {
        string file = BandSong(Samples.NewFolder());
        UltraID3 id3 = new UltraID3();
        id3.Read(file);
        id3.Title = "Other Song";
        id3.Write();
        id3.Read(file);
        Assert.Equal("Other Song", id3.Title);
        Assert.Equal("Band", id3.Artist);
        // 2.60625 s is 26062500 ticks.
        Assert.Equal(TimeSpan.FromTicks(26062500), id3.Duration);
    }

    [Fact]
    public void UltraID3MergesID3v1IntoID3v2()
    {
        string file = Samples.Mp3(Samples.NewFolder(), "both.mp3", 10, mp3 =>
        {
            TagLib.Tag v1 = mp3.GetTag(TagLib.TagTypes.Id3v1, true);
            v1.Performers = new[] { "V1 Artist" };
            v1.Title = "V1 Title";
            v1.Track = 7;
            v1.Genres = new[] { "Jazz" };
            mp3.GetTag(TagLib.TagTypes.Id3v2, true).Title = "V2 Title";
        });
        UltraID3 id3 = new UltraID3();
        id3.Read(file);
        // The ID3v2 title wins; artist, track and genre exist only in ID3v1 and are taken from it;
        // a missing album reads as empty and a missing year as null.
        Assert.Equal("V2 Title", id3.Title);
        Assert.Equal("V1 Artist", id3.Artist);
        Assert.Equal((short)7, id3.TrackNum);
        Assert.Equal("Jazz", id3.Genre);
        Assert.Equal("", id3.Album);
        Assert.Null(id3.Year);

        // a value set through both tags is written to both
        id3.Artist = "Both";
        id3.Write();
        id3.Read(file);
        // After the write, both tags hold the new artist, and Size matches the file on disk.
        Assert.Equal("Both", id3.ID3v1Tag.Artist);
        Assert.Equal("Both", id3.ID3v2Tag.Artist);
        Assert.Equal(new FileInfo(file).Length, id3.Size);
    }

    [Fact]
    public void FileThatIsNoMp3RecordsItsException()
    {
        string file = Path.Combine(Samples.NewFolder(), "fake.mp3");
        File.WriteAllText(file, "no audio here");
        UltraID3 id3 = new UltraID3();
        // Read doesn't throw on a file that isn't MPEG; it records one error-level exception and
        // leaves empty values, and only GetMPEGTrackInfo throws.
        id3.Read(file);
        Assert.Equal("", id3.Title);
        Assert.Equal(TimeSpan.Zero, id3.Duration);
        Assert.Equal(ID3ExceptionLevels.Error, id3.GetExceptions().Single().ExceptionLevel);
        Assert.Throws<MPEGTrackInfoException>(() => id3.GetMPEGTrackInfo());
    }

    [Fact]
    public void MobiPropertiesPreview()
    {
        string folder = Samples.NewFolder("notes.txt");
        File.WriteAllBytes(Path.Combine(folder, "book.mobi"), Samples.Mobi("100", "Author Name", "503", "Book Title"));
        using (Driver driver = new Driver(folder))
        {
            // Record 101 is absent and adds nothing; notes.txt doesn't match the pattern and is
            // left as it is.
            var preview = driver.Preview(".*\\.mobi", "<mobi:100> - <mobi:503><mobi:101>.mobi");
            Assert.Equal("Author Name - Book Title.mobi", preview["book.mobi"]);
            Assert.Equal("notes.txt", preview["notes.txt"]);
        }
    }

    [Fact]
    public void MobiWithoutExthOrNoBookHasNoRecords()
    {
        string folder = Samples.NewFolder("notes.mobi");
        // A lone null argument to a params array passes a null array, so no EXTH is written.
        File.WriteAllBytes(Path.Combine(folder, "plain.mobi"), Samples.Mobi(null));
        Assert.Empty(new MOBIFormat(new FileInfo(Path.Combine(folder, "plain.mobi"))).ExthHeader.Records);
        // notes.mobi is just text written by NewFolder, yet it still gives an empty record list
        // and doesn't throw.
        Assert.Empty(new MOBIFormat(new FileInfo(Path.Combine(folder, "notes.mobi"))).ExthHeader.Records);
    }

    [Fact]
    public void SavedExpressionLineKeepsAnyTextAndEqualsItsCopy()
    {
        SavedExpression expression = new SavedExpression { Name = "a\tb", Match = "%20\n", Replace = "$1 <ord>" };
        SavedExpression copy = new SavedExpression(expression.ToString());
        // The serialized form stays on one line even when Match contains a newline, and parsing it
        // back restores all three fields.
        Assert.DoesNotContain("\n", expression.ToString());
        Assert.Equal(new[] { "a\tb", "%20\n", "$1 <ord>" }, new[] { copy.Name, copy.Match, copy.Replace });
        Assert.Equal(expression, copy);
        // Changing only Replace is enough to make the two unequal.
        Assert.NotEqual(expression, new SavedExpression { Name = "a\tb", Match = "%20\n", Replace = "" });
    }
}
