using UnityEngine;
using UnityEngine.SceneManagement;

public class FastDestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The effect object is removed 0.75 s after it spawns.
        Destroy(gameObject, 0.75f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
