/*
 * Half a second after start, activates the UI root and moves the UI camera to local y -24 over two
 * seconds with a bounce ease.
 */
using UnityEngine;

public class rootEnabler : MonoBehaviour {

	public Camera camUI;
	public UIRoot rt;
	void Start () {
		Invoke("enableTouches",0.5f);
		print("Root pos = " + rt.gameObject.transform.localPosition);
	}
	void enableTouches()
	{
		rt.gameObject.SetActive(true);
		LeanTween.moveLocalY(camUI.gameObject,-24f,2f).setEase(LeanTweenType.easeOutBounce);

	}
}
