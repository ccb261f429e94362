/*
 * After Shake is called, the camera gets a random offset and rotation jitter each frame, scaled by
 * an intensity that falls by the decay until it reaches zero. Meanwhile its base position eases
 * toward CameraFollow's target point.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	Vector3 originPosition;
	Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	
	// Update is called once per frame
	void Update () {
	
		if(shake_intensity > 0){
			originPosition = Vector3.Lerp(originPosition, GetComponent<CameraFollow>().tempPlayerPos, .1f);
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.y + Random.Range (-shake_intensity,shake_intensity) * .2f,
				originRotation.z,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity) * .2f);
			// From .2 at .005 per frame, a shake lasts about 40 frames.
			shake_intensity -= shake_decay;
		}
		else {
			originPosition = GetComponent<CameraFollow>().tempPlayerPos;
			transform.rotation = Quaternion.identity;
		}

	}

	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .2f;
		shake_decay =.005f;
	}
}
