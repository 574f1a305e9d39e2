using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

// boss场景（4-8）里boss身上的脚本：boss的血量、三条血条、被玩家追上后的打击时间、移动和胜利结算
public class BossManager : MonoBehaviour
{
    public static BossManager _instance;

    // 这是哪一只boss（场景里勾选一个）
    public bool isZhiNianBoss, isWangNianBoss, isTanNianBoss, isHenNianBoss, isChenNianBoss;

    public float bossLifeValue = 100f;//boss当前血量
    public float lastBossLifeValue;//boss满血血量，三条血条各占三分之一
    public Slider bossLifeSliderYellow, bossLifeSliderViolet, bossLifeSliderRed;

    public float bossTime = 2f;//每次追上boss后可以打它的时间（剩余时间由playercontrol递减）
    public GameObject bossTimeSlider, bossTimeSliderTu;

    public bool isBossMove;//玩家在追boss，这时点击是普通的攻击/跳跃
    public float speed = 80f;//执年、妄年、贪年逃跑的速度
    public GameObject targetPos;//boss身上玩家要追到的点
    public float moveDistance = 30f;//每次打击时间结束后boss往前跑多远

    public int TanNianCreatNum, WangNianCreatNum;//贪年/妄年已经生成的地板数
    public Vector3 TanNianLastPos;//贪年/妄年最后生成的地板位置
    public bool isBossWangNianSkill;//妄年进入二阶段（放过技能）

    public GameObject HenNianStartPos;//恨年：玩家骑上boss的位置
    public floorcreat HenNianFloorCreat;//恨年：boss身上的地板
    public bool HenNianBossStartBool;//恨年：玩家刚骑上boss
    public Tween playerTW;//恨年：把玩家贴到起点的Tween，玩家自己移动时由playercontrol杀掉

    private float mBossTime;
    private bool mIsWin;
    private float mMoveLeft;//这次还要跑多远
    private Vector3 mMoveDir;
    const float escapeDistance = 10f;//先闪开这么远，离开玩家的接触范围

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        mBossTime = bossTime;
        lastBossLifeValue = bossLifeValue;
        InitLifeSlider(bossLifeSliderYellow);
        InitLifeSlider(bossLifeSliderViolet);
        InitLifeSlider(bossLifeSliderRed);
        bossTimeSlider.SetActive(false);
        bossTimeSliderTu.SetActive(false);
        isBossMove = true;
    }

    void InitLifeSlider(Slider slider)
    {
        slider.maxValue = lastBossLifeValue / 3;
        slider.value = lastBossLifeValue / 3;
    }

    void Update()
    {
        if (bossLifeValue <= 0)
        {
            if (!mIsWin)
            {
                OnBossDie();
            }
            return;
        }
        //恨年靠动画带着玩家走，辰年是地板飞向玩家，它们自己不跑
        if (isBossMove && mMoveLeft > 0)
        {
            float step = Mathf.Min(speed * Time.deltaTime, mMoveLeft);
            transform.position += mMoveDir * step;
            mMoveLeft -= step;
        }
    }

    /// <summary>
    /// 玩家追上了boss：boss停下，开始打击时间
    /// </summary>
    public void BossMovePause()
    {
        isBossMove = false;
        mMoveLeft = 0;
        bossTime = mBossTime;
    }

    /// <summary>
    /// 打击时间结束：boss沿着自己的跑道（朝向）再跑一段
    /// </summary>
    public void BossMovePlay()
    {
        isBossMove = true;
        playercontrol._instance.isboss = false;//贪年那里没有清这个标记，这里统一清掉，下次追上时才能再停下boss
        if (isHenNianBoss || isChenNianBoss)
        {
            return;
        }
        mMoveDir = transform.forward;
        transform.position += mMoveDir * escapeDistance;
        mMoveLeft = moveDistance;
    }

    /// <summary>
    /// 妄年的二阶段技能
    /// </summary>
    public void BossWangNianSkill()
    {
        isBossWangNianSkill = true;
        GetComponent<Animator>().SetTrigger("wangnian_skill");
    }

    //boss被打死：狩猎完成，boss进入冷却，本局以胜利结算
    void OnBossDie()
    {
        mIsWin = true;
        isBossMove = false;
        bossTimeSlider.SetActive(false);
        bossTimeSliderTu.SetActive(false);
        GameSetting.BossShouLieComplte();
        GameManger._instance.CheakCurrentIntTaskValue2(20, GameSetting.InitCurrentIntTaskValue(20) + 1);
        GameManger._instance.isSuccess = true;
        StartCoroutine(GameManger._instance.OnGameOver(2f));
    }
}
