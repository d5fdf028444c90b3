// Jobs of first-commit code that rest on the engine stand-in: random weights, frame input and time scale,
// objects following each other over frames, scripts made from Resources.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    public EngineTests() { StandIn.Reset(); }

    [Fact]
    public void TinyRandWeightsPicksByWeightAndNeverAZeroWeight()
    {
        Random.InitState(7);
        int[] counts = new int[3];
        for (int i = 0; i < 4000; i++)
            counts[TinyRand.Weights(new[] { 1, 0, 3 })]++;
        Assert.Equal(0, counts[1]);
        Assert.InRange(counts[2] / (float)counts[0], 2.5f, 3.5f);
    }

    [Fact]
    public void FrameStepperFreezesTimeOnSAndStepsOneFrameOnN()
    {
        new GameObject("Game").AddComponent<FrameStepper>();
        var clock = new Clock();
        StandIn.PressKey(KeyCode.S);
        StandIn.RunFrames(1);
        StandIn.RunFrames(1);
        clock.Tick();
        Assert.Equal(0f, clock.deltaTime);

        StandIn.PressKey(KeyCode.N);
        StandIn.RunFrames(1);
        StandIn.RunFrames(1);
        clock.Tick();
        Assert.Equal(1f / 60f, clock.deltaTime, 5);
        StandIn.RunFrames(1);
        clock.Tick();
        Assert.Equal(0f, clock.deltaTime);
    }

    [Fact]
    public void FollowKeepsToItsParentsXEachFrame()
    {
        var leader = new GameObject("leader");
        var follow = new GameObject("follower").AddComponent<Follow>();
        follow.transform.position = new Vector3(0f, 5f, 2f);
        follow.SetParent(leader);
        leader.transform.position = new Vector3(3f, 1f, 0f);
        StandIn.RunFrames(1);
        Assert.Equal(new Vector3(3f, 1f, 0f), follow.transform.position);

        Object.Destroy(leader);
        StandIn.RunFrames(1);
        follow.transform.position = Vector3.zero;
        StandIn.RunFrames(1);
        Assert.Equal(Vector3.zero, follow.transform.position);
    }

    [Fact]
    public void CurveContainerMadeFromResourcesRegistersOnInstantiate()
    {
        CurveContainer template = Resources.Load<CurveContainer>("CurveContainer");
        Assert.Empty(template.Curves);
        CurveContainer made = Object.Instantiate(template);
        Assert.Same(made, CurveContainer.Instance);
        Assert.NotSame(template.Curves, CurveContainer.At);
    }
}
