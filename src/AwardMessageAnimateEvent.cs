/*
 * Stores, under each event name passed to TriggerEvent, the normalized time the AnimationName clip
 * had reached at that moment. IsEventTriggered tells whether a name has been stored, and
 * GetEventProgress returns the stored value, or 0 for a name never triggered. A repeated trigger
 * replaces the earlier value.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardMessageAnimateEvent : MonoBehaviour {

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
