using System;
using System.IO;
using System.Text;
using System.Reflection;

/// -----------------------------------------------------------------------------
/// Project	 : UltraID3Lib
/// Class	 : UltraID3
/// 
/// -----------------------------------------------------------------------------
/// <summary>
///     This is the primary object to use for reading id3 data from audio files.  It 
///     is a combination of the ID3v2 and the ID3v1/ID3v1.x tags.  
/// </summary>
/// <remarks>
///     This class will create, remove, or update a tag that is in a file.  It '
///     combines the ID3v1 and ID3v2 tags together to form a super tag in which
///     all writable properties will write themselves to both id3 tag types.  Because
///     ID3v2 has so many more options available there are some properties that
///     work only on that tag, and are therefore not relevant to ID3v1/ID3v1.x, these
///     properties are commented as such.
/// </remarks>
/// <example>
///     This is an example on how to read id3 tag info from an audio file using
///     the UltraID3 object.
/// 
/// <code>
///     UltraID3 ultraID3 = new UltraID3();
///     ultraID3.Read(audioFileName);
///     this.tbArtist.Text = ultraID3.Artist;
///     this.tbAlbum.Text = ultraID3.Album;
///     this.tbTitle.Text = ultraID3.Title;
///     this.tbTrackNum.Text = ultraID3.TrackNum.ToString();
///     this.tbYear.Text = ultraID3.Year.ToString();
///     this.tbComment.Text = ultraID3.Comments;
///     this._cbGenre.Text = ultraID3.Genre;
///	
///     if (ultraID3.FirstMPEGFrameInfo != null) 
///     {
///         this._tbBitrate.Text = ultraID3.FirstMPEGFrameInfo.Bitrate.ToString();
///         this._tbDuration.Text = ultraID3.Duration.ToString();
///         this._tbChannelMode.Text = ultraID3.FirstMPEGFrameInfo.Mode.ToString();
///         this._tbFrequency.Text = ultraID3.FirstMPEGFrameInfo.Frequency.ToString();
///         this._tbLayer.Text = ultraID3.FirstMPEGFrameInfo.Layer.ToString();
///     }
/// 
///     foreach (ID3MetaDataException exception in ultraID3.GetExceptions())
///     {  
///     }
/// </code>
/// </example>
namespace HundredMilesSoftware.UltraID3Lib
{
	/// <summary>
	/// The ID3v1 and ID3v2 tags are merged behind one set of properties. Reads prefer ID3v2, and
	/// writes go to whichever tags the existence rules select.
	/// </summary>
	public class UltraID3 : ITag
	{
		private ID3v1Tag _idv1Tag;
		private ID3v2Tag _idv2Tag;
		private MPEGFrameInfo _firstMPEGFrameInfo;
		private string _audioFileName;
		private long? _audioFileLength;
		private GenreInfoCollection _genreInfos;
		private LanguageInfoCollection _languageInfos;
		private PictureTypeInfoCollection _pictureTypeInfos;
		private long _firstAudioFrameIndex;

		#region Constructor(s)

		/// <summary>
		///     the default constructor, create a new UltraID3 object.
		/// </summary>
		public UltraID3()
		{
		}
		#endregion
		#region Method(s)

		/// <summary>
		///     clears the tags.
		/// </summary>
		public void Clear()
		{
			// Both tag fields are set only by Read or by the tag property setters, so one of those
			// must come first.
			this._idv1Tag.Clear();
			this._idv2Tag.Clear();
		}
		#endregion
		#region Property/Properties
		/// <summary>
		///     a collection of the standard genre entries
		/// </summary>
		public GenreInfoCollection GenreInfos 
		{
			get 
			{
				// The collection is built on first access and the same instance is returned
				// afterwards.
				if (_genreInfos != null) 
					return _genreInfos;
				else 
					_genreInfos = new GenreInfoCollection();
				
				return _genreInfos; 
			}
		}
        /// <summary>
        ///     a collection of the standard language codes
        /// </summary>
		public LanguageInfoCollection LanguageInfos
		{
			get
			{
				if (_languageInfos != null)
					return _languageInfos;
				else
					_languageInfos = new LanguageInfoCollection();

				return _languageInfos;
			}
		}
        /// <summary>
        ///     a collection of the standard album cover picture types
        /// </summary>
        public PictureTypeInfoCollection PictureTypeInfos
        {
            get
            {
                if (_pictureTypeInfos != null)
                    return _pictureTypeInfos;
                else
                    _pictureTypeInfos = new PictureTypeInfoCollection();

                return _pictureTypeInfos;
            }
        }

        /// <summary>
        ///     the <see cref="ID3v1Tag" /> object contained in the audio file.
        /// </summary>
        public ID3v1Tag ID3v1Tag
        {
            get{ return this._idv1Tag; }
            set{ this._idv1Tag = value; }
        }

        /// <summary>
        ///     the <see cref="ID3v2Tag" /> object contained in the audio file.
        /// </summary>
        public ID3v2Tag ID3v2Tag
        {
            get{ return this._idv2Tag; }
            set{ this._idv2Tag = value; }
        }

        /// <summary>
        ///     contains the parsed frame info from the first MPEG frame
        ///     in the audio file.  This can help determine if this is a
        ///     valid audio file.
        /// </summary>
        public MPEGFrameInfo FirstMPEGFrameInfo
        {
            get{ return this._firstMPEGFrameInfo; }
        }
       
        /// <summary>
        ///     the duration of the audio file based on the MPEG information.
        /// <br />
        ///     it checks if the attached audio file has VBR information or 
        ///     not, and uses the vbr duration if it's available.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // A VBR duration is used whenever one is present. Otherwise the duration estimated
                // from the first frame is returned.
                if (this._firstMPEGFrameInfo.VBRInfo.Duration != null)
                    return (TimeSpan) this._firstMPEGFrameInfo.VBRInfo.Duration;
                return this._firstMPEGFrameInfo.Duration;
            }
        }
        #endregion

        #region Read/Write Method(s)

        /// <summary>
        ///     reads the id3 tags and the first MPEG frame of the audio file.
        /// </summary>
        public void Read(string trackFileName)
        {
            this._audioFileName = trackFileName;
            FileStream aFileStream = null;
            long aID3v2EndIndex = 0;

            try
            {
                aFileStream = new FileStream(this._audioFileName, FileMode.Open, FileAccess.Read);
                BinaryReader aBinaryReader = new BinaryReader(aFileStream, ID3Utilities.GetTextEncoding());

                this._audioFileLength = aBinaryReader.BaseStream.Length;
                // The ID3v2 tag is read before the ID3v1 tag. Its end index comes back through the
                // ref argument and is used only after both tags are built.
                this._idv2Tag = new ID3v2Tag(aBinaryReader, this._audioFileName, ref aID3v2EndIndex);
                this._idv1Tag = new ID3v1Tag(aBinaryReader, this._audioFileName);

                // Audio scanning starts on the byte after the ID3v2 tag's end index, or at 0 when
                // there is no ID3v2 tag. The position is set here explicitly rather than relying
                // on wherever the tag reads left the stream.
                aBinaryReader.BaseStream.Position = this._idv2Tag.ExistsInFile ? aID3v2EndIndex + 1 : 0;

                // The ID3v1 ending index is passed so the frame search knows where the audio data
                // stops.
                this._firstMPEGFrameInfo = new MPEGFrameInfo(aBinaryReader, this._idv1Tag.GetEndingIndex());
                this._firstAudioFrameIndex = this._firstMPEGFrameInfo.FirstAudioFrameIndex;
            }
            finally
            {
                if (aFileStream != null)
                    aFileStream.Close();
            }
        }

        /// <summary>
        ///     writes the id3 tags to the audio file.
        /// </summary>
        /// <exception cref="ID3ReadOnlyFileException">
        ///     if the audio file is read-only.
        /// </exception>
        public void Write()
        {
            try
            {
                // ID3v1 is written first. If that write throws, the ID3v2 write is not attempted.
                this._idv1Tag.Write();
                this._idv2Tag.Write();
            }
            catch (UnauthorizedAccessException)
            {
                // An access failure becomes ID3ReadOnlyFileException only when the file is
                // actually read-only. Any other cause is rethrown unchanged with its original
                // stack trace.
                if (ID3Utilities.IsReadOnly(this._audioFileName))
                    throw new ID3ReadOnlyFileException();

                throw;
            }
        }
        #endregion

        #region Read/Write Properties

        /// <summary>
        ///     the full path and file name to the audio file being checked.
        /// </summary>
        public string FileName
        {
            get{ return this._audioFileName; }
        }

        /// <summary>
        ///     the size of the audio file in bytes.
        /// </summary>
        public long? Size
        {
            get { return this._audioFileLength; }
        }

        /// <summary>
        ///     the artist tag data.
        /// </summary>
        public string Artist
        {
            get
            {
                // The ID3v2 value is preferred, and the trim is applied to whichever value was
                // chosen.
                return this.GetMergedTagData(this._idv2Tag.Artist, this._idv1Tag.Artist).Trim();
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try { this._idv1Tag.Artist = value; }
                    catch (ID3TagException aID3Exception) { aExceptions.Add(aID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Artist", aExceptionRaised)); }

                    // The rule shared by every setter is this. When an ID3v1 tag exists, ID3v2 is
                    // written only if it also exists. When there is no ID3v1 tag, ID3v2 is always
                    // written.
                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.Artist = value; }
                        catch(UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch(Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Artist", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.Artist = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Artist", aExceptionRaised)); }
                }

                // Each tag's failure is collected so it does not stop the other tag from being
                // set. One failure is rethrown as it is, and several are wrapped in a
                // MultiExceptionException.
                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     the title tag data.
        /// </summary>
        public string Title
        {
            get
            {
                return this.GetMergedTagData(this._idv2Tag.Title, this._idv1Tag.Title).Trim();
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try { this._idv1Tag.Title = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Title", aExceptionRaised)); }

                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.Title = value; }
                        catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Title", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.Title = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Title", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     the album tag data.
        /// </summary>
        public string Album
        {
            get
            {
                return this.GetMergedTagData(this._idv2Tag.Album, this._idv1Tag.Album).Trim();
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try { this._idv1Tag.Album = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Album", aExceptionRaised)); }

                    if (this._idv2Tag.ExistsInFile)
                    {                        
                        try { this._idv2Tag.Album = value; }
                        catch (UltraID3Exception aUltraID3ExceptionRaised) { aExceptions.Add(aUltraID3ExceptionRaised); }
                        catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Album", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.Album = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Album", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     the year tag data.
        /// </summary>
        public short? Year
        {
            get
            {
                // ID3v2 wins whenever it holds a value; ID3v1 is used only when ID3v2 is null.
                if (this._idv2Tag.Year != null)
                    return this._idv2Tag.Year;
                
                return this._idv1Tag.Year;
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try { this._idv1Tag.Year = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set v1 Year", aExceptionRaised)); }

                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.Year = value; }
                        catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set v23 Year", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.Year = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set v23 Year", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     sets the year tag using the string value if it's found to be a valid
        ///     year value.
        /// </summary>
        public void SetYear(string yearText)
        {
            ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

            if (this._idv1Tag.ExistsInFile)
            {
                try { this._idv1Tag.SetYear(yearText); }
                catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetYear", aExceptionRaised)); }

                if (this._idv2Tag.ExistsInFile)
                {
                    try { this._idv2Tag.SetYear(yearText); }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetYear", aExceptionRaised)); }
                }
            }
            else
            {
                // With no ID3v1 tag, ID3v2 is written even if it did not exist in the file.
                try { this._idv2Tag.SetYear(yearText); }
                catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetYear", aExceptionRaised)); }
            }
            
            if (aExceptions.Count == 1)
                throw aExceptions[0];
            else if (aExceptions.Count > 1)
                throw new MultiExceptionException(aExceptions);
        }

        /// <summary>
        ///     the comments tag data.
        /// </summary>
        /// <remarks>
        ///     replaces all comments in the id3 tag(s) with the 
        ///     string passed in.
        /// </remarks>
        public string Comments
        {
            get
            {
                return this.GetMergedTagData(this._idv2Tag.Comments, this._idv1Tag.Comments).Trim();
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {                    
                    try { this._idv1Tag.Comments = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch(Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Comments", aExceptionRaised)); }
                    
                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.Comments = value; }
                        catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch(Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Comments", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.Comments = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch(Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Comments", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     the genre tag data.
        /// </summary>
        public string Genre
        {
            get
            {
                return this.GetMergedTagData(this._idv2Tag.Genre, this._idv1Tag.GenreName);
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try { this._idv1Tag.SetGenre(value); }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Genre", aExceptionRaised)); }

                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.Genre = value; }
                        catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Genre", aExceptionRaised)); }
                    }                    
                }
                else
                {
                    try { this._idv2Tag.Genre = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Genre", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     the numeric of the track within the album the track 
        ///     was released on, such as '3' for 3rd track.
        /// </summary>
        public short? TrackNum
        {
            get
            {
                if (this._idv2Tag.TrackNum != null)
                    return this._idv2Tag.TrackNum;

                return this._idv1Tag.TrackNum;
            }
            set
            {
                ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

                if (this._idv1Tag.ExistsInFile)
                {
                    try 
                    {
                        // A value above 255 does not fit the ID3v1 byte, so it is recorded as a
                        // format exception instead of being written. The ID3v2 tag below still
                        // receives the full value.
                        if (value != null && value <= byte.MaxValue)
                            this._idv1Tag.TrackNum = (byte)value;
                        else
                            aExceptions.Add(new ID3v1TrackNumFormatException(this._idv1Tag, (short) value));
                    }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set v1 Track Number", aExceptionRaised)); }

                    if (this._idv2Tag.ExistsInFile)
                    {
                        try { this._idv2Tag.TrackNum = value; }
                        catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                        catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set v23 Track Number", aExceptionRaised)); }
                    }
                }
                else
                {
                    try { this._idv2Tag.TrackNum = value; }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("set Track Number", aExceptionRaised)); }
                }

                if (aExceptions.Count == 1)
                    throw aExceptions[0];
                else if (aExceptions.Count > 1)
                    throw new MultiExceptionException(aExceptions);
            }
        }

        /// <summary>
        ///     sets the track number using the string value if it's found to be valid.
        /// </summary>
        public void SetTrackNum(string trackNumText)
        {
            ID3ExceptionCollection aExceptions = new ID3ExceptionCollection();

            if (this._idv1Tag.ExistsInFile)
            {
                try { this._idv1Tag.SetTrackNum(trackNumText); }
                catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetTrackNum", aExceptionRaised)); }
                
                if (this._idv2Tag.ExistsInFile)
                {
                    try { this._idv2Tag.SetTrackNum(trackNumText); }
                    catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                    catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetYear", aExceptionRaised)); }
                }
            }
            else
            {
                try { this._idv2Tag.SetTrackNum(trackNumText); }
                catch (UltraID3Exception aUltraID3Exception) { aExceptions.Add(aUltraID3Exception); }
                catch (Exception aExceptionRaised) { aExceptions.Add(new ID3UnexpectedException("SetTrackNum", aExceptionRaised)); }
            }

            if (aExceptions.Count == 1)
                throw aExceptions[0];
            else if (aExceptions.Count > 1)
                throw new MultiExceptionException(aExceptions);
        }

        /// <summary>
        ///     the track count of the track within the album the track
        ///     was released on.
        /// </summary>
        public short? TrackCount
        {
            // Only ID3v2 can hold a track count; ID3v1 is never consulted.
            get { return this._idv2Tag.TrackCount; }
        }
        #endregion

        #region Override Method(s)
        /// <summary>
        ///     returns internal tag data in a string format:
        /// 
        /// <code>
        ///     // MP3 ID3 Tag Data:
        ///     // Artist: {0}
        ///     // Title: {1}
        ///     // Album: {2}
        ///     // Comments: {3}
        ///     // Genre: {4}
        ///     // TrackNum: {5}
        ///     // Track Count: {6}
        ///     // Year: {7}
        ///     // Bit Rate: {8}
        ///     // Frequency: {9}
        ///     // Duration: {10}
        ///     // Layer: {11}
        ///     // Level: {12}
        ///     // Mode: {13}
        /// </code>
        /// </summary>
        /// <returns>the contents of the ID3 tag in a string</returns>
        /// <example>
        /// 
        /// <code>
        ///     // MP3 File: C:/tmp_3666.mp3
        ///     MP3 ID3 Tag Data:
        ///     Artist: Sample Artist
        ///     Title: Sample Title
        ///     Album: Sample Album
        ///     Comments: Sample comment text.
        ///     Genre: Gospel
        ///     TrackNum: 3
        ///     Track Count: 
        ///     Year: 1997
        ///     Bit Rate: 32
        ///     Frequency: 44100
        ///     Duration: 00:03:53.0646390
        ///     Layer: Layer3
        ///     Level: MPEG1
        ///     Mode: Stereo
        /// </code>
        /// </example>
        public override string ToString()
        {
            // Argument {0} is the line break, so every field, including the last, ends with a
            // newline. A null nullable value such as TrackCount formats as empty text.
            return String.Format(
                @"MP3 ID3 Tag Data:{0}Artist: {1}{0}Title: {2}{0}Album: {3}{0}Comments: {4}{0}Genre: {5}{0}TrackNum: {6}{0}Track Count: {7}{0}Year: {8}{0}Bit Rate: {9}{0}Frequency: {10}{0}Duration: {11}{0}Layer: {12}{0}Level: {13}{0}Mode: {14}{0}",
                System.Environment.NewLine,
                this.Artist,
                this.Title,
                this.Album,
                this.Comments,
                this.Genre,
                this.TrackNum,
                this.TrackCount,
                this.Year,
                this.FirstMPEGFrameInfo.Bitrate,
                this.FirstMPEGFrameInfo.Frequency,
                this.Duration,
                this.FirstMPEGFrameInfo.Layer,
                this.FirstMPEGFrameInfo.Level,
                this.FirstMPEGFrameInfo.Mode);
        }
        #endregion
        #region Public Method(s)
        /// <summary>
        ///     gets all exceptions found in the merged tags.
        /// </summary>
        /// <returns></returns>
        public ID3MetaDataException[] GetExceptions()
        {
            ID3MetaDataExceptionCollection aExceptionsFound = new ID3MetaDataExceptionCollection();

            // Exceptions are gathered in a fixed order: ID3v2 frame exceptions, then ID3v2 tag
            // exceptions, then ID3v1, then the first MPEG frame.
            if (this.ID3v2Tag != null)
            {
                aExceptionsFound.AddRange(this.ID3v2Tag.GetFrameExceptions());
                aExceptionsFound.AddRange(this.ID3v2Tag.GetTagExceptions());
            }

            if (this.ID3v1Tag != null && this.ID3v1Tag.Exceptions.Count > 0)
                aExceptionsFound.AddRange(this.ID3v1Tag.Exceptions);

            if (this.FirstMPEGFrameInfo.Exception != null)
                aExceptionsFound.Add(this.FirstMPEGFrameInfo.Exception);

            return aExceptionsFound.ToArray();
        }

        /// <summary>
        ///     gets all exceptions found in the merged tags that match the level
        ///     of severity passed in as the <see cref="ID3ExceptionLevels" /> parameter
        /// </summary>
        /// <returns></returns>
        public ID3MetaDataException[] GetExceptions(ID3ExceptionLevels id3ExceptionLevel)
        {
            ID3MetaDataExceptionCollection aExceptionsFound = new ID3MetaDataExceptionCollection();

            ID3MetaDataException[] aPossibleExceptions = this.GetExceptions();

            foreach (ID3MetaDataException aMetaDataException in aPossibleExceptions)
            {
                // Levels are compared for equality, so only exceptions of exactly this level are
                // returned, not those at or above it.
                if (aMetaDataException.ExceptionLevel == id3ExceptionLevel)
                    aExceptionsFound.Add(aMetaDataException);
            }

            return aExceptionsFound.ToArray();
        }

        /// <summary>
        /// returns the first string if it is not null or empty, otherwise the second
        /// </summary>
        /// <param name="idv2Tag"></param>
        /// <param name="idv1Tag"></param>
        /// <returns></returns>
        private string GetMergedTagData(string idv2Tag, string idv1Tag)
        {
            // A value of only spaces is neither null nor empty, so it wins over the ID3v1 value.
            // The callers' Trim then turns it into an empty string.
            return (!String.IsNullOrEmpty(idv2Tag) ? idv2Tag : idv1Tag);
        }
        #endregion

        #region Extra Parse Method(s)

        /// <summary>
        ///     Attempts to parse MPEG Frame info by reading the entire file byte by byte to
        ///     determine the average bitrate, duration, etc.
        /// </summary>
        /// <exception cref="MPEGTrackInfoException"> 
        ///     if the file does not have a valid mpeg header, or if the entire audio
        ///     stream can not be read correctly.
        /// </exception>
        /// <returns>MPEGTrackInfo</returns>
        public MPEGTrackInfo GetMPEGTrackInfo()
        {
            // Read must have run first, because the file name, first audio frame index and ID3v1
            // tag used below are set only there.
            FileStream aFileStream = new FileStream(this._audioFileName, FileMode.Open, FileAccess.Read);
            BinaryReader aBinaryReader = new BinaryReader(aFileStream, ID3Utilities.GetTextEncoding());

            /*
             * start at the first audio frame,
             * read each MPEG frame header in turn,
             * sum the bitrates and count the frames,
             * stop at the end of the audio data.
             */

            long aCurFramePosition = this._firstAudioFrameIndex;
            // The audio data length is measured from the first audio frame and bounded by the
            // ID3v1 ending index.
            long aAudioDataLength = MPEGFrameInfo.GetAudioDataLength(aBinaryReader.BaseStream.Length, this._firstAudioFrameIndex, this._idv1Tag.GetEndingIndex());
            long aTotalBitRateInBytes = 0;
            long aMPEGFrameCount = 0;
            long aEndAudioDataPosition = (_firstAudioFrameIndex + aAudioDataLength);

            MPEGFrameInfo aMPEGFrameInfo;

            // A do-while is used so the first frame is always parsed, even when the audio data
            // length is zero or negative.
            do
            {
                aMPEGFrameInfo = new MPEGFrameInfo(aBinaryReader, aAudioDataLength, aCurFramePosition);

                if (aMPEGFrameInfo.Exception == null)
                {
                    // Each frame advances the position by its own length. The loop stops once the
                    // position reaches or passes the end of the audio data, so the last frame may
                    // run past it.
                    aCurFramePosition += aMPEGFrameInfo.GetFrameLength();
                    aMPEGFrameCount++;
                    aTotalBitRateInBytes += aMPEGFrameInfo.Bitrate;
                }
                else
                {
                    // close the file stream
                    aFileStream.Close();

                    // if something went wrong that we could not continue, throw
                    throw new MPEGTrackInfoException(aCurFramePosition, aMPEGFrameCount, aTotalBitRateInBytes, aMPEGFrameInfo.Exception);
                }

            } while (aCurFramePosition < aEndAudioDataPosition);

            // The frame count is at least 1 here, because the do-while body always runs once and
            // any failing frame throws before reaching this line. Integer division truncates:
            // frames of 128, 128 and 160 sum to 416, and 416 / 3 gives 138.
            short aAvgBitrate = (short)(aTotalBitRateInBytes / aMPEGFrameCount);
            TimeSpan aAvgDuration = MPEGFrameInfo.GetDuration(aAvgBitrate, aAudioDataLength);
            
            // close the file stream
            aFileStream.Close();

            return (new MPEGTrackInfo(aMPEGFrameCount, aAvgBitrate, aAvgDuration));
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Translates text from one encoding to another.
        /// </summary>
        public static string GetCustomEncodedText(string text, Encoding sourceEncoding, Encoding destinationEncoding)
        {
            // The text is encoded with the source encoding and its bytes are then decoded with the
            // destination encoding. For example, "é" becomes the UTF-8 bytes C3 A9, and Latin-1
            // decodes those as "Ã©".
            byte[] textBytes = sourceEncoding.GetBytes(text);
            return new string(destinationEncoding.GetChars(textBytes));
        }
        #endregion

        public static Version Version
        {
            // This reports the version of the assembly containing UltraID3, not that of the
            // program hosting it.
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }
	}
}
