namespace Veltatec.Common.Model.Enums
{
	using System;

	/// <summary>
	/// A bit set, so an account type can allow several kinds at once. For example, Text|Image = 5
	/// and all three = 7. Values must remain distinct powers of two.
	/// </summary>
	[Flags]
	public enum ShareTypes
	{
		/// <summary>
		/// This account type allow text only 
		/// </summary>
		Text = 1,

		/// <summary>
		/// This account type allow location based 
		/// </summary>
		Location = 2,

		/// <summary>
		/// This account type allow one/multiple images
		/// </summary>
		Image = 4,
	}
}
