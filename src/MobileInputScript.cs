using UnityEngine;

public class MobileInputScript : MonoBehaviour
{
	public static MobileInputScript instance;
	public bool SwipeLeft;
	public bool SwipeRight;

	void Awake()
	{
		instance = this;
	}
}
