using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, built once for the test process since the singletons keep their first instance.
/// </summary>
static class Shared
{
    public static readonly Scene Scene = Scene.Build();
    /// <summary>The Gold row's progress on the first frame, before any test played.</summary>
    public static readonly string FirstGoldCondition = Scene.Find<Text>(Scene.missionRows[0], "_conditionText").text;
}
