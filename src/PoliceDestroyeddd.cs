using UnityEngine;

public class PoliceDestroyeddd : MonoBehaviour {

    public   AudioSource policeDestroyed; 



    void Update () 
    {
		 
    
            // Once all children are gone, plays the sound once and removes this object 0.2 s later.
            if (gameObject.transform.childCount == 0)
            {
                policeDestroyed.Play();
                Destroy(this.gameObject, 0.2f);
                enabled = false;
            }

    }
}
