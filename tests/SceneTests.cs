/*
 * Checks three behaviours: animation events record how far their clip had played, and an effect
 * copy plays at the player's position and removes itself after its lifetime. It also checks that a
 * second AdSdk object is destroyed while the first instance stays.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    readonly Scene scene = Shared.Scene;

    [Fact]
    public void AnimationEventsRecordTheClipProgressAtWhichTheyFired()
    {
        scene.animationEvents.GetComponent<Animation>().Play("AwardMessageShow");
        Engine.RunFrame(1f);
        scene.animationEvents.TriggerEvent("CoinsLand");
        Engine.RunFrame(1f);
        scene.awardEvents.TriggerEvent("MessageShown");
        // CoinsLand fired 1 s into the clip records 0.5. MessageShown, on the other component
        // after 2 s in total, records 1.
        Assert.Equal(0.5f, scene.animationEvents.GetEventProgress("CoinsLand"));
        Assert.Equal(1f, scene.awardEvents.GetEventProgress("MessageShown"));
        Assert.True(scene.animationEvents.IsEventTriggered("CoinsLand"));
        Assert.False(scene.awardEvents.IsEventTriggered("CoinsLand"));
        // Each component keeps its own records, so an event that never fired on it reports false
        // and 0 progress.
        Assert.Equal(0f, scene.awardEvents.GetEventProgress("CoinsLand"));
    }

    [Fact]
    public void PlayEffectPlaysACopyHereThatRemovesItselfAfterItsLifeTime()
    {
        scene.effectPlayer.PlayEffect();
        GameObject copy = GameObject.Find("CoinBurst(Clone)");
        Assert.True(copy.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(scene.effectPlayer.transform.position, copy.transform.position);
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.9f);
        // Unity's bool conversion is false once an object is destroyed. The copy still exists at
        // 0.92 s and is gone by 1.12 s, so its lifetime falls between the two.
        Assert.True(copy);
        Engine.RunFrame(0.2f);
        Assert.False(copy);
    }

    [Fact]
    public void ALaterSingletonIsDestroyedAndTheFirstKept()
    {
        AdSdk first = AdSdk.Instance;
        GameObject second = new GameObject("AdSdk (2)");
        second.AddComponent<AdSdk>();
        Assert.Same(first, AdSdk.Instance);
        // The whole second GameObject is destroyed, not only the added component.
        Assert.False(second);
    }
}
