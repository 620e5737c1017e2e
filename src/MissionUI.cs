/*
 * Binds each serialized row to the mission at the same index in MissionManager's list, leaving
 * extra rows unbound, then runs Refresh3Item to show at most three unrewarded missions.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionUI : MonoBehaviour
{
    [SerializeField]
    private List<MissionUIItem> _items = new List<MissionUIItem>(); 
    void Start()
    {
        _loadUIItems();
        Refresh3Item();
    }
    void _loadUIItems()
    {
        int uiItemCount = _items.Count;
        MissionManager mManager = MissionManager.Instance;
        List<MissionItem> mItems = mManager.MissionItems;
        int mCount = mItems.Count;

        for (int i=0;i<uiItemCount;i++)
        {
            if(i<mCount)
            {
                MissionUIItem uiItem = _items[i];
                uiItem.ResetData(mItems[i]);
                uiItem.MissionUI = this;
            }
        }
    }
    public void Refresh3Item()
    {
        int count = 0;
        int itemCount = _items.Count;
        for(int i=0;i<itemCount;i++)
        {
            MissionUIItem item = _items[i];
            // Each row returns the count plus one if it stayed visible, so later rows see how many
            // are already shown.
            count = item.TouchShow(count);
        }
    }
}
