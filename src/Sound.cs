/// <summary>
/// Sound effects. SoundManager indexes its clips array by these values, so the clips follow this
/// order.
/// </summary>
public class Sound
{
	public enum eSoundType
	{
		klik_button,
		popup,
		przewracanie_kartki,
		zagranie_karty,
		karta_bogow,
		ciekawy_dzwiek,
		fanfary_po_wygranej,
		przegrana
	}
}
