/*
 * Spawns a copy of the assigned particle system at this object's position with the source's own
 * rotation, adds an AutoDestory whose LifeTime is fLifeTime, and plays the copy; nothing happens
 * while effectSystem is unassigned.
 */
using UnityEngine;

public class EffectPlayer : MonoBehaviour {

    public ParticleSystem effectSystem;
    public float fLifeTime = 1.0f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void PlayEffect()
    {
        if (effectSystem)
        {
            GameObject effect = effectSystem.gameObject;
            GameObject copy = GameObject.Instantiate(effect, transform.position, effect.transform.rotation);
            AutoDestory autoScript = copy.AddComponent<AutoDestory>();
            autoScript.LifeTime = fLifeTime;
            copy.GetComponent<ParticleSystem>().Play();
        }
    }
}
