/*
 * Resets the two shared destroyed-car counters to zero at scene start.
 */
using UnityEngine;

public class TrafficestroyManager : MonoBehaviour
{
	public static int destroyedCarsBooster,destroyedCarsLeftRight;

	// Use this for initialization
	void Start ()
	{
		destroyedCarsLeftRight = 0;
		destroyedCarsBooster = 0;
	}
}
