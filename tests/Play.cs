/*
 * Helpers the tests share over the static Host: Begin resets it and loads a scene, Tap and
 * StepUntil advance frames, and Count and Saw search the log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The Host is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Begin(string scene, int seed = 4)
    {
        Host.Reset();
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        Host.Load(scene);
    }

    public static void Tap(float x, float y)
    {
        Host.Touch(x, y);
        Host.Step();
    }

    public static int Count(string text) => Host.Log.Count(line => line.Contains(text));

    /// <summary>
    /// True only when each text is in some log line, not necessarily the same one.
    /// </summary>
    public static bool Saw(params string[] texts) => texts.All(text => Count(text) > 0);

    public static void StepUntil(Func<bool> done)
    {
        // Stops after 1000 frames without failing, which leaves the miss to the caller's
        // assertion.
        for (int frame = 0; frame < 1000 && !done(); frame++) Host.Step();
    }

    /// <summary>Taps, away from the coins, once the next round's arrows are between the boundaries.</summary>
    public static void HitTarget()
    {
        var arrows = GameObject.Find("Arrows").transform;
        // Waiting first for x below -4 puts the tap in a fresh pass, so a bar already past -0.5 is
        // not taken.
        StepUntil(() => arrows.position.x < -4);
        StepUntil(() => arrows.position.x > -0.5f);
        Tap(0, -14);
    }

    public static void TapCoin(string name)
    {
        var position = GameObject.Find(name).transform.position;
        Tap(position.x, position.y);
    }
}
