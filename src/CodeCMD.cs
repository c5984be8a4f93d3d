/// <summary>
/// Byte keys of a serialized card move (SerializeHelper.SerializeCMDPlayingCard).
/// </summary>
public enum CodeCMD : byte
{
	PlayerIndex,
	RemoveCard,
	indexInDeckCard,
	oldCardInDeck,
	newCardInDeck
}
