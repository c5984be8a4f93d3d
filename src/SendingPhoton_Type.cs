/// <summary>
/// Key 0 of the multiplayer payload: what the other player did.
/// </summary>
public enum SendingPhoton_Type
{
	NextTurn,
	EndTurn,
	Drover,
	ClickCardOfIndex,
	PlayedCard,
	PlayedCardGOD,
	RematchOffer,
	RematchStart
}
