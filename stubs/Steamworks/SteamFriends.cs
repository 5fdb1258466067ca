// Stands in for Steamworks.NET: SteamFriends, the logged-in user of the stand-in Steam client.
namespace Steamworks
{
	public static class SteamFriends
	{
		const string PersonaName = "Player";

		public static string GetPersonaName()
		{
			SteamAPI.TestIfAvailable();
			return PersonaName;
		}
	}
}
