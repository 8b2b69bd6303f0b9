/*
 * Runs scene 2 and advances the clock in steps to check that a FastDestroy object disappears
 * between 0.7 and 0.8 seconds, and that smoky_explosion waits its delay, gives the Rigidbody a
 * single push near 200, fades its particles and removes its own object.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void J34_EffectsRemoveThemselves()
    {
        using (Play play = new Play(2))
        {
            GameObject effect = new GameObject("effect");
            effect.AddComponent<FastDestroy>();
            GameObject smoke = new GameObject("smoke");
            Rigidbody body = smoke.AddComponent<Rigidbody>();
            ParticleSystem particles = smoke.AddComponent<ParticleSystem>();
            smoky_explosion explosion = smoke.AddComponent<smoky_explosion>();
            explosion.delay = 1f;
            play.Wait(0.7f);
            Assert.True(effect);
            play.Wait(0.1f);
            Assert.False(effect);
            Assert.Equal(Vector3.zero, body.totalForce);
            play.Wait(0.3f);
            float push = body.totalForce.magnitude;
            Assert.InRange(push, 180f, 220f);
            play.Wait(2f);
            Assert.Equal(push, body.totalForce.magnitude);
            Assert.True(particles.startColor.a < 0.01f && particles.startSize < 1f);
            // The clock is at 3.1 seconds here, so the smoke must still exist at 7.8 seconds and
            // be gone by 8.1.
            play.Wait(4.7f);
            Assert.True(smoke);
            play.Wait(0.3f);
            Assert.False(smoke);
        }
    }
}
