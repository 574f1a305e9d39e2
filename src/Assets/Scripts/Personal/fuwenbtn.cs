using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 符文按钮（fuwenPrefab）：记住符文的描述、编号、品质颜色，点击时选中这个符文
/// </summary>
public class fuwenbtn : MonoBehaviour
{
    public string des;       //符文描述，如 "生命上限+5"
    public int number;       //符文编号，与存档里的 testfuwen.number 对应
    public string colorstr;  //品质颜色 green / blue / magenta / yellow / red

    //点击符文：设为当前选中的符文，显示它的描述（装备时读 fuwentext2）
    public void onMyButtonDown()
    {
        Uimanager.selectfuwen = gameObject;
        Uimanager._instance.fuwentext.text = des;
        Uimanager._instance.fuwentext2.text = des;
        mSetBackgroundColor(colorstr);
    }

    //按品质颜色给符文底图上色
    public void mSetBackgroundColor(string color)
    {
        GetComponent<Image>().color = myfuwen._instance.ShowFuWenColor(color);
    }
}
