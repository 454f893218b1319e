// Stand-in for the phone build's ad and toast bridge: no ad is served here. Each call writes a
// line, and a rewarded video counts as watched to its end, handing its reward on as the phone
// build's callback does.
using UnityEngine;

public class Service : MonoBehaviour
{
	public void CallShowAds()
	{
		Debug.Log("Ad: interstitial shown");
	}

	public void CallShowToast(string text)
	{
		Debug.Log("Toast: " + text);
	}

	public void CallVideo(int id)
	{
		Debug.Log("Ad: rewarded video " + id + " watched");
		if (id == 2)
			CharacterSelectionHandler.instance.Islocked();
		else if (id == 4)
			GameMenuHandler.instance.AddAttack();
	}
}
