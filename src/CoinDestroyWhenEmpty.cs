using UnityEngine;

public class CoinDestroyWhenEmpty : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Removes the container as soon as its last child pickup is gone.
        if (gameObject.transform.childCount == 0)
            Destroy(gameObject, 0f);
    }
}
