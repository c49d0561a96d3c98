namespace RainbowData
{
	/// <summary>
	/// The backing type is short, so Unknown can be -1.
	/// </summary>
	public enum EnumType : short
	{
		Unknown = -1,
		Raw = 0,
		Dimension = 1,
		Enumeration = 2,
		Bitfield = 3,
		ConvertedText = 4,
		UserDefined = 5,
		/// <summary>
		/// Other names of the same codes used by the screens.
		/// </summary>
		Invalid = Unknown,
		None = Raw,
		Value = Dimension,
		BitField = Bitfield,
		ValueList = Enumeration,
		Switch = Dimension,
		Bit = Bitfield,
		LookUpTable = Enumeration,
		Discrete = Enumeration,
		ListItems = Enumeration,
		Float = Raw,
		Double = Dimension,
		Enum = Enumeration,
		C = Raw,
		Dim = Dimension,
		btItem = Dimension,
		btList = Enumeration,
		btRange = Bitfield
	}
}
