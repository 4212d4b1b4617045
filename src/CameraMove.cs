/*
 * Holds Inspector-set player and planet transforms; Start and FixedUpdate do nothing.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {


	[SerializeField]
	private Transform playerTransform;
	[SerializeField]
	private Transform planetTransform;

	void Start()
	{
		
	}


	void FixedUpdate () {
		
	}


}
