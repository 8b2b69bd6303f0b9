/*
 * Starts scene 2 and checks that traffic is ahead of the player after 5 s, then runs two minutes
 * in all; any exception thrown fails it.
 */
using UnityEngine;
using Xunit;

public class RaceSceneTests
{
    [Fact]
    public void RaceRunsTwoMinutesWithTrafficAhead()
    {
        using (Play play = new Play(2))
        {
            play.Click("StartingManager.TouchButtons");
            play.Wait(5f);
            float z = GameObject.FindGameObjectWithTag("Player").transform.position.z;
            Assert.Contains(GameObject.FindGameObjectsWithTag("TrafficCars"), car => car.transform.position.z > z);
            play.Wait(115f);
        }
    }
}
