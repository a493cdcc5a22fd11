using UnityEngine;
using UnityEngine.Advertisements ;

/// <summary>
/// Ad button that shows a Unity Ads ad, initialising with test mode off. The placeholder game id
/// must be replaced for ads to load.
/// </summary>
public class adcontroller : MonoBehaviour {

	public GameObject AddButton;

	// Use this for initialization
	void Start () 
	{
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);



		UIEventListener.Get (AddButton).onClick += myclick;
	}


	public void  myclick(GameObject btn)
	{
	  
		if (btn.gameObject.name == AddButton.name) {
			Advertisement.Show ();
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
