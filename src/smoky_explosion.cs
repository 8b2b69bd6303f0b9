/*
 * A smoke puff that waits delay seconds, gives one forward push, then shrinks and fades its
 * particles and destroys itself 7 seconds after the delay.
 */
using UnityEngine;

public class smoky_explosion : MonoBehaviour {


	float sinceStart;
	float sinceDelay;
	public float delay;

	bool hasPushed;
	public float force_k=1f;

	void Push(){
		hasPushed = true;
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*200*force_k*Random.Range(0.9f,1.1f));

}
	void Update () {
	sinceStart+= Time.deltaTime;

		if (sinceStart>=delay){
			sinceDelay+= Time.deltaTime;

			if (sinceDelay>0.2f){
			
				// Each frame the size moves 1/30 of the way to zero and the alpha 1/10, so size 3
				// becomes 2.9.
				GetComponent<ParticleSystem>().startSize+=(0-GetComponent<ParticleSystem>().startSize)/30f;
				GetComponent<ParticleSystem>().startColor+=(new Color(GetComponent<ParticleSystem>().startColor.r,GetComponent<ParticleSystem>().startColor.g,
				GetComponent<ParticleSystem>().startColor.b,0)-GetComponent<ParticleSystem>().startColor)/10f;
			}
			if (sinceDelay>7){
				Destroy(gameObject);
			}
		}
}
	void FixedUpdate () {
	
	if (sinceStart>=delay){
		// hasPushed keeps the push to a single call.
		if (!hasPushed){
			Push();
		}
	}
	}
}
