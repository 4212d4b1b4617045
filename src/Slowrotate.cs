/*
 * Turns its object 0.05 degrees about local Y every physics step.
 */
using UnityEngine;

public class Slowrotate : MonoBehaviour {

    private Transform transformMy;



    void Start()
    {
         transformMy = transform;
        
    }
	void FixedUpdate () 
    {
        transformMy.Rotate(0, 0.05f, 0);
	}
}
