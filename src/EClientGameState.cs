/// <summary>
/// Client game states, numbered in order: active 0, winner 1, loser 2.
/// </summary>
enum EClientGameState
{
	k_EClientGameActive = 0,
	k_EClientGameWinner = 1,
	k_EClientGameLoser = 2
};
