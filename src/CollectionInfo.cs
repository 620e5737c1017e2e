/*
 * Serializable data for the collection screen: a collection's ID, name and item IDs, and each
 * item's image name.
 */
using System.Collections.Generic;

[System.Serializable]
public class CollectionInfo
{
    public int collectionID;
    public string collectionName;
    public List<int> collectionItemIDList = new List<int>();
}

[System.Serializable]
public class CollectionItemInfo
{
    public int itemID;
    public string imageName;
}
