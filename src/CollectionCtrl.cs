/*
 * Shows one collection: its name, a row of star images lit up to the level GameLogic reports for
 * it, and one item control for each item ID in the collection. The level-up button opens
 * Canvas_Collection's buff level-up view for the collection last passed to Init.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CollectionCtrl : MonoBehaviour
{
    public Text text_Name;
    public Button button_LevelUp;
    public List<Image> imageList_Star;
    public List<CollectionItemCtrl> itemCtrlList;
    CollectionInfo mInfo;

    void Awake()
    {
        if (button_LevelUp != null)
        {
            button_LevelUp.onClick.AddListener(OnLevelUp);
        }
    }

    /// <summary>
    /// A null info is logged and nothing is shown.
    /// </summary>
    public void Init(CollectionInfo info)
    {
        if (info == null)
        {
            Debug.LogError("CollectionInfo is null");
            return;
        }
        mInfo = info;
        int starLevel = GameLogic.Instance.GetCollectionLevelByID(info.collectionID);
        if (text_Name != null)
        {
            text_Name.text = info.collectionName;
        }
        // Stars are lit for indices below the level: level 2 with five images lights the first
        // two, and a level above the image count lights them all.
        for (int i = 0; i < imageList_Star.Count; i++)
        {
            if (i < starLevel)
            {
                imageList_Star[i].enabled = true;
            }
            else
            {
                imageList_Star[i].enabled = false;
            }
        }
        // Item controls past the end of the ID list, or whose ID GameLogic returns no info for,
        // are not touched and keep whatever they showed before.
        for (int i = 0; i < itemCtrlList.Count; i++)
        {
            if (i < info.collectionItemIDList.Count)
            {
                CollectionItemInfo itemInfo = GameLogic.Instance.GetCollectionItemInfoByID(info.collectionItemIDList[i]);
                if (itemInfo != null)
                {
                    itemCtrlList[i].Init(info.collectionID, itemInfo, starLevel);
                }
            }
        }
    }

    void OnLevelUp()
    {
        // mInfo is set only by an Init call with non-null info, so this click needs such a call to
        // have happened first.
        Canvas_Collection.Instance.ShowCollectionBuffLevelUp(mInfo.collectionID);
    }
}
