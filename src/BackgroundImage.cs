/*
 * Sets the UI Image sprite every frame from EnvironmentSelection.environmentNumber: values 1 to 4
 * pick bg[0] to bg[3], and any other value leaves the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class BackgroundImage : MonoBehaviour
{
    /// <summary>
    /// Needs at least four sprites, indexed as environmentNumber minus one.
    /// </summary>
    public Sprite[] bg;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(EnvironmentSelection.environmentNumber == 1)
        {
            gameObject.GetComponent<Image>().sprite = bg[0];
        }
       else if (EnvironmentSelection.environmentNumber == 2)
        {
            gameObject.GetComponent<Image>().sprite = bg[1];
        }
        else if (EnvironmentSelection.environmentNumber == 3)
        {
            gameObject.GetComponent<Image>().sprite = bg[2];
        }
        else if (EnvironmentSelection.environmentNumber == 4)
        {
            gameObject.GetComponent<Image>().sprite = bg[3];
        }
    }
}
