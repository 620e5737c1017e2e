/*
 * Records, for each event name, the normalized time of the AnimationName clip at the moment
 * TriggerEvent is called, so other code can later ask whether the event fired and how far the clip
 * had got. Triggering the same name again overwrites the earlier value, and a name that was never
 * triggered reads as progress 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationEventTriggerInfo : MonoBehaviour {

    public string AnimationName;
    Dictionary<string, float> dictEventProgress = new Dictionary<string, float>();

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void TriggerEvent(string eventname)
    {
        Animation anim = GetComponent<Animation>();
        AnimationState animstate = anim[AnimationName];
        dictEventProgress[eventname] = animstate.normalizedTime;
    }

    public float GetEventProgress(string eventname)
    {
        float progress = 0f;

        if(dictEventProgress.ContainsKey(eventname))
        {
            progress = dictEventProgress[eventname];
        }
        return progress;
    }

    public bool IsEventTriggered(string eventname)
    {
        return dictEventProgress.ContainsKey(eventname);
    }
}
