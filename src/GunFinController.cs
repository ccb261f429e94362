/*
 * Fires bullets from a whale fin once shootTime seconds have passed since the last shot, but only
 * while the parent's WhaleController state is above 1. Single shots are drawn in front of or
 * behind other sprites depending on onTop. Double shots spawn one bullet at each of the two muzzle
 * points. Every bullet is destroyed after 10 seconds.
 */
using UnityEngine;

public class GunFinController : MonoBehaviour {

	public GameObject bullet;
	public Transform bulletPos;
	public Transform bulletPos2;
	public float lastShootTime;
	public float shootTime = 1;
	public bool onTop;
	public Animator anim;
	public bool doubleShot;

	// Use this for initialization
	void Start () {
		anim = transform.parent.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > shootTime + lastShootTime) {
			if(transform.parent.GetComponent<WhaleController>().state > 1){
				if(!doubleShot){
					GameObject newBullet = (GameObject)Instantiate(bullet, bulletPos.position, transform.rotation);
					
					if(onTop){
						newBullet.GetComponent<SpriteRenderer>().sortingOrder = 10;
					}
					else{
						newBullet.GetComponent<SpriteRenderer>().sortingOrder = -10;
					}
					Destroy(newBullet, 10);
				}
				else{
					GameObject newBullet = (GameObject)Instantiate(bullet, bulletPos.position, transform.rotation);
					GameObject newBullet2 = (GameObject)Instantiate(bullet, bulletPos2.position, transform.rotation);
					Destroy(newBullet, 10);
					Destroy(newBullet2, 10);
				}
				lastShootTime = Time.time;
			}
		}
	}
}
