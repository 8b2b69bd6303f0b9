using UnityEngine;

/// <summary>
/// After delay seconds the object is pushed forward once, then fades and is destroyed 7 seconds
/// later.
/// </summary>
public class smoky_explosion : MonoBehaviour {


	float t1;
	float t;
	public float delay;

	bool expl;
	public float force_k=1f;

	void explo(){
		expl = true;
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*200*force_k*Random.Range(0.9f,1.1f));

}
	void Update () {
	t1+= Time.deltaTime;

		if (t1>=delay){
			t+= Time.deltaTime;

			if (t>0.2f){
			
				// Each frame, size closes 1/30 and alpha 1/10 of their gap to zero, so alpha goes
				// 1, 0.9, 0.81.
				GetComponent<ParticleSystem>().startSize+=(0-GetComponent<ParticleSystem>().startSize)/30f;
				GetComponent<ParticleSystem>().startColor+=(new Color(GetComponent<ParticleSystem>().startColor.r,GetComponent<ParticleSystem>().startColor.g,
				GetComponent<ParticleSystem>().startColor.b,0)-GetComponent<ParticleSystem>().startColor)/10f;
			}
			if (t>7){
				Destroy(gameObject);
			}
		}
}
	void FixedUpdate () {
	
	if (t1>=delay){
		// expl keeps the push to a single call.
		if (!expl){
			explo();
		}
	}
	}
}
