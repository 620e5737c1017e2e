/*
 * Shows one collection item's sprite and an owned/needed count for the next star level, and sells
 * the item through Canvas_Collection when the player owns at least one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionItemCtrl : MonoBehaviour
{
    public Image image_Collection;
    public Text text_Collection;
    public Button btn_Sell;
    CollectionItemInfo mInfo;

    // Use this for initialization
    void Start()
    {

    }


    public void Init(int collectionID, CollectionItemInfo info, int starLevel)
    {
        // If any of the three UI references is missing, nothing is set, not even mInfo.
        if (image_Collection != null && text_Collection != null && btn_Sell != null)
        {
            mInfo = info;
            image_Collection.sprite = Resources.Load<Sprite>("UI/Item/" + info.imageName);
            int haveCount = GameLogic.Instance.GetCollectionItemCountByID(info.itemID);
            int needCount = GameLogic.Instance.GetLevelUpNeedCollectionItemCountByID(collectionID, info.itemID, starLevel);
            // For example, 3 owned and 5 needed shows as "3/5".
            text_Collection.text = haveCount + "/" + needCount;
            // Init can run again on the same control, and clearing the listeners first keeps one
            // click to one OnSell; otherwise each call would add another handler.
            btn_Sell.onClick.RemoveAllListeners();
            btn_Sell.onClick.AddListener(OnSell);
        }
        
    }

    void OnSell()
    {
        int count = GameLogic.Instance.GetCollectionItemCountByID(mInfo.itemID);
        if (count <= 0)
        {
            return;
        }
        if (Canvas_Collection.Instance != null)
        {
            Canvas_Collection.Instance.SellCollectionItem(mInfo.itemID);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
