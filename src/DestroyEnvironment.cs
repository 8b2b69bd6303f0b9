using UnityEngine;

public class DestroyEnvironment : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Child")
        {
            // Removes the whole parent scenery piece one second after the player passes.
            Destroy(transform.parent.gameObject, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
