/// <summary>
/// Music tracks. SoundManager indexes its tracks array by these values, so the tracks follow this
/// order.
/// </summary>
public class EMusicTrack
{
	public enum eTrackType
	{
		podklad_gra,
		podklad_menu
	}
}
