// Replacement for SuperScrollView's LoopListViewItem2 (plug-in): what the list view keeps on each item it made.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        public string ItemPrefabName { get; set; }
    }
}
