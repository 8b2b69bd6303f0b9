using UnityEngine;

public class LevelsRunGoals : MonoBehaviour
{
	public static bool isGoalCompleted;
}
