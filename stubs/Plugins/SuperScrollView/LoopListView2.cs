// Replacement for SuperScrollView's LoopListView2 (plug-in): a list view that gets each shown item from its owner's callback.
// It makes the items from the prefabs it holds, keeps them under the scroll view's content and re-uses them.
// There is no screen, so every index of the list counts as shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    // One item prefab the list can make, as set up in the scene.
    [Serializable]
    public class ItemPrefabConfData
    {
        public GameObject mItemPrefab;
    }

    public class LoopListView2 : MonoBehaviour
    {
        public List<ItemPrefabConfData> mItemPrefabDataList = new List<ItemPrefabConfData>();

        private readonly List<LoopListViewItem2> shownItems = new List<LoopListViewItem2>();
        private readonly Dictionary<string, List<LoopListViewItem2>> pools = new Dictionary<string, List<LoopListViewItem2>>();
        private Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex;
        private int itemTotalCount;

        // The content of the scroll view this list sits on, where Unity's scroll view has it.
        private Transform Content { get { return transform.Find("Viewport/Content"); } }

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            this.onGetItemByIndex = onGetItemByIndex;
            this.itemTotalCount = itemTotalCount;
            ShowAll();
        }

        // An item made from the named prefab, re-used from the pool (oldest first) when one is free. A prefab the
        // scene would hold but that was not set up is made blank (an object of that name).
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            List<LoopListViewItem2> pool = Pool(itemPrefabName);
            LoopListViewItem2 item;
            if (pool.Count > 0)
            {
                item = pool[0];
                pool.RemoveAt(0);
                item.gameObject.SetActive(true);
            }
            else
            {
                ItemPrefabConfData conf = mItemPrefabDataList.Find(data => data.mItemPrefab != null && data.mItemPrefab.name == itemPrefabName);
                GameObject go;
                if (conf != null)
                {
                    go = Instantiate(conf.mItemPrefab, Content);
                }
                else
                {
                    go = new GameObject(itemPrefabName);
                    go.transform.SetParent(Content, false);
                }
                go.name = itemPrefabName;
                item = go.GetComponent<LoopListViewItem2>();
                item.ItemPrefabName = itemPrefabName;
            }
            return item;
        }

        // resetPos: show the list from its first item again, each shown item asked anew; otherwise items past the
        // new end are put away and the new indices are asked for.
        public void SetListItemCount(int itemCount, bool resetPos)
        {
            itemTotalCount = itemCount;
            ShowAll();
        }

        // Asks again for the item of every shown index.
        public void RefreshAllShownItem()
        {
            ShowAll();
        }

        // Scrolling to an index: as every item is shown already, the shown items are only asked anew.
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            ShowAll();
        }

        private void ShowAll()
        {
            foreach (LoopListViewItem2 item in shownItems)
            {
                Pool(item.ItemPrefabName).Add(item);
            }
            shownItems.Clear();
            for (int i = 0; i < itemTotalCount; i++)
            {
                LoopListViewItem2 item = onGetItemByIndex(this, i);
                if (item == null)
                {
                    break;
                }
                item.transform.SetAsLastSibling();
                shownItems.Add(item);
            }
            foreach (List<LoopListViewItem2> pool in pools.Values)
            {
                foreach (LoopListViewItem2 item in pool)
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        private List<LoopListViewItem2> Pool(string itemPrefabName)
        {
            List<LoopListViewItem2> pool;
            if (!pools.TryGetValue(itemPrefabName, out pool))
            {
                pool = new List<LoopListViewItem2>();
                pools[itemPrefabName] = pool;
            }
            return pool;
        }
    }
}
