/*
 * Shows a loaded full-screen ad once when the scene starts, then removes itself.
 */
using UnityEngine;

//Ставится в нужные сцены
public class DROPABLE_ShowInterstitionalOnlyIfLoaded : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NS_AdMobVelvavel.AdMobInterstitional.Instance.ShowAdIfLoaded ();
		Destroy (this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
