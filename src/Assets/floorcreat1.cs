/*
 * Builds the floor path ahead of the player, puts an object on each floor child, and in boss
 * scenes grows the boss paths. Each floor piece carrying this script spawns one successor and then
 * sets iscreat. In FixedUpdate, creatfloor picks a random layout (straight, sideways shift or
 * jump) from the piece's x and its flags. Instantiatefloor then takes the new piece from the pool
 * and registers its children in the shared static lists, and InstantiateEnmy puts enmy, gb_null or
 * a daoju entry on each child while advancing num_floor. When num_floor reaches
 * num_creatfloor2chushi, Instantiatefloor swaps in the next gamelevel floor and opens a long gap,
 * which creathunhuo fills with an arc of rewardCoin and cloud copies. The lists, counters and
 * curve coefficient are static, so every piece shares one count and one floorlist gate.
 */
using System.Collections.Generic;
using UnityEngine;

public class floorcreat1 : MonoBehaviour {
    /// <summary>
    /// Every floor child registered by Instantiatefloor or BossModecreatfloor is appended here. Its
    /// Count gates spawning (below 9 in normal mode, below 30 for ZhiNian), and creatfloor reads
    /// the tag of its last entry to decide whether the next piece must be a jump.
    /// </summary>
    public static List<GameObject> floorlist = new List<GameObject>();
    /// <summary>
    /// Every object placed by InstantiateEnmy or BossModeInstantiateEnmy is appended here; movelist
    /// receives the same floor children as floorlist, in the same calls.
    /// </summary>
    public static List<GameObject> enmylist = new List<GameObject>();
    public static List<GameObject> movelist = new List<GameObject>();

    /// <summary>
    /// Counts placements made by InstantiateEnmy, one per floor child rather than one per piece; it
    /// drives the early stages in creatfloor and the level change in Instantiatefloor.
    /// </summary>
    public static int num_floor = 0;
    public static int num_creatboss = 999999999;
    /// <summary>
    /// Placement count at which Instantiatefloor switches to the next level's floor; each switch
    /// adds num_creatfloor2add, so with the defaults the switches come at 150, 300, 450 and so on.
    /// </summary>
    public static int num_creatfloor2chushi = 150;
    public static int num_creatfloor2add = 150;
    /// <summary>
    /// Incremented by creatfloor after the spawns marked below; once it exceeds 1, the next
    /// creatfloor call resets it to 0 and rerolls the layout.
    /// </summary>
    public static int foward=0;
    /// <summary>
    /// Both counters drop by one for each creatfloor call in the first and second early stage
    /// respectively.
    /// </summary>
    public static int help_attack_num = 10;
    public static int help_jump_num = 10;

    /// <summary>
    /// Each set boss flag runs its own branch of BossModeUpdate; they are separate ifs, so two set
    /// flags both run. isBossScence switches TraditionModeUpdate off and BossModeUpdate and
    /// BossModecreatfloor on.
    /// </summary>
    public bool isZhiNianBoss;
    public bool isTanNianBoss;
    public bool isWangNianBoss;
    public bool isGuMu;
    public bool isFangJian;
    public bool isbenghuai;
    public bool isxuefeng;
    public bool isBossScence;
    public GameObject floor_boss;
    public GameObject Boss;
    public GameObject enmy;

    /// <summary>
    /// Set once this piece has spawned its successor, so it adds no further piece until the flag is
    /// cleared again.
    /// </summary>
    public bool iscreat;
    /// <summary>
    /// creatfloor draws pre, pre2 and pre3 from these three sets, and layout type 0, 1 and 2 use
    /// them in that order. Each set must be non-empty, because creatfloor indexes all three on
    /// every call, even when only one is used.
    /// </summary>
    public GameObject[] floorprefab_1;
    public GameObject[] floorprefab_2;
    public GameObject[] floorprefab_3;
    public int num = 0;

    public bool propenable;

    /// <summary>
    /// num_creat takes a snapshot of current_num_creat at each level change; current_num_creat
    /// grows by one per object placed in either mode.
    /// </summary>
    public static int num_creat = 0;
    public static int current_num_creat = 0;

    //用于计算单次计数过程中，炮弹轨迹中的曲线函数
    public static float a;//计算过程中的二次函数系数

    public GameObject afloor;
    public GameObject bfloor;
    public GameObject cfloor;
    /// <summary>
    /// Boss path step: each TanNian or WangNian piece spawns the next one TanLanBossLenh units
    /// toward lower z, shifted by TanLanBossX sideways and, for TanNian, by TanLanBossY up or down.
    /// </summary>
    public float TanLanBossLenh = 4.5f;
    public float TanLanBossX = 0.2f;
    public float TanLanBossY = 0.1f;
    private static bool TanLanCurve;
    /// <summary>
    /// Clears iscreat so this piece can spawn a successor again on its next FixedUpdate.
    /// </summary>
    void Unuse()
    {
        iscreat = false;
    }
    /// <summary>
    /// Registers every floor prefab with GameObjectPoolMgr under the prefab's name, the same key
    /// Instantiatefloor later passes to GetObject. Every piece runs Awake, so the same names are
    /// passed to InitPool again for each piece.
    /// </summary>
    private void Awake()
    {
        foreach(GameObject island in floorprefab_1)
        {
            GameObjectPoolMgr.InitPool(island.name,island);
        }
        foreach (GameObject island in floorprefab_2)
        {
            GameObjectPoolMgr.InitPool(island.name, island);
        }
        foreach (GameObject island in floorprefab_3)
        {
            GameObjectPoolMgr.InitPool(island.name, island);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        iscreat = false;
        // In a boss scene, the children of this floor receive their objects and are registered
        // once here; outside a boss scene the call does nothing.
        BossModecreatfloor();
    }

    void FixedUpdate()
    {
        // Both updates run on every physics step, and each checks isBossScence itself, so only one
        // of them acts.
        TraditionModeUpdate();
        BossModeUpdate();
    }
    public void TraditionModeUpdate()
    {
        if (!isBossScence)
        {
            // Every piece checks the shared limit of 9, so only a short run of pieces is kept
            // ahead of the player.
            if (!iscreat && floorlist.Count < 9)
            {
                creatfloor();
                iscreat = true;

            }

            // The piece is recycled once it lies more than 10 units behind the player on z, that
            // is when its z minus the player's z is below -10.
            if ((transform.position.z - playercontrol._instance.transform.position.z) < -10)
            {
                // && binds tighter than ||, so this reads (tag xiaokuai and isGuMu) or isbenghuai
                // or isxuefeng. In those cases the grandparent is the spawned root; otherwise the
                // parent is.
                if (gameObject.CompareTag("xiaokuai") && isGuMu || isbenghuai || isxuefeng)
                {
                    // When PutObject returns false the pool has not taken the object, so it is
                    // destroyed instead.
                    if (!GameObjectPoolMgr.PutObject(transform.parent.parent.gameObject.name, transform.parent.parent.gameObject))
                    {
                        Destroy(transform.parent.parent.gameObject);
                    }
                }
                else
                {
                    if (!GameObjectPoolMgr.PutObject(transform.parent.gameObject.name, transform.parent.gameObject))
                    {
                        Destroy(transform.parent.gameObject);
                    }
                }


            }

        }
    }
    public void BossModeUpdate()
    {
        // Boss paths change only while the boss is alive; once bossLifeValue is zero or below,
        // nothing here spawns or removes pieces.
        if (isBossScence&&BossManager._instance.bossLifeValue>0)
        {
            if (isZhiNianBoss)
            {
                // ZhiNian: spawns one afloor copy at x and z 0, 13.74 above this piece, while the
                // shared list holds fewer than 30 entries.
                if (!iscreat && floorlist.Count < 30)
                {
                    Instantiate(afloor, new Vector3(0, transform.position.y + 13.74f, 0), Quaternion.identity);
                    iscreat = true;

                }
                if (iscreat)
                {
                    // Only pieces that have already spawned are removed, and only once they are 50
                    // units behind the player on z.
                    if ((transform.position.z - playercontrol._instance.transform.position.z) < -50)
                    {
                        Destroy(transform.parent.gameObject);
                    }
                }
            }
            if (isTanNianBoss)
            {
                if (!iscreat)
                {
                    // TanNian spawns once the boss target is more than TanLanBossLenh * 1.18
                    // behind this piece on z; with the default 4.5 that is 5.31 units.
                    if (BossManager._instance.targetPos.transform.position.z - transform.position.z <- TanLanBossLenh*1.18f)
                    {
                        // Five equally likely steps, each TanLanBossLenh toward lower z from the
                        // parent: straight, +x+y, -x-y, +y only or -y only. Example with the
                        // defaults: a parent at (0, 1, 20) with level 1 gives (0.2, 1.1, 15.5).
                        int level = Random.Range(0, 5);
                        GameObject go=null;
                        if (level == 0)
                        {
                         go=   Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 1)
                        {
                            go= Instantiate(afloor, new Vector3(transform.parent.transform.position.x + TanLanBossX, transform.parent.transform.position.y + TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 2)
                        {
                          go=  Instantiate(afloor, new Vector3(transform.parent.transform.position.x - TanLanBossX, transform.parent.transform.position.y - TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 3)
                        {
                            go= Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y + TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 4)
                        {
                         go=   Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y - TanLanBossY, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        iscreat = true;
                        // After each spawn, BossManager gets the updated count and the newest
                        // piece's position.
                        BossManager._instance.TanNianCreatNum++;
                        BossManager._instance.TanNianLastPos = go.transform.position;
                      
                    }
                }
                // Removed once the piece is more than 15 units ahead of the player on z.
                if ((transform.position.z - playercontrol._instance.transform.position.z) > 15)
                {
                    Destroy(transform.parent.gameObject);
                }
            }
            if (isWangNianBoss)
            {
                if (!iscreat)
                {
                    if (BossManager._instance.targetPos.transform.position.z - transform.position.z < -TanLanBossLenh*1.18f)
                    {
                        // WangNian moves only sideways: 0 straight, 1 +x, 2 -x, each with a
                        // one-in-three chance. At or past +TanLanBossX the +x step is replaced by
                        // a 50/50 choice of straight or -x, and at or past -TanLanBossX likewise.
                        // A path starting at x 0 therefore stays near -0.2, 0 and 0.2.
                        int level = Random.Range(0, 3);
                        GameObject go=null;
                        if (transform.parent.transform.position.x >= TanLanBossX)
                        {
                            int num = Random.Range(0, 2);
                            if (num == 0)
                            {
                                level = 0;
                            }
                            if (num == 1)
                            {
                                level = 2;
                            }
                        }
                        if (transform.parent.transform.position.x <= -TanLanBossX)
                        {
                            int num = Random.Range(0, 2);
                            if (num == 0)
                            {
                                level = 0;
                            }
                            if (num == 1)
                            {
                                level = 1;
                            }
                        }
                        if (level == 0)
                        {
                           go = Instantiate(afloor, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 1)
                        {
                           go = Instantiate(afloor, new Vector3(transform.parent.transform.position.x + TanLanBossX, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        if (level == 2)
                        {
                           go = Instantiate(afloor, new Vector3(transform.parent.transform.position.x - TanLanBossX, transform.parent.transform.position.y, transform.parent.transform.position.z - TanLanBossLenh), Quaternion.identity);
                        }
                        iscreat = true;
                        BossManager._instance.WangNianCreatNum++;
                        BossManager._instance.TanNianLastPos = go.transform.position;
                    }
                }
                // The same removal as TanNian, at 13 units ahead instead of 15.
                if ((transform.position.z - playercontrol._instance.transform.position.z) > 13)
                {
                    Destroy(transform.parent.gameObject);
                }
            }
        }
    }
    public void BossModeStart()
    {

    }
    /// <summary>
    /// For each child of a boss-scene floor, a 50/50 roll places either playercontrol's gb_null or
    /// enmy at the child's own height, and the child is added to floorlist and movelist. Unlike
    /// InstantiateEnmy, this does not advance num_floor.
    /// </summary>
    public void BossModecreatfloor()
    {
        if (isBossScence)
        {
            for(int i = 0; i < transform.childCount; i++)
            {
                Debug.Log("测试！");
                int num = Random.Range(0, 2);
                if (num == 0)
                {
                    BossModeInstantiateEnmy(transform.GetChild(i).gameObject, playercontrol._instance.gb_null, transform.GetChild(i).gameObject.transform.position.y);
                }
                else
                {
                    BossModeInstantiateEnmy(transform.GetChild(i).gameObject, enmy, transform.GetChild(i).gameObject.transform.position.y);
                }
                Debug.Log(transform.GetChild(i).gameObject.transform.position+" mygameobject");
                floorlist.Add(transform.GetChild(i).gameObject);
                movelist.Add(transform.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Picks one layout and hands it to Instantiatefloor as a sideways offset (width), a y value
    /// (higth), a forward distance (length), a prefab, the object to place and a y rotation. Random
    /// rolls come first, then overrides in source order, where a later override wins.
    /// </summary>
    public void creatfloor()
    {
        // ccc is this piece's x with the local offset pulled toward 0 from either side. Example:
        // parent x 1.5 with local x ±1.5 gives 0, and parent x 3 gives 1.5. The result selects a
        // branch below: 0 centred, (0, 5] positive side, [-5, 0) negative side. Beyond ±5 nothing
        // spawns, although the caller still sets iscreat.
        float ccc = 0;
        if (transform.parent.position.x >= 0)
        {
            ccc = transform.parent.position.x - Mathf.Abs(transform.localPosition.x);
        }
        else if (transform.parent.position.x <= 0)
        {
            ccc = transform.parent.position.x + Mathf.Abs(transform.localPosition.x);
        }

        // level: 0 straight, 1 and 3 shift by -xxxx, 2 and 4 by +xxxx, 3 and 4 jump at triple
        // length, and 5 is a straight jump chosen only by GuMu and FangJian. departure plays the
        // same role in the off-centre branches. Integer Random.Range excludes its upper bound, so
        // Range(0, 5) gives 0 to 4.
        int level = Random.Range(0, 5);
        int departure = Random.Range(0, 3);
        int type = Random.Range(0, 3);
        int num_1 = Random.Range(0, floorprefab_1.Length);
        int num_2 = Random.Range(0, floorprefab_2.Length);
        int num_3 = Random.Range(0, floorprefab_3.Length);

        float xxxx = 1.5f;
        float longlonglong = 1.25f;
        GameObject pre = floorprefab_1[num_1];

        GameObject pre2 = floorprefab_2[num_2];

        GameObject pre3 = floorprefab_3[num_3];
        // After a xiaokuai piece the next one is forced to jump (level 3 or 4, departure 2).
        if (floorlist.Count > 0 && floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
        {
            level = Random.Range(3, 5);
            departure = 2;
        }
        // The last two entries of floorprefab_1 likewise force a jump.
        if (num_1 == floorprefab_1.Length - 1 || num_1 == floorprefab_1.Length - 2)
        {
            level = Random.Range(3, 5);
            departure = 2;
        }
        // After two counted spawns the layout is rerolled among levels 1 to 4 and departures 1 to
        // 2, so straight level 0 is excluded; index 4 or 5 of floorprefab_1 still forces a jump.
        if (foward > 1)
        {
            level = Random.Range(1, 5);
            departure = Random.Range(1, 3);
            foward = 0;
            if (num_1 == 4 || num_1 == 5)
            {
                level = Random.Range(3, 5);
                departure = 2;
            }
        }
        // While the "fristopengame" preference is not 1, placements 0 to 9 are straight with
        // floorprefab_1[0] and placements 10 to 19 are type-0 jumps. Both stages count num_floor,
        // so a piece with several children moves through them faster.
        if(PlayerPrefs.GetInt("fristopengame",0)!=1)
        {
            if (num_floor < 10)
            {
                level = 0;
                pre = floorprefab_1[0];
                help_attack_num--;
            }
            else if (num_floor >= 10 && num_floor < 20)
            {
                level = Random.Range(3, 5);
                departure = 2;
                type = 0;
                help_jump_num--;
            }
        }
      
        // guzhen prefab: level ends as 0, 3 or 4 with equal chance (the Range(1, 5) roll is
        // replaced), departure is 0 or 2, type is 1 and length is 2.
        if (pre.CompareTag("guzhen"))
        {
            level = Random.Range(1, 5);
            xxxx = 1.5f;
            longlonglong = 2;
            int type_guzhen = Random.Range(0, 3);
            if (type_guzhen == 0)
            {
                level = 0;
            }
            else if (type_guzhen == 1)
            {
                level = 3;
            }
            else if (type_guzhen == 2)
            {
                level = 4;
            }
            int departure_guzhen = Random.Range(0, 2);
            if (departure_guzhen == 0)
            {
                departure = 0;
            }
            else if (departure_guzhen == 1)
            {
                departure = 2;
            }
            type = 1;
        }

        // GuMu: always centred at distance 10, straight, or a straight jump after a xiaokuai
        // piece. Half the time it uses floorprefab_1[0], otherwise the random floorprefab_2 entry.
        if (isGuMu)
        {
           
            ccc = 0;
            longlonglong = 10;
            int type_benghuai = Random.Range(0, 2);
            if (type_benghuai == 0)
            {
                level = 0;
                pre = floorprefab_1[0];
                if (floorlist.Count > 0 && floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                {
                    level = 5;
                }
            }
            else
            {
                level = 0;
                pre = floorprefab_2[num_2];
                if (floorlist.Count > 0 && floorlist[floorlist.Count - 1].CompareTag("xiaokuai"))
                {
                    level = 5;
                }
            }
        }
        // FangJian: centred at distance 2.5, half straight and half a straight jump, which below
        // is doubled to 5.
        if (isFangJian)
        {
            ccc = 0;
            longlonglong = 2.5f;
            int type_benghuai = Random.Range(0, 2);
            if (type_benghuai == 0)
            {
                level = 0;
            }
            else
            {
                level = 5;
            }
        }

        // benghuai widens every shift to 2 and sets the distance to 2.5.
        if (isbenghuai)
        {
            xxxx = 2f;
            longlonglong = 2.5f; ;
        }
        // The third argument in each call below becomes the new piece's y; guzhen floors turn
        // rotation 120 into 0 and 240 into 180 inside Instantiatefloor.
        if (ccc == 0)
        {
            if (level == 0)
            {
                Instantiatefloor(false, 0, 0.0017f, longlonglong, pre, enmy, 0f, 0f);
            }
            if (isFangJian)
            {
                if (level == 5)
                {
                    Instantiatefloor(true, 0, 0.0017f, 2 * longlonglong, pre, enmy, 0f, 0f);
                }
            }
            else
            {
                if (level == 5)
                {
                    Instantiatefloor(true, 0, 0.0017f, longlonglong, pre, enmy, 0f, 0f);
                }
            }

            // Example with the defaults: level 1, type 0 puts pre at x -1.5 (centre 0 plus -xxxx),
            // y 0.0016, 1.25 further on z.
            if (level == 1)
            {
                if (type == 0)
                {
                    Instantiatefloor(false, -xxxx, 0.0016f, longlonglong, pre, enmy, 0f, 0f);
                }
                else if (type == 1)
                {
                    Instantiatefloor(false, -xxxx, 0.00015f, longlonglong, pre2, enmy, 0f, 0f);
                }

                else if (type == 2)
                {
                    Instantiatefloor(false, -xxxx, 0.0014f, longlonglong, pre3, enmy, 0f, 120f);
                }
                foward++;
            }
            if (level == 3)
            {
                // A guzhen prefab here is switched to pre3 with a doubled shift of -3 by the
                // defaults.
                if (pre.CompareTag("guzhen"))
                {
                    type = 2;
                }
                if (type == 0)
                {
                    Instantiatefloor(true, -xxxx, 0.0013f, 3 * longlonglong, pre, enmy, 0f, 0f);
                }
                else if (type == 1)
                {
                    Instantiatefloor(true, -xxxx, 0.0012f, 3 * longlonglong, pre2, enmy, 0f, 0f);
                }

                else if (type == 2)
                {
                    if (pre.CompareTag("guzhen"))
                    {
                        Instantiatefloor(true, -2 * xxxx, 0.0011f, 3 * longlonglong, pre3, enmy, 0f, 120f);
                    }
                    else
                    {
                        Instantiatefloor(true, -xxxx, 0.0011f, 3 * longlonglong, pre3, enmy, 0f, 120f);
                    }

                }
                foward++;
            }
            if (level == 2)
            {
                if (type == 0)
                {
                    Instantiatefloor(false, xxxx, 0.001f, longlonglong, pre, enmy, 0f, 0f);
                }
                else if (type == 1)
                {
                    Instantiatefloor(false, xxxx, 0.009f, longlonglong, pre2, enmy, 0f, 240f);
                }
                else if (type == 2)
                {
                    Instantiatefloor(false, xxxx, 0.008f, longlonglong, pre3, enmy, 0f, 0f);
                }
                foward++;
            }
            // A guzhen prefab arrives here with type 1, so level 4 gives it pre2 at rotation 240.
            if (level == 4)
            {
                if (type == 0)
                {
                    Instantiatefloor(true, xxxx, 0.002f, 3 * longlonglong, pre, enmy, 0f, 0f);
                }
                else if (type == 1)
                {
                    Instantiatefloor(true, xxxx, 0.0002f, 3 * longlonglong, pre2, enmy, 0f, 240f);
                }

                else if (type == 2)
                {
                    if (pre.CompareTag("guzhen"))
                    {
                        Instantiatefloor(true, 2 * xxxx, 0.0001f, 3 * longlonglong, pre3, enmy, 0f, 0f);
                    }
                    else
                    {
                        Instantiatefloor(true, xxxx, 0.0001f, 3 * longlonglong, pre3, enmy, 0f, 0f);
                    }

                }
                foward++;
            }
        }
        else if (ccc <= 5 && ccc > 0)
        {          
            // Positive side: departure 0 keeps x and counts toward foward, 1 shifts by -xxxx
            // toward the centre, and 2 jumps at triple distance with that shift, doubled for
            // guzhen.
            if (departure == 0)
            {
                if (type == 0)
                {
                    Instantiatefloor(false, 0, 0.004f, longlonglong, pre, enmy, 0f, 0f);
                }

                else if (type == 1)
                {
                    Instantiatefloor(false, 0, 0.003f, longlonglong, pre2, enmy, 0f, 240f);
                }

                else if (type == 2)
                {
                    Instantiatefloor(false, 0, 0.005f, longlonglong, pre3, enmy, 0f, 0f);
                }
                foward++;
            }
            if (departure == 1)
            {
                Instantiatefloor(false, -xxxx, 0.0003f, longlonglong, pre, enmy, 0f, 0f);
            }

            if (departure == 2)
            {
                if (pre.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, -2 * xxxx, 0.0004f, 3 * longlonglong, pre, enmy, 0f, 0f);
                }
                else
                {
                    Instantiatefloor(true, -xxxx, 0.0004f, 3 * longlonglong, pre, enmy, 0f, 0f);
                }

            }
        }
        else if (ccc >= -5 && ccc < 0)
        {
            // The negative side mirrors this with +xxxx shifts; a guzhen prefab at departure 0 is
            // switched to pre3.
            if (departure == 0)
            {
                if (pre.CompareTag("guzhen"))
                {
                    type = 2;
                }
                if (type == 0)
                {
                    Instantiatefloor(false, 0, 0.01f, longlonglong, pre, enmy, 0f, 0f);
                }
                else if (type == 1)
                {
                    Instantiatefloor(false, 0, 0.001f, longlonglong, pre2, enmy, 0f, 0f);
                }

                else if (type == 2)
                {
                    Instantiatefloor(false, 0, 0.0002f, longlonglong, pre3, enmy, 0f, 120f);
                }
                foward++;
            }
            if (departure == 1)
            {
                Instantiatefloor(false, xxxx, 0.0003f, longlonglong, pre, enmy, 0f, 0f);
            }

            if (departure == 2)
            {
                if (pre.CompareTag("guzhen"))
                {
                    Instantiatefloor(true, 2 * xxxx, 0.0004f, 3 * longlonglong, pre, enmy, 0f, 240f);
                }
                else
                {
                    Instantiatefloor(true, xxxx, 0.0004f, 3 * longlonglong, pre, enmy, 0f, 0f);
                }
            }
        }
    }
    /// <summary>
    /// Fetches the floor from the pool, positions it, then registers its children and places an
    /// object on each through InstantiateEnmy.
    /// </summary>
    public void Instantiatefloor(bool isjump, float width, float higth, float length, GameObject floor, GameObject enmy, float enmyhight, float roation_y)
    {
        GameObject floor_new = null;
        float fangjian_roatee = 0;
        // guzhen floors map rotation 120 to 0 and 240 to 180.
        if (floor.CompareTag("guzhen"))
        {
            if (roation_y == 120)
            {
                roation_y = 0;
            }
            else if (roation_y == 240)
            {
                roation_y = 180;
            }
        }
        // FangJian tilts the new piece's first child by a random z angle in [-35, 35] degrees, but
        // only before the next level change.
        if (isFangJian && num_floor < num_creatfloor2chushi)
        {
            fangjian_roatee = Random.Range(-35f, 35f);
        }


        // Level change: once num_floor reaches the threshold, the floor becomes
        // gamelevel[chooeslevel_num + 1], the target sky colour follows, rotation resets, the
        // distance grows by 100, and the piece is treated as a jump.
        if (num_floor >= num_creatfloor2chushi)
        {
            num_creat = current_num_creat;
            roation_y = 0;
            if (GameSetting.chooeslevel_num+1 == 3)
            {

                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameObjectPoolMgr.InitPool(floor.name,floor);
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
                
            }
            else
            {
                floor = GameManger._instance.gamelevel[GameSetting.chooeslevel_num + 1];
                GameObjectPoolMgr.InitPool(floor.name, floor);
                GameManger._instance.targetSkycolor = GameManger._instance.Skycolor[GameSetting.chooeslevel_num + 1];
            }
            length += 100;
            isjump = true;
            // chooeslevel_num wraps: when the loaded index is the last one it becomes -1. With 8
            // levels, a value of 6 loads gamelevel[7] and becomes -1, so the next change loads
            // gamelevel[0].
            if (GameSetting.chooeslevel_num + 1 == GameManger._instance.gamelevel.Length - 1)
            {
                GameSetting.chooeslevel_num = -1;
            }
            else
            {
                GameSetting.chooeslevel_num++;
            }
            // The arc is given a length 5 short of the new distance when the index has just become
            // 6, otherwise 1.5 short.
            if (GameSetting.chooeslevel_num == 6)
            {
                creathunhuo(length-5);
            }
            else
            {
                 creathunhuo(length - 1.5f);
            }
                
        }
       
        // FangJian pieces sit at x 0. Otherwise the piece goes to this piece's x pulled toward 0,
        // as in creatfloor, plus width, or to x -1.5 at a level change; z is parent z + local z +
        // length.
        if (isFangJian && num_floor < num_creatfloor2chushi)
        {
            floor_new = GameObjectPoolMgr.GetObject(floor.name, new Vector3(0f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0f, roation_y, 0f)));
            floor_new.transform.GetChild(0).eulerAngles = new Vector3(0, 0, fangjian_roatee);
        }
        else if (transform.parent.position.x >= 0)
        {
            if (num_floor >= num_creatfloor2chushi)
            {
                floor_new = GameObjectPoolMgr.GetObject(floor.name, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0f, roation_y, fangjian_roatee)));
                // Raising the threshold here schedules the next level change.
                num_creatfloor2chushi += num_creatfloor2add;
            }
            else
            {
                floor_new = GameObjectPoolMgr.GetObject(floor.name, new Vector3(transform.parent.position.x - Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0f, roation_y, fangjian_roatee)));
            }


        }
        else if (transform.parent.position.x <= 0)
        {
            if (num_floor >= num_creatfloor2chushi)
            {
                floor_new = GameObjectPoolMgr.GetObject(floor.name, new Vector3(-1.5f, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0f, roation_y, fangjian_roatee)));
                num_creatfloor2chushi += num_creatfloor2add;

            }
            else
            {
                floor_new = GameObjectPoolMgr.GetObject(floor.name, new Vector3(transform.parent.position.x + Mathf.Abs(transform.localPosition.x) + width, higth, transform.parent.position.z + transform.localPosition.z + length), Quaternion.Euler(new Vector3(0f, roation_y, fangjian_roatee)));
            }

        }
        // The pool object is activated before its children are registered.
        floor_new.SetActive(true);
        // Non-jump pieces: each child, or the single child, or in FangJian the first grandchild,
        // is registered and gets enmy.
        if (!isjump)
        {
            if (floor_new.transform.childCount > 1)
            {

                for (int i = 0; i < floor_new.transform.childCount; i++)
                {

                    floorlist.Add(floor_new.transform.GetChild(i).gameObject);
                    movelist.Add(floor_new.transform.GetChild(i).gameObject);
                    // In FangJian every pass of this loop targets the same first grandchild, so
                    // that object receives one placement per child.
                    if (isFangJian&&num_floor<num_creatfloor2chushi)
                    {
                        InstantiateEnmy(floor_new.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
                    }
                    else
                    {
                        InstantiateEnmy(floor_new.transform.GetChild(i).gameObject, enmy, enmyhight);
                    }

                }
            }
            else
            {
                if (isFangJian&&num_floor<num_creatfloor2chushi)
                {
                    movelist.Add(floor_new.transform.GetChild(0).GetChild(0).gameObject);
                    floorlist.Add(floor_new.transform.GetChild(0).GetChild(0).gameObject);
                    InstantiateEnmy(floor_new.transform.GetChild(0).GetChild(0).gameObject, enmy, enmyhight);
                }
                else
                {
                    movelist.Add(floor_new.transform.GetChild(0).gameObject);
                    floorlist.Add(floor_new.transform.GetChild(0).gameObject);
                    InstantiateEnmy(floor_new.transform.GetChild(0).gameObject, enmy, enmyhight);
                }

            }
        }
        else
        {
            // Jump pieces: the first child gets gb_null in place of enmy, and the rest get enmy.
            if (floor_new.transform.childCount > 1)
            {

                for (int i = 0; i < floor_new.transform.childCount; i++)
                {

                    floorlist.Add(floor_new.transform.GetChild(i).gameObject);
                    movelist.Add(floor_new.transform.GetChild(i).gameObject);
                    if (i == 0)
                    {
                        InstantiateEnmy(floor_new.transform.GetChild(i).gameObject, playercontrol._instance.gb_null, enmyhight);
                    }
                    else
                    {
                        InstantiateEnmy(floor_new.transform.GetChild(i).gameObject, enmy, enmyhight);
                    }
                }
            }
            else
            {
                if (isFangJian&&num_floor<num_creatfloor2chushi)
                {
                    floorlist.Add(floor_new.transform.GetChild(0).GetChild(0).gameObject);
                    movelist.Add(floor_new.transform.GetChild(0).GetChild(0).gameObject);
                    InstantiateEnmy(floor_new.transform.GetChild(0).GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
                }
                else
                {   
                    floorlist.Add(floor_new.transform.GetChild(0).gameObject);
                    movelist.Add(floor_new.transform.GetChild(0).gameObject);
                    InstantiateEnmy(floor_new.transform.GetChild(0).gameObject, playercontrol._instance.gb_null, enmyhight);
                }

            }
        }
    }
    /// <summary>
    /// Places one object on tagetobject and advances num_floor and current_num_creat; every
    /// placement counts, gb_null included.
    /// </summary>
    public void InstantiateEnmy(GameObject tagetobject, GameObject enmy, float enmyhight)
    {
        num_floor++;
        // Height is 0.05 unless chooeslevel_num is 1, where the caller's value stays. guzhen
        // children then use local y + 0.1, and benghuai uses the child's world y; the last
        // matching rule wins.
        if (GameSetting.chooeslevel_num != 1)
        {
            enmyhight = 0.05f;
        }
        if (tagetobject.transform.parent.CompareTag("guzhen"))
        {
            enmyhight = tagetobject.transform.localPosition.y + 0.1f;
        }
        if (isbenghuai )
        {
            enmyhight = tagetobject.transform.position.y;
        }
        // Only once the preference is 1, and only on num_floor 2, 5, 8 and so on, a roll of 10, 20
        // or 30 out of 0 to 99 swaps in daoju 0, 1 or 2, each with a 1 in 100 chance. daoju 1 is
        // skipped while iswudi is set.
        int level = Random.Range(0, 100);
        if(PlayerPrefs.GetInt("fristopengame",0)==1)
        {
            if (num_floor % 3 == 2)
            {
                if (level == 10)
                {
                    enmy = playercontrol._instance.daoju[0];
                }
                else if (level == 20)
                {
                    if (!playercontrol._instance.iswudi)
                    {
                        enmy = playercontrol._instance.daoju[1];
                    }
                }
                else if (level == 30)
                {
                    enmy = playercontrol._instance.daoju[2];
                }
            }
           
        }


        Vector3 vector = tagetobject.transform.position;
        // FangJian keeps the child's own y, which follows the random tilt.
        if (!isFangJian)
        {
            vector.y = enmyhight;
        }
       
        Vector3 localEulerAngles;
        // When the floor root is turned exactly 180 degrees around y, the child's local angles are
        // used with z negated; otherwise world x and z are used with y 0.
        if (tagetobject.transform.parent.transform.eulerAngles.y == 180)
        {
            localEulerAngles = new Vector3(tagetobject.transform.localEulerAngles.x, tagetobject.transform.localEulerAngles.y, -tagetobject.transform.localEulerAngles.z);
        }
        else
        {
            localEulerAngles = new Vector3(tagetobject.transform.eulerAngles.x, 0, tagetobject.transform.eulerAngles.z);
        }
        GameObject enmy_new = Instantiate(enmy, vector, Quaternion.Euler(localEulerAngles));
        enmylist.Add(enmy_new);
        current_num_creat++;

    }
    /// <summary>
    /// Boss variant: height comes from the caller, rotation from the child's local angles, and
    /// num_floor is left unchanged.
    /// </summary>
    public void BossModeInstantiateEnmy(GameObject tagetobject, GameObject enmy, float enmyhight)
    {
        Vector3 vector = tagetobject.transform.position;
        vector.y = enmyhight;
        GameObject enmy_new = Instantiate(enmy, vector, Quaternion.Euler(tagetobject.transform.localEulerAngles));
        enmylist.Add(enmy_new);
        current_num_creat++;
    }
    //构造炮弹轨迹
    public void creathunhuo(float length)
    {
        // cccc is the x of the rewardCoin copies and flips between 1 and -1. The two cloud columns
        // start at x 2 and 3, 6 below the curve.
        float cccc = 1;
        float curve_y1 = -6;
        float curve_z1 = 2;
        float curve_z2 = 3;

        // Sets the curve to y = a(z - M)² + 18.3, with M the midpoint between parent z and parent
        // z + local z + length, so y is 0 at both ends and 18.3 at M. Example: parent z 0, local z
        // 0, length 98.5 gives M 49.25 and a = -18.3 / 49.25² ≈ -0.00754.
        a = 18.3f / -((transform.parent.position.z - (2 * transform.parent.position.z + transform.localPosition.z + length) / 2) * (transform.parent.position.z - (2 * transform.parent.position.z + transform.localPosition.z + length) / 2));

        // Sampling starts 40 past parent z and advances 0.5 per step, one step per unit of length,
        // so length 98.5 gives 99 samples from z 40.5 to 89.5.
        float cjcjc = transform.parent.position.z +40;
        int i = 0;
        int j = 0;
        Vector3 roatittiontype = new Vector3(-90, 0, 0);
        float move_guangban = 0.05f;
        int num_yuan=0;
        for (int k = 0; k < length; k++)
        {
            i++;

            cjcjc = cjcjc + 0.5f;
            float cc = a * ((cjcjc - (2 * transform.parent.position.z + transform.localPosition.z + length) / 2) * (cjcjc - (2 * transform.parent.position.z + transform.localPosition.z + length) / 2)) + 18.3f;

            // i runs a 19-step cycle: steps 1 to 9 may get a copy, steps 10 to 18 get none, and at
            // step 19 i resets to 0 and cccc flips sides.
            if (i < 10)
            {
                // num_yuan places one copy and then skips two, so copies land on i = 1, 4 and 7 of
                // each cycle.
                if (num_yuan < 1)
                {
        
                    Instantiate(GameManger._instance.rewardCoin,new Vector3(cccc, cc, cjcjc), Quaternion.identity);
                    num_yuan++;

                }
                else
                {
                    num_yuan++;
                    if(num_yuan>2)
                    {
                        num_yuan = 0;
                    }
                }
            }
            else if (i > 18)
            {
                i = 0;
                cccc = -cccc;
            }
            

            // A cloud pair is placed while j is 0, and j then becomes 1. Only the first of the
            // pair gets a random scale between 0.03 and 0.05 and goes into cloudlist.
            if (j < 1)
            {
                move_guangban = Random.Range(0.03f, 0.05f);
                int level = Random.Range(0, GameManger._instance.cloud.Length);
                GameObject lightttt = Instantiate(GameManger._instance.cloud[level], new Vector3(curve_z1, cc + curve_y1, cjcjc), Quaternion.Euler(roatittiontype));
                Instantiate(GameManger._instance.cloud[level], new Vector3(curve_z2, cc + curve_y1, cjcjc), Quaternion.Euler(roatittiontype));
                lightttt.transform.localScale = new Vector3(move_guangban, move_guangban, move_guangban);
                GameManger._instance.cloudlist.Add(lightttt);
                j++;
            }
            else if (i > Random.Range(15, 20))
            {
                // Reached when i beats a fresh Range(15, 20) roll; the coin block has already
                // reset i at 19, so only i from 16 to 18 can pass. The next pair moves to the
                // other side and sits 7 above or below the curve with equal chance, and the
                // rotation stays (-90, 0, 0).
                j = 0;
                curve_z1 = -curve_z1;
                curve_z2 = -curve_z2;
                int num = Random.Range(0, 4);
              
                if (num == 0)
                {
                    roatittiontype = new Vector3(-90, 0, 0);
                    curve_y1 = 7;
                }
                else if (num == 1)
                {
                    roatittiontype = new Vector3(-90, 0, 0);
                    curve_y1 = -7;
                }
                else if (num == 2)
                {
                    roatittiontype = new Vector3(-90, 0, 0);
                    curve_y1 = 7;
                }
                else if (num == 3)
                {
                    roatittiontype = new Vector3(-90, 0, 0);
                    curve_y1 = -7;
                }
            }
        }
    }
}
