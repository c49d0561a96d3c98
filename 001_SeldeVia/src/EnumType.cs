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
		Bitfield = 3
	}
}
