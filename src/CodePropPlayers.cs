/// <summary>
/// Byte keys of a serialized hand (SerializeHelper.SerializeNewCardDeck).
/// </summary>
public enum CodePropPlayers : byte
{
	PlayerID,
	CardDeck
}
