/// <summary>
/// The state the scenes share through Singleton&lt;GV&gt;.Instance.
/// </summary>
public class GV
{
	public bool isExtDragging;
	public float extrDir;
	public float startXsmallImage;
	public bool soundIsEnabled;
	public int openingCount;
	public bool doneWithVideoAds;
	public bool popupInProgress;
	public int selectedMouth;
	public int adsOpeningCount;
}
