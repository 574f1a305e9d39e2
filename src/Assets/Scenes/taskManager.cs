using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

// 任务（成就）管理。mytaskList的下标就是GameSetting.InitTaskValue里的任务号，进度随myUser.userTaskList存档。
// 每个任务有几档目标，进度每到一档就完成一个成就，得到荣誉。菜单和游戏场景各有一个。
public class taskManager : MonoBehaviour
{
    //任务名，后面接上档位就是成就的说明
    static readonly string[] taskNames = {
        "最高分数达到",      //0  GameSetting.maxscore
        "最高连击达到",      //1  maxlianji
        "累计制作符文",      //2  currentFWnum
        "累计通过关卡",      //3  currentlevelnum
        "累计获得道具",      //4  currentdaojunum
        "累计收集魂火",      //5  currenthunhuoshoujinum
        "白刃累计奔跑秒数",  //6  currentBairenTime
        "刀狂累计奔跑秒数",  //7  currentDaokuangTime
        "血姬累计奔跑秒数",  //8  currentXuejiTime
        "一局连续获得卷轴",  //9  maxhavejznum
        "一局连续获得无敌",  //10 maxhavewdnum
        "一局连续获得血瓶",  //11 maxhavexpnum
        "累计阵亡",          //12 currentdienum
        "白刃累计使用技能",  //13 currentBRskillnum
        "刀狂累计使用技能",  //14 currentDKskillnum
        "血姬累计使用技能",  //15 currentXJskillnum
        "10秒内连击达到",    //16 maxlianjifor10s
        "累计分解符文",      //17 currentFWdestorynum
        "解锁角色",          //18 jiesuo_num：1刀狂，2血姬，-1全部
        "累计复活",          //19 currentrelifenum
        "累计击败BOSS",      //20 BossManager打赢boss时加一
        "一局通过关卡",      //21 maxoncelevelnum
    };
    //每个任务各档的目标
    static readonly float[][] taskGoals = {
        new float[] { 1000, 5000, 20000, 50000 },
        new float[] { 50, 100, 200, 500 },
        new float[] { 1, 5, 20, 50 },
        new float[] { 5, 20, 50, 100 },
        new float[] { 10, 50, 200, 500 },
        new float[] { 100, 1000, 5000, 20000 },
        new float[] { 600, 1800, 3600, 7200 },
        new float[] { 600, 1800, 3600, 7200 },
        new float[] { 600, 1800, 3600, 7200 },
        new float[] { 2, 3, 5 },
        new float[] { 2, 3, 5 },
        new float[] { 2, 3, 5 },
        new float[] { 10, 50, 100, 500 },
        new float[] { 10, 100, 500 },
        new float[] { 10, 100, 500 },
        new float[] { 10, 100, 500 },
        new float[] { 20, 40, 60 },
        new float[] { 1, 5, 20 },
        new float[] { 1, 2, 3 },
        new float[] { 1, 10, 50 },
        new float[] { 1, 5, 10 },
        new float[] { 3, 8, 26 },
    };
    //解锁角色任务（18号）各档的说明
    static readonly string[] jiesuoStr = { "：刀狂", "：血姬", "：全部角色" };
    const int honorPerLevel = 10;//第k档（从0数）给 honorPerLevel*(k+1) 荣誉

    public static taskManager _instacnce;
    public static List<task> mytaskList = NewTaskList();

    public List<task> comptletask = new List<task>();//本局新完成的任务（结算时显示）
    public List<string> completestr = new List<string>();//和comptletask一一对应：完成的档位
    public int numtotalcompletetask;//完成的成就总数
    public int numhonor;//荣誉

    public Transform taskPanel;//成就面板：第i个子物体的Text显示第i个任务
    public Text achTipText;//成就达成提示

    private int[] mDoneLevel;//每个任务已经算过的档数

    /// <summary>
    /// 新玩家的任务列表：每个任务进度为0
    /// </summary>
    public static List<task> NewTaskList()
    {
        List<task> list = new List<task>();
        for (int i = 0; i < taskNames.Length; i++)
        {
            task t = new task();
            t.name = taskNames[i];
            t.currentvalue = "0";
            list.Add(t);
        }
        return list;
    }

    void Awake()
    {
        _instacnce = this;
        //把存档的任务进度读进GameSetting
        GameSetting.InitTaskValue();
        mDoneLevel = new int[mytaskList.Count];
        for (int i = 0; i < mytaskList.Count; i++)
        {
            mDoneLevel[i] = GetLevel(i);
        }
        CountHonor();
    }

    /// <summary>
    /// 检查任务进度：新达到的档位加入comptletask，重算成就数和荣誉，任务进度写进存档的玩家数据
    /// </summary>
    public void CheakTasksComplete()
    {
        if (mDoneLevel.Length != mytaskList.Count)
        {
            System.Array.Resize(ref mDoneLevel, mytaskList.Count);
        }
        //GameManger复活/重来时只清了comptletask，去掉前面对不上的旧档位
        if (completestr.Count > comptletask.Count)
        {
            completestr.RemoveRange(0, completestr.Count - comptletask.Count);
        }
        for (int i = 0; i < mytaskList.Count; i++)
        {
            int level = GetLevel(i);
            if (level < mDoneLevel[i])
            {
                mDoneLevel[i] = level;
            }
            while (mDoneLevel[i] < level)
            {
                comptletask.Add(mytaskList[i]);
                completestr.Add(LevelStr(i, mDoneLevel[i]));
                mDoneLevel[i]++;
            }
        }
        CountHonor();
        loadscence.myuser.userTaskList = JsonMapper.ToJson(mytaskList);
    }

    /// <summary>
    /// 刷新成就面板
    /// </summary>
    public void OnOpenTaskMemu()
    {
        for (int i = 0; i < mytaskList.Count && i < taskGoals.Length; i++)
        {
            int max = taskGoals[i].Length;
            int level = mDoneLevel[i];
            string str = mytaskList[i].name + LevelStr(i, Mathf.Min(level, max - 1)) + "  " + level + "/" + max;
            if (level >= max)
            {
                str += " 已完成";
            }
            taskPanel.GetChild(i).GetComponent<Text>().text = str;
        }
    }

    /// <summary>
    /// 弹出“完成了第i个任务的第level档”的提示
    /// </summary>
    public void ShowCompleteAchTip(int i, int level)
    {
        achTipText.text = mytaskList[i].name + LevelStr(i, level);
        achTipText.gameObject.SetActive(true);
        StartCoroutine(HideAchTip());
    }

    IEnumerator HideAchTip()
    {
        yield return new WaitForSeconds(2f);
        achTipText.gameObject.SetActive(false);
    }

    //当前进度到了几档
    int GetLevel(int i)
    {
        if (i >= taskGoals.Length)
        {
            return 0;
        }
        float value;
        if (!float.TryParse(mytaskList[i].currentvalue, out value))
        {
            value = 0;
        }
        if (i == 18 && value == -1)
        {
            value = 3;//-1 = 全部角色已解锁
        }
        int level = 0;
        while (level < taskGoals[i].Length && value >= taskGoals[i][level])
        {
            level++;
        }
        return level;
    }

    string LevelStr(int i, int level)
    {
        if (i == 18)
        {
            return jiesuoStr[level];
        }
        return taskGoals[i][level].ToString();
    }

    void CountHonor()
    {
        numtotalcompletetask = 0;
        numhonor = 0;
        for (int i = 0; i < mDoneLevel.Length; i++)
        {
            numtotalcompletetask += mDoneLevel[i];
            numhonor += honorPerLevel * mDoneLevel[i] * (mDoneLevel[i] + 1) / 2;
        }
    }
}
