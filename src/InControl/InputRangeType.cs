namespace InControl
{
	/// @class InputRangeType
	/// @brief An enum representing the range of an input.
	public enum InputRangeType
	{
		/// @brief No range type.
		None,
		MinusOneToOne,
		ZeroToOne,
		/// <summary>
		/// ZeroToMinusOne and ZeroToNegativeInfinity describe ranges on the negative side of zero.
		/// </summary>
		ZeroToMinusOne,
		ZeroToNegativeInfinity,
		ZeroToPositiveInfinity,
		Everything
	}
}
