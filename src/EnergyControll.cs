/*
 * Energy pickups that spin every physics step and, after Destroy is called, shrink away. While the
 * static count is below maxBallsCount a pickup clones itself, and each clone starts at the
 * planet-to-player offset scaled by 1.05 and randomly rotated.
 */
using UnityEngine;

public class EnergyControll : MonoBehaviour {


	[SerializeField]
	private Transform palnetTransform;
	[SerializeField]
	private Transform playerTransform;
	private bool free = true;
	int movePower = 7000;

	private static bool inited = false;
	private static Vector3 playerStartPos = new Vector3();
	Vector3 direction = new Vector3();
	// 0 - 360
	void Start () {

		transform.position = Quaternion.Euler (Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)) * -( (palnetTransform.position - (inited ? playerStartPos : playerTransform.position))  * 1.05f);

	}

	public static int maxBallsCount = 1;
	private static float lastCreationTime = 0;
	static int count = 0;

	RaycastHit rayHit = new RaycastHit();

	bool destroy = false;

	void FixedUpdate () {

		if (!inited && PlayerControll.ready > 100) {
			inited = true;
			playerStartPos = playerTransform.position;
		}
 
		if (inited) {



			

			transform.Rotate (1, 1, 1);

			if (count < maxBallsCount) {

				
				// Time.time is the same within one physics step, so only one clone spawns per step
				// across all pickups.
				if (Time.time - lastCreationTime > 0 ) {
					lastCreationTime = Time.time;
					GameObject clone = Instantiate (gameObject, Vector3.zero, Quaternion.identity) as GameObject;
					clone.name = "energy";
					count++;
				}
			}


			if (destroy) {

				Debug.Log ("D");
				transform.localScale -= new Vector3 (0.01f, 0.01f, 0.01f);

				if (count > 0) {
					if (transform.localScale.x <= 0) {
						// Removes this script component via Object.Destroy; shrinking by 0.01 from
						// scale 1 takes 100 steps.
						Destroy (this);
						count--;
					}
				}

			}

		}
	}

	public void Destroy()
	{
		destroy = true;
	}
}
