// Stand-in for the iTween library: not iTween, only MoveTo(GameObject, Vector3, time), a straight move over
// that many seconds, done frame by frame by a component on the moved object that removes itself at the end,
// and Stop(GameObject), which ends the object's moves where they stand.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.time = time;
    }

    public static void Stop(GameObject target)
    {
        while (target.GetComponent<iTween>() != null)
            DestroyImmediate(target.GetComponent<iTween>());
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = elapsed >= time ? 1f : elapsed / time;
        transform.position = new Vector3(from.x + (to.x - from.x) * done, from.y + (to.y - from.y) * done, from.z + (to.z - from.z) * done);
        if (done >= 1f)
            Destroy(this);
    }
}
