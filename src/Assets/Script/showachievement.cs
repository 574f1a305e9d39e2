using UnityEngine;
using UnityEngine.UI;

// 结算时弹出的成就条（预制体）上的脚本，des显示“任务名+完成的档位”
public class showachievement : MonoBehaviour
{
    public Text des;
}
