//---------------------------------------------------
//	定義
//---------------------------------------------------
namespace SolneVik
{
	/// <summary>
	/// Script function ids and value slots that LifScript names through Define.
	/// </summary>
	public static class Define
	{
		public enum SilverFunction
		{
			SCHuntStart		= LifConst.E_5_1,
			SCHuntStart2	= LifConst.E_5_2,
			// Debug starts past the tobacco shop and past the platform (see m_nMapPos).
			SCHunt2Start	= LifConst.E_5_2_T,
			SCHunt3Start	= LifConst.E_5_3,
		}

		public enum SystemFlag
		{
			// Value slot of the debug start position (5200 at the start of E_5_2).
			m_nMapPos		= LifConst.LV_DEBUGSTART,
		}
	}
}
