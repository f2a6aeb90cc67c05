using UnityEngine;

/// <summary>
/// Sets up the banner ad once, when Start runs on the object this is attached to.
/// </summary>
public class AdvertisementManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("Unity Calling Start");
		
		// The banner sits at the top centre, slides in from the left and fades out, and is only
		// configured here because ads start inactive until enabled below.
		AdvertisementHandler.Instantiate("YOUR_AD_KEY", // Your Application AdKey
				AdvertisementHandler.AdvSize.BANNER, // Size of add Banner, IAB_RECT, etc
				AdvertisementHandler.AdvOrientation.HORIZONTAL, //Orientation of IAB_BANNER (VERTICAL or HORIZONTAL only)
				AdvertisementHandler.Position.TOP,	//  vertical position of the add
				AdvertisementHandler.Position.CENTER_HORIZONTAL, //  horizontal position of the add
				false,  //false if it's the final version of the app, true if you're still testing things
				AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT,  //animation by wich ads arrive
				AdvertisementHandler.AnimationOutType.FADE_OUT,  //animation by which ads leave
				AdvertisementHandler.LevelOfDebug.LOW); //level of debug messages, NO_DEBUG, LOW, HIGH

		//Activate ads (which are inactive at first by default)
		AdvertisementHandler.EnableAds();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
