// Jobs of first-commit code that rest on the engine stand-in: random weights, scripts made from Resources,
// tweens over frames, XML saves.
using System.IO;
using UnityEngine;
using Xunit;

public class EngineTests : SceneTest
{
    [Fact]
    public void TinyRandWeightsPicksByWeightAndNeverAZeroWeight()
    {
        // Seeding the engine's random makes the 4000 draws repeat from run to run, so the loose
        // ratio bound below gives the same result each time.
        Random.InitState(7);
        int[] counts = new int[3];
        for (int i = 0; i < 4000; i++)
            counts[TinyRand.Weights(new[] { 1, 0, 3 })]++;
        Assert.Equal(0, counts[1]);
        // Weights 1 and 3 make index 2 about three times as common as index 0 (near 1000 against
        // 3000 of 4000 draws), so the ratio must fall between 2.5 and 3.5.
        Assert.InRange(counts[2] / (float)counts[0], 2.5f, 3.5f);
    }

    [Fact]
    public void CurveContainerMadeFromResourcesRegistersOnInstantiate()
    {
        CurveContainer template = Resources.Load<CurveContainer>("CurveContainer");
        Assert.Empty(template.Curves);
        // Instantiating the copy is what registers it, so Instance is the copy rather than the
        // loaded template, and At is a collection other than the template's empty Curves.
        CurveContainer made = Object.Instantiate(template);
        Assert.Same(made, CurveContainer.Instance);
        Assert.NotSame(template.Curves, CurveContainer.At);
    }

    [Fact]
    public void CoroutinesMoveTweensATransformOverFramesAfterItsDelay()
    {
        var runner = new GameObject("runner").AddComponent<Follow>();
        Transform moved = new GameObject("moved").transform;
        bool finished = false;
        runner.StartCoroutine(Coroutines.Move(moved, Vector3.zero, new Vector3(6f, 0f, 0f), 0.5f, startDelay: 0.25f, finishAction: () => finished = true));
        // The 0.25 s start delay is still running after 14 frames, so the transform has not moved;
        // 15 frames on it is near halfway (x about 3 of 6); 16 more pass the 0.5 s length, so it
        // sits at the end and the finish action has run.
        StandIn.RunFrames(14);
        Assert.Equal(Vector3.zero, moved.localPosition);
        StandIn.RunFrames(15);
        Assert.InRange(moved.localPosition.x, 2.9f, 3.1f);
        StandIn.RunFrames(16);
        Assert.Equal(6f, moved.localPosition.x, 4);
        Assert.True(finished);
    }

    [Fact]
    public void CoroutinesScaleStillFinishesWhenItsTransformIsDestroyed()
    {
        var runner = new GameObject("runner").AddComponent<Follow>();
        Transform popped = new GameObject("popped").transform;
        bool finished = false;
        runner.StartCoroutine(Coroutines.Scale(popped, Vector3.one, new Vector3(2f, 2f, 1f), 1f, onFinish: () => finished = true));
        StandIn.RunFrames(10);
        // Destroying the transform mid-scale does not call onFinish at once; within two more
        // frames the coroutine still calls it.
        Object.Destroy(popped.gameObject);
        Assert.False(finished);
        StandIn.RunFrames(2);
        Assert.True(finished);
    }

    [Fact]
    public void XMLUtilSavesAndLoadsBack()
    {
        string path = Path.Combine(Application.persistentDataPath, "legend.xml");
        var saved = new LegendInfo { legendLevel = 3, legendXP = 250, perkLevels = new System.Collections.Generic.List<int> { 1, 0, 2 } };
        // The perk levels must come back as the same three values in the same order.
        XMLUtil.SaveXMLAs(saved, path, false);
        LegendInfo loaded = XMLUtil.LoadXMLAs<LegendInfo>(path, false);
        Assert.Equal(250, loaded.legendXP);
        Assert.Equal(new[] { 1, 0, 2 }, loaded.perkLevels);
    }
}
