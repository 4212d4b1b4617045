/*
 * Keeps a pivot 10 units beyond the player, away from the planet, facing the player;
 * PlayerControll uses its axes for torque.
 */
using UnityEngine;

public class PlayerPivitPOint : MonoBehaviour {

    [SerializeField]
    private Transform playerTransform;

    [SerializeField]
    private Transform planetTransform;

    private static PlayerPivitPOint instance;
    public static PlayerPivitPOint getInstance()
    {
        return instance;
    }

    void Start ()
    {
        instance = this;
	}
	
	void Update () 
    {
        transform.position = playerTransform.position + (playerTransform.position - planetTransform.position).normalized * 10;
        transform.LookAt(playerTransform);
	}
}
