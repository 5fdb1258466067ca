using System;

namespace SilverAdv
{
	/// <summary>
	/// Marks a chapter routine written as an adventure function (RSPScript's TK_ routines); it
	/// carries no data.
	/// </summary>
	public class AdvFunctionAttribute : Attribute
	{
	}
}
