//---------------------------------------------------
//	マップ定義
//---------------------------------------------------
// Names of the mini-map areas and of the place values the chapters keep in FlagManager.
namespace MapDefine
{
	/// <summary>
	/// One value per MapData slot, in slot order: _00 to _28 fill slots 0 to 28 and _51 to _59 the
	/// slots 29 to 37 right after them, which is why Init52 fills slot 30.
	/// </summary>
	public enum eMap
	{
		_00,
		_01,
		_02,
		_03,
		_04,
		_05,
		_06,
		_07,
		_08,
		_09,
		_10,
		_11,
		_12,
		_13,
		_14,
		_15,
		_16,
		_17,
		_18,
		_19,
		_20,
		_21,
		_22,
		_23,
		_24,
		_25,
		_26,
		_27,
		_28,
		_51,
		_52,
		_53,
		_54,
		_55,
		_56,
		_57,
		_58,
		_59,
	}

	/// <summary>
	/// Stored in RKA's scene value 0, so each ward is the scene number it stands for.
	/// </summary>
	public static class eWard
	{
		public const int Downtown = 5;
		public const int Uptown = 6;
	}

	/// <summary>
	/// Stored in RKA's scene value 1, the state within the scene.
	/// </summary>
	public static class eCity
	{
		public const int Center = 1;
		public const int Ward = 2;
		public const int Suburb = 3;
	}

	public static class eDistrict
	{
		public const int None = 0;
		public const int Dist1 = 1;
		public const int Dist4 = 4;
	}
}
