/*
 * Fires a bullet on each left mouse press, aligned with the arm's rotation, and shows a muzzle
 * effect removed after one second.
 */
using UnityEngine;

public class PlayerShootController : MonoBehaviour 
{
	public Transform bulletPos;
	public GameObject bulletObj;
	public GameObject bulletShootEffectObj;
	public GameObject arm;
	public float knockback = 100f;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		#region shoot
		if (Input.GetMouseButtonDown(0))
		{
			Instantiate (bulletObj, bulletPos.position, arm.transform.rotation);
			GameObject bulletShootEffect = (GameObject) Instantiate (bulletShootEffectObj, bulletPos.position,Quaternion.identity);
			Destroy (bulletShootEffect, 1f);
		}
		#endregion
	}
}
