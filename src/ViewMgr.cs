using UnityEngine;

/// <summary>
/// Holds the views as children named after ObjectName.
/// </summary>
public class ViewMgr : MonoBehaviourSingleton<ViewMgr>
{
    public void HideView(string viewName)
    {
        transform.Find(viewName).gameObject.SetActive(false);
    }
}
