using UnityEngine;
using UnityEngine.Advertisements ;

/// <summary>
/// Ad button that shows a Unity Ads ad. The placeholder game id must be replaced for ads to load.
/// </summary>
public class UnityAdsTest : MonoBehaviour {


	public GameObject _ASDsButton;

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get (_ASDsButton).onClick += myclik;

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

	}


	public void myclik ( GameObject btn  )
	{

		if (btn.gameObject.name == _ASDsButton.name) 
		{
			Advertisement.Show ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		 
	}
}
