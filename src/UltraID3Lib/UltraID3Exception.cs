using System.Collections;

namespace HundredMilesSoftware.UltraID3Lib
{
	/// <summary>
	///     a collection of UltraID3Exception objects.
	/// </summary>
	public class ID3ExceptionCollection : CollectionBase
	{
		/// <summary>
		/// Add a new UltraID3Exception to the collection.
		/// </summary>
		public void Add(UltraID3Exception exception)
		{
			// Null arguments are ignored, so Add never stores a null entry.
			if (exception != null)
				this.List.Add(exception);
		}

		/// <summary>
		///     Adds all the ID3TagExceptions passed in to the internal 
		///     Collection object
		/// </summary>
		/// <param name="exceptions"></param>
		public void AddRange(ID3TagExceptionCollection exceptions)
		{
			foreach(ID3TagException exception in exceptions)
				this.List.Add(exception);
		}

		/// <summary>
		/// Get
		/// </summary>
		public ID3TagException this[int index]
		{
			// An index outside zero to Count minus one throws ArgumentOutOfRangeException from the
			// underlying list.
			get{ return ((ID3TagException)this.List[index]); }
		}
	}
}
