/*
 * Turns a finished drawing into a stored fuwen entry, lets entries be placed into or taken out of
 * three per-player slot menus, and keeps per-player bonus totals in static fields. addFuwen
 * captures the screen and starts AddFuWen. AddFuWen has TriggerFuWenBili compare the non-zero
 * timers from MyPaint and set one of five tier flags, with a random lift from isFuWenBaolv. It
 * builds a color and description from that tier, stores a 128 by 128 PNG in PlayerPrefs, appends
 * to the loadscence lists and saves the user. LoadFuWen rebuilds the button objects from those
 * lists and then places equipped entries into slots from saved number arrays. PutOnFuWen and
 * TakeDownFuWen move objects between the panel and the slots, add or subtract bonuses through
 * SetFuWenAddValue and rewrite the saved arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake publishes the active component in _instance for other code to reach. Most of the state it
/// changes lives in static fields of this class, GameSetting, MyPaint and loadscence, so that state
/// does not belong to any one component.
/// </summary>
public class myfuwen : MonoBehaviour
{
	public static myfuwen _instance;
	public GameObject fuwenpanel;
	public GameObject fuwenPrefab;
	public GameObject showFuWenMemu;
	public GameObject destoryFuWenMemu;

	public GameObject destoryFWimage;

	private GameObject fuwenObject;
	/// <summary>
	/// Next number given to a new entry. AddFuWen uses it and then adds one. LoadFuWen sets it to
	/// the last loaded entry's number plus one, so a list ending at 12 gives 13. The number names
	/// the stored image as "&lt;number&gt;fw" and the number-list item as "fw&lt;number&gt;".
	/// </summary>
	public static int num;
	/// <summary>
	/// Set by TriggerFuWenBili: false when the stroke check passes, otherwise true only if strokes
	/// exist. AddFuWen reads it right after that call to choose between creating an entry and the
	/// hunhuonum adjustment path.
	/// </summary>
	public bool isfuwendefeat;
	private Color newfuwencolor;
   

    /// <summary>
    /// One element per child of the matching player menu, holding the number of the entry in that
    /// slot or -1 when the slot is empty. Each array must be at least as long as its menu's child
    /// count, because the save methods index it by child position.
    /// </summary>
    public int[] playerfuwenNum;
    public int[] player1fuwenNum;
    public int[] player2fuwenNum;
    public GameObject player0fuwenMemu;
    public GameObject player1fuwenMemu;
    public GameObject player2fuwenMemu;

    /// <summary>
    /// LoadPlayer0Fuwen and its two siblings add slot bonuses only while this is false.
    /// LoadPlayerFuWen and LoadFuWen set it to true, so while it stays true later loads place
    /// entries without adding their bonuses again.
    /// </summary>
    public static bool isload;

    public Text hunhuoui_text;

    public ParticleSystem zhifutexiao;
    public ParticleSystem zhafutexiao;
    public GameObject fuwenshowmemu;

    public GameObject fuwenshowimage;

    public ParticleSystem zhifulight01;
    public ParticleSystem zhifulight02;

    public GameObject manfuwenMemu;
    public GameObject hunhuobuzuMemu;

    public Text[] FWdes;

    /// <summary>
    /// Upgrade chances in percent, computed by isFuWenBaolv from the spent amount. baolv1 and
    /// baolv2 record which band the roll landed in. TriggerFuWenBili zeroes all four after each
    /// grading.
    /// </summary>
    public float baolv_level1;
    public float baolv_level2;
    public bool baolv1;
    public bool baolv2;
    Texture2D t3;

	void Awake()
	{
		_instance = this;


    }

	void Start()
    {
        // The same GameSetting.hunhuonum value is shown in two labels, and every method here that
        // changes it rewrites both.
        hunhuoui_text.text = GameSetting.hunhuonum + "";
        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        Debug.Log(loadscence.loadMyFuWenList.Count + "符文数");
    }

	public void addFuwen()
	{
		// The capture coroutine and AddFuWen start in the same frame, and AddFuWen waits 0.05
		// seconds before reading myscreenphoto.screenTexture. The try only covers starting the
		// coroutine: AddFuWen's first statement is a yield, so anything it throws later is not
		// caught here.
		StartCoroutine(myscreenphoto._instance.getScreenTexture());
		try
		{
			StartCoroutine(AddFuWen());
		}
		catch (Exception e)
		{

		}

	}
    /// <summary>
    /// Entries and their button objects, kept in the same order as loadscence.loadMyFuWenList.
    /// AddFuWen and LoadFuWen append to these lists together, and destory removes from them by one
    /// shared index, so they must stay aligned.
    /// </summary>
    public List<testfuwen> mytestfywen = new List<testfuwen>();
    public List<GameObject> showfuwen = new List<GameObject>();

    public bool[] lvfuwen = new bool[8];
    public bool[] lanfuwen = new bool[8];
    public bool[] zifuwen = new bool[8];
    public bool[] huangfuwen = new bool[8];
    public bool[] hongfuwen = new bool[8];

	/// <summary>
	/// Grades the drawing first, then takes one of three paths. With strokes and a passing grade it
	/// creates an entry. With strokes and a failing grade it changes hunhuonum by 80 percent of
	/// MyPaint.subhunhuonum, with the sign flipped. With no strokes it does nothing. Both active
	/// paths save through loadscence.mSaveUser and log any exception instead of passing it on.
	/// </summary>
	IEnumerator AddFuWen()
	{
		yield return new WaitForSeconds(0.05f);
		TriggerFuWenBili();
		if (MyPaint.strokes.Count > 0 && isfuwendefeat == false)
		{
			testfuwen mytestfuwen = new testfuwen();
			Debug.Log("aa" + num);
			mytestfuwen.number = num;
            // Color and description both read the tier flags left by TriggerFuWenBili, so they
            // must be taken before isFuWenLevelInit resets those flags further down.
            mytestfuwen.color = TriggerFuWenColor();
            mytestfuwen.des = TriggerFuWenDes();

            // The capture is shrunk to 128 by 128 and stored as PNG bytes serialized to JSON under
            // "<number>fw", for example "7fw" for number 7, while the number list gets "fw7".
            // destory deletes the image by the first form and removes the list item by the second.
            Texture2D scaledTexture = ScaleTexture(myscreenphoto.screenTexture, 128, 128);

            PlayerPrefs.SetString(mytestfuwen.number + "fw", JsonMapper.ToJson(scaledTexture.EncodeToPNG()));
                  

            mytestfywen.Add(mytestfuwen);
			loadscence.loadMyFuWenList.Add(mytestfuwen);
			// The whole list is reserialized after each append and written into myuser; it is
			// persisted only by the mSaveUser call further down.
			string jsons = JsonMapper.ToJson(loadscence.loadMyFuWenList);
            loadscence.loadMyFuWenNumberList.Add("fw"+mytestfuwen.number);
            string jsons_numberlist = JsonMapper.ToJson(loadscence.loadMyFuWenNumberList);
            loadscence.myuser.userFuWenNumberList = jsons_numberlist;
            loadscence.myuser.userFuWenList = jsons;
            fuwenObject = Instantiate(fuwenPrefab);
			fuwenObject.transform.SetParent(fuwenpanel.transform);
			// Objects on the panel use x scale -1. TakeDownFuWen restores that scale when an entry
			// comes back, while slots use scale 1.
			fuwenObject.transform.localScale = new Vector3(-1, 1, 1);
			fuwenObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            // LoadImage resizes the texture to the PNG's own size, so the screen-based size passed
            // here is replaced and the sprite ends up 128 by 128.
            Texture2D t = new Texture2D((int)(Screen.width * 0.88f), (int)(Screen.height * 0.47f));
            t.LoadImage(scaledTexture.EncodeToPNG());
            fuwenObject.GetComponent<fuwenbtn>().des = mytestfuwen.des;

			fuwenObject.GetComponent<fuwenbtn>().number = mytestfuwen.number;
			fuwenObject.GetComponent<fuwenbtn>().colorstr = mytestfuwen.color;
            Debug.Log(mytestfuwen.color);
			fuwenObject.GetComponent<Image>().sprite =
				Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
			fuwenObject.GetComponent<fuwenbtn>().onMyButtonDown();
			showfuwen.Add(fuwenObject);
			Uimanager._instance.fuwentext.text = mytestfuwen.des;
            ShowFuWenColor(mytestfuwen.color);

			showFuWenMemu.GetComponent<RectTransform>().DOLocalMoveX(371, 1, false);
			num += 1;
			Uimanager._instance.au_huodegaojifuwen.Play();

            zhifutexiao.Play();
            fuwenshowimage.GetComponent<Image>().sprite = fuwenObject.GetComponent<Image>().sprite;
          
            // ShowFuWenColor is called three times in this block. Besides returning a color it
            // recolors fuwentext and fuwentext2, so those labels end in the new entry's color.
            var main = zhifulight01.main;
            main.startColor = ShowFuWenColor(mytestfuwen.color);
            var main1 = zhifulight02.main;
            main1.startColor = ShowFuWenColor(mytestfuwen.color);
            fuwenshowmemu.SetActive(true);
            // Clears the drawing and its timers and zeroes hunhuotime and subhunhuonum, so the
            // next drawing starts from nothing. isFuWenLevelInit sets all five tier flags back to
            // true for the next grading.
            MyPaint._instance.destoreStarke();
			MyPaint._instance.ClerTimers();
			MyPaint._instance.hunhuotime = 0;
            GameSetting.currentFWnum += 1;
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
			isFuWenLevelInit();
			MyPaint.subhunhuonum = 0;
			try
			{
                loadscence.mSaveUser(false);
            }
			catch (Exception ex)
			{
				Debug.Log("错误" + ex.ToString());
			}



        }
		else if (isfuwendefeat == true && MyPaint.strokes.Count > 0)
		{
			MyPaint._instance.destoreStarke();
			Uimanager._instance.fuwenDefeatMemu.SetActive(true);
			// With subhunhuonum at -100, the inner product is -80 and the sign flip makes it 80,
			// which is added to hunhuonum. The cast truncates toward zero, so -99 gives -79.2,
			// truncated to -79, and then 79 is added.
			GameSetting.hunhuonum += (int)((int)MyPaint.subhunhuonum * 0.8) * -1;
			hunhuoui_text.text=GameSetting.hunhuonum + "";
            Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";

            MyPaint.subhunhuonum = 0;
			loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
			try
			{
                loadscence.mSaveUser(false);
            }
			catch (Exception ex)
			{
				Debug.Log("错误" + ex.ToString());
			}
        }
    }

	public IEnumerator saveFuWen()
	{
		yield return null;
	}

	/// <summary>
	/// Builds the result on the CPU by sampling the source bilinearly at normalized coordinates.
	/// Pixel (j, i) reads u = j / width and v = i / height, so at width 128, column 64 samples u =
	/// 0.5 whatever the source size is. The result keeps the source format and has no mipmaps, and
	/// Apply uploads all pixels once after the loop.
	/// </summary>
	Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
	{

		Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);

		for (int i = 0; i < result.height; ++i)
		{
			for (int j = 0; j < result.width; ++j)
			{
				Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);

				result.SetPixel(j, i, newColor);
			}
		}

		result.Apply();
		return result;
	}
	
	/// <summary>
	/// Rebuilds the in-memory lists and button objects from loadscence.loadMyFuWenList, reading
	/// each image from PlayerPrefs by its "&lt;number&gt;fw" key. With an empty list nothing is
	/// built and only isload is set. LoadPlayerFuWen runs after every object exists, because it
	/// finds entries in showfuwen by number.
	/// </summary>
	public IEnumerator LoadFuWen()
	{
        
        showfuwen.Clear();
		mytestfywen.Clear();

		bool isFaultTol = false;
		if (loadscence.loadMyFuWenList.Count > 0)
		{
			// Read from the last entry, so new numbers continue after whatever number the list
			// ends with.
			num = loadscence.loadMyFuWenList[loadscence.loadMyFuWenList.Count - 1].number + 1;
			for (int i = 0; i < loadscence.loadMyFuWenList.Count; i++)
			{
				testfuwen loadfuwen = loadscence.loadMyFuWenList[i];
				// An entry that still carries image bytes inline has them moved into PlayerPrefs
				// and cleared from the entry. isFaultTol then triggers one mSaveUser(true) after
				// the loop, so the list is saved without those bytes.
				if (loadfuwen.sprite != null && loadfuwen.sprite.Length > 0)
				{
					//容错处理v2.0
					PlayerPrefs.SetString(loadfuwen.number + "fw", JsonMapper.ToJson(loadfuwen.sprite));
					loadfuwen.sprite = null;
					isFaultTol = true;
					Debug.Log("需要容错处理");

				}

				fuwenObject = Instantiate(fuwenPrefab);
                
                fuwenObject.transform.SetParent(fuwenpanel.transform);
                fuwenObject.transform.localScale = new Vector3(-1, 1, 1);
				fuwenObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                Texture2D t = new Texture2D((int)(Screen.width*0.88f),(int)(Screen.height*0.47f));
                t.LoadImage(JsonMapper.ToObject<byte[]>(PlayerPrefs.GetString(loadfuwen.number + "fw")));

                fuwenObject.GetComponent<fuwenbtn>().des = loadfuwen.des;
				fuwenObject.GetComponent<fuwenbtn>().number = loadfuwen.number;
				fuwenObject.GetComponent<fuwenbtn>().colorstr = loadfuwen.color;
				fuwenObject.GetComponent<Image>().sprite =
					Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
				fuwenObject.GetComponent<fuwenbtn>().mSetBackgroundColor(loadfuwen.color);

				showfuwen.Add(fuwenObject);
				mytestfywen.Add(loadfuwen);
			}

			if (isFaultTol == true)
			{
				loadscence.mSaveUser(true);
			}
			LoadPlayerFuWen();
            yield return null;
        }
        isload = true;
    }

	/// <summary>
	/// Opens the confirm menu only while an entry is selected, showing that entry's sprite as a
	/// preview.
	/// </summary>
	public void OnDestoryFuWenMemuOpen()
	{
		if (Uimanager.selectfuwen != null)
		{
			destoryFuWenMemu.SetActive(true);
			destoryFWimage.GetComponent<Image>().sprite = Uimanager.selectfuwen.GetComponent<Image>().sprite;
		}
	}

	public void OnDestoryFuWenMemuClose()
	{
		destoryFuWenMemu.SetActive(false);
	}

	/// <summary>
	/// Finds the selected entry in mytestfywen by number and adds hunhuonum by its color: green 10,
	/// blue 20, magenta 30, yellow 50, red 100, any other string 0. It deletes the entry's image
	/// key, removes it from the aligned lists, destroys its object and saves. The menu close,
	/// effect, sound and destroy counter run even when the list is empty. An exception skips the
	/// remaining steps and is not passed on.
	/// </summary>
	public void destory()
	{
		try
		{
			if (mytestfywen.Count > 0)
			{
				string mycolor = Uimanager.selectfuwen.GetComponent<fuwenbtn>().colorstr;
				for (int i = 0; i < mytestfywen.Count; i++)
				{
					
					if (mytestfywen[i].number == Uimanager.selectfuwen.GetComponent<fuwenbtn>().number)
					{
						if (mycolor == "green")
						{
							GameSetting.hunhuonum += 10;
						}
						else if (mycolor == "blue")
						{
							GameSetting.hunhuonum += 20;
						}
						else if (mycolor == "magenta")
						{
							GameSetting.hunhuonum += 30;
						}
						else if (mycolor == "yellow")
						{
							GameSetting.hunhuonum += 50;
						}
						else if (mycolor == "red")
						{
							GameSetting.hunhuonum += 100;
						}

						hunhuoui_text.text=GameSetting.hunhuonum + "";
                        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";

                        Debug.Log(loadscence.loadMyFuWenNumberList.Count);
                        if (PlayerPrefs.HasKey(mytestfywen[i].number + "fw"))
                        {

                            PlayerPrefs.DeleteKey(mytestfywen[i].number + "fw");
                        }
                       
                        loadscence.loadMyFuWenNumberList.Remove("fw" + mytestfywen[i].number);
                        // Removing by i works only because loadMyFuWenList, mytestfywen and
                        // showfuwen share their order; the number list is removed by value
                        // instead.
                        loadscence.loadMyFuWenList.RemoveAt(i);
                        mytestfywen.RemoveAt(i);
						showfuwen.RemoveAt(i);
						Uimanager.selectfuwen.GetComponent<Image>().sprite = null;
						Destroy(Uimanager.selectfuwen);
                        Debug.Log(loadscence.loadMyFuWenNumberList.Count);

                        string jsons_numberlist = JsonMapper.ToJson(loadscence.loadMyFuWenNumberList);
                        loadscence.myuser.userFuWenList = JsonMapper.ToJson(loadscence.loadMyFuWenList);
                        loadscence.myuser.userFuWenNumberList = jsons_numberlist;
                        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                        try
                        {
                            loadscence.mSaveUser(false);
                        }
                        catch (Exception ex)
                        {
                            Debug.Log("错误" + ex.ToString());
                        }
                    }

				}
				Uimanager._instance.fuwentext.text = string.Empty;
				Debug.Log(mytestfywen.ToString());
                Resources.UnloadUnusedAssets();
			}

			destoryFuWenMemu.SetActive(false);


			zhafutexiao.Play();
			GameSetting.currentFWdestorynum += 1;
			Uimanager._instance.au_chaijiefuwen.Play();
			Debug.Log(GameSetting.currentFWdestorynum + "fwdestory");

            if (fuwenshowmemu.activeSelf == true)
            {
                fuwenshowmemu.SetActive(false);
            }
		}
		catch (Exception e)
		{

		}

	}

	/// <summary>
	/// Returns the index of the largest value in MyPaint's timers. The first of equal maxima wins,
	/// and because max starts at 0, an empty list or one with no positive value gives 0. The index
	/// is into the full list with zeros included, unlike the filtered triggerTimerbili.
	/// </summary>
	public int TriggerFuWenTimerMax()
	{
		float max = 0;
		int maxid = 0;
		for (int i = 0; i < MyPaint._instance.timers.Count; i++)
		{

			if (max < MyPaint._instance.timers[i])
			{

				max = MyPaint._instance.timers[i];
				maxid = i;
			}
		}

		return maxid;
	}

	/// <summary>
	/// Maps the five color names to Unity colors and anything else to white. It also paints
	/// fuwentext and fuwentext2, so callers that only want the value still change both labels.
	/// </summary>
	public Color ShowFuWenColor(string colorstr)
	{
		Color mycolor;
		if (colorstr == "green")
		{
			mycolor = Color.green;
		}
		else if (colorstr == "blue")
		{
			mycolor = Color.blue;
		}
		else if (colorstr == "magenta")
		{
			mycolor = Color.magenta;
		}
		else if (colorstr == "yellow")
		{
			mycolor = Color.yellow;
		}
		else if (colorstr == "red")
		{
			mycolor = Color.red;
		}
		else
		{
			mycolor = Color.white;
		}

		Uimanager._instance.fuwentext.color = mycolor;
        Uimanager._instance.fuwentext2.color = mycolor;
		return mycolor;
	}

	/// <summary>
	/// The chained checks pick the highest tier flag that is true: level5 gives red, then level4
	/// yellow, and so on down to level1 green. White comes back only when all five flags are false.
	/// For example, flags true, true, true, true, false give yellow.
	/// </summary>
	public string TriggerFuWenColor()
	{
		if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
		{
            return "green";
		}
		else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
		{
            return "blue";

		}
		else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
		{
            return "magenta";
		}
		else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
		{
            return "yellow";
		}
		else if (isfuwenlevel5 == true)
		{
            return "red";
		}
        return "white";
	}

	/// <summary>
	/// Builds "&lt;FWdes text&gt;+&lt;value&gt;". The FWdes index comes from the longest timer, and
	/// the value comes from the tier, chosen in the same order as TriggerFuWenColor; index 3 at
	/// tier 2 gives FWdes[3].text + "+1.5". SetFuWenAddValue later uses int.Parse for indices 0, 2,
	/// 4, 5 and 6 and float.Parse for 1, 3 and 7, so the values under integer indices must stay
	/// whole. Index 8 or above returns null.
	/// </summary>
	public string TriggerFuWenDes()
	{
		switch (TriggerFuWenTimerMax())
		{
			case 0:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[0].text + "+2";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[0].text + "+4";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[0].text + "+6";
				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[0].text + "+8";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[0].text + "+10";
				}
				// This fixed fallback string is returned when all five tier flags are false; the
				// same applies to each case below.
				return "无";
			case 1:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[1].text + "+1";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[1].text + "+2";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[1].text + "+3";
				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[1].text + "+5";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[1].text + "+7";
				}
				return "无";
			case 2:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[2].text + "+2";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[2].text + "+3";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[2].text + "+4";
				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[2].text + "+6";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[2].text + "+10";
				}
				return "无";
			case 3:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[3].text + "+1";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[3].text + "+1.5";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[3].text + "+2";

				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[3].text + "+3";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[3].text + "+5";
				}
				return "无";
			case 4:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[4].text + "+20";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[4].text + "+40";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[4].text + "+60";

				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[4].text + "+80";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[4].text + "+100";
				}
				return "无";
			case 5:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[5].text + "+2";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[5].text + "+4";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[5].text + "+6";

				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[5].text + "+8";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[5].text + "+10";
				}
				return "无";
			case 6:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[6].text + "+2";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[6].text + "+4";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[6].text + "+6";
				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[6].text + "+8";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[6].text + "+10";
				}
				return "无";
			case 7:
				if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[7].text + "+0.2";
				}
				else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[7].text + "+0.4";
				}
				else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
				{
					return FWdes[7].text + "+0.8";

				}
				else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
				{
					return FWdes[7].text + "+1.2";
				}
				else if (isfuwenlevel5 == true)
				{
					return FWdes[7].text + "+1.5";
				}
				return "无";
			default:
				break;

		}
		return null;

	}




	//检测比例和随机数
	private bool isfuwenlevel1 = true;
	private bool isfuwenlevel2 = true;
	private bool isfuwenlevel3 = true;
	private bool isfuwenlevel4 = true;
	private bool isfuwenlevel5 = true;

	/// <summary>
	/// Scratch list of the non-zero timers for the current grading. It is refilled at the start of
	/// every TriggerFuWenBili call.
	/// </summary>
	public List<float> triggerTimerbili = new List<float>();
	public List<string> fwnumber = new List<string>();
	/// <summary>
	/// Needs at least four non-zero timers and CheakStrokePoint to be true. Each adjacent ratio
	/// t[i]/t[i+1] must stay in a band for a tier to remain: level5 0.8 to 1.1, level4 0.7 to 1.3,
	/// level3 0.5 to 1.9, and level2 strictly between 0.2 and 4. level1 drops only on a negative
	/// ratio. Since the ratio checks only clear flags, the flags must start true. Otherwise
	/// isfuwendefeat becomes true when strokes exist, and the flags are reset.
	/// </summary>
	public void TriggerFuWenBili()
	{
		triggerTimerbili.Clear();
		foreach (var item in MyPaint._instance.timers)
		{
			if (item != 0)
			{
				triggerTimerbili.Add(item);
			}

		}

        if (triggerTimerbili.Count >= 4 && MyPaint._instance.CheakStrokePoint())
		{
			isfuwendefeat = false;
			// Worked case: non-zero timers 1.0, 1.0, 1.2, 1.0 give ratios 1.0, 0.83 and 1.2.
			// Because 1.2 exceeds 1.1, level5 drops; all three ratios fit 0.7 to 1.3, so level4
			// stays and the color becomes yellow.
			for (int i = 0; i < triggerTimerbili.Count - 1; i++)
			{
				Debug.Log("比例=" + (triggerTimerbili[i] / triggerTimerbili[i + 1]));
				if (triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.8f && triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.1)
				{

				}
				else
				{
					isfuwenlevel5 = false;
				}
				if (triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.7f && triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.3f)
				{

				}
				else
				{
					isfuwenlevel4 = false;
				}
				if (triggerTimerbili[i] / triggerTimerbili[i + 1] >= 0.5f && triggerTimerbili[i] / triggerTimerbili[i + 1] <= 1.9f)
				{

				}
				else
				{
					isfuwenlevel3 = false;
				}
				if (triggerTimerbili[i] / triggerTimerbili[i + 1] > 0.2f && triggerTimerbili[i] / triggerTimerbili[i + 1] < 4f)
				{

				}
				else
				{
					isfuwenlevel2 = false;
				}
				if (triggerTimerbili[i] / triggerTimerbili[i + 1] < 0)
				{
					isfuwenlevel1 = false;
				}
			}
			Debug.Log(MyPaint.subhunhuonum + "MyPaint.subhunhuonum");

			// A spent amount of 50 or less, taken as -(int)subhunhuonum, caps the grade at level1
			// whatever the ratios were. isFuWenBaolv still runs, and at exactly 50 it yields small
			// non-zero chances.
			if ((int)MyPaint.subhunhuonum * -1 <= 50)
			{
				isfuwenlevel1 = true;
				isfuwenlevel2 = false;
				isfuwenlevel3 = false;
				isfuwenlevel4 = false;
				isfuwenlevel5 = false;
			}

			isFuWenBaolv();

			// Only the highest tier is lifted: baolv2 raises it two tiers and baolv1 one tier,
			// with level5 as the ceiling. For example, level1 with baolv2 becomes level3, and
			// level4 with either becomes level5. A baolv2 lift zeroes the chance fields and
			// returns at once, and a level5 grade stays as it is.
			if (isfuwenlevel1 == true && isfuwenlevel2 == false && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
			{
				if (baolv2)
				{
					isfuwenlevel5 = false;
					isfuwenlevel4 = false;
					isfuwenlevel3 = true;
					baolv_level1 = 0;
					baolv_level2 = 0;
					baolv1 = false;
					baolv2 = false;
					Debug.Log("1111111");
					return;
					
				}
				if (baolv1)
				{
					isfuwenlevel5 = false;
					isfuwenlevel4 = false;
					isfuwenlevel3 = false;
					isfuwenlevel2 = true;
					Debug.Log("1111111");
				}

			}
			else if (isfuwenlevel2 == true && isfuwenlevel3 == false && isfuwenlevel4 == false && isfuwenlevel5 == false)
			{
				if (baolv2)
				{
					isfuwenlevel5 = false;
					isfuwenlevel4 = true;
					baolv_level1 = 0;
					baolv_level2 = 0;
					baolv1 = false;
					baolv2 = false;
					Debug.Log("1111111");
					return;
					
				}
				if (baolv1)
				{
					isfuwenlevel5 = false;
					isfuwenlevel4 = false;
					isfuwenlevel3 = true;
					Debug.Log("1111111");
				}
			}
			else if (isfuwenlevel3 == true && isfuwenlevel4 == false && isfuwenlevel5 == false)
			{
				if (baolv2)
				{
					isfuwenlevel5 = true;
					baolv_level1 = 0;
					baolv_level2 = 0;
					baolv1 = false;
					baolv2 = false;
					Debug.Log("1111111");
					return;
					
				}
				if (baolv1)
				{
					isfuwenlevel5 = false;
					isfuwenlevel4 = true;
					Debug.Log("1111111");
				}
			}
			else if (isfuwenlevel4 == true && isfuwenlevel5 == false)
			{
				if (baolv2)
				{
					isfuwenlevel5 = true;
					baolv_level1 = 0;
					baolv_level2 = 0;
					baolv1 = false;
					baolv2 = false;
					Debug.Log("1111111");
					return;
					
				}
				if (baolv1)
				{
					isfuwenlevel5 = true;
					Debug.Log("1111111");
				}
			}
			else if (isfuwenlevel5 == true)
			{
				
			}

			baolv_level1 = 0;
			baolv_level2 = 0;
			baolv1 = false;
			baolv2 = false;

			triggerTimerbili.Clear();
		}
		else
		{
			// A failed check with no strokes leaves isfuwendefeat false, so AddFuWen takes neither
			// path.
			isfuwendefeat = MyPaint.strokes.Count > 0;
			isFuWenLevelInit();
		}
	}



	/// <summary>
	/// Turns the spent amount a = -(int)subhunhuonum into percent chances. From 50 up, level1 =
	/// a/2200*50 and level2 = a/2200*25. Above 2200 they become 50 + a/20000*50 and 25 +
	/// a/20000*25. A roll in 0 to 101 at or below level2 sets baolv2, and a roll above level2 up to
	/// level1 sets baolv1. For a = 1100 the chances are 25 and 12.5, so a roll of 20 sets baolv1; a
	/// = 4000 gives 60 and 30. Below 50 the fields keep their earlier values.
	/// </summary>
	public void isFuWenBaolv()
	{
		Debug.Log("4444");
		if ((int)MyPaint.subhunhuonum * -1 >=50 )
		{
			baolv_level1 = ((int)MyPaint.subhunhuonum * -1)/2200f * 50;
			baolv_level2 = ((int)MyPaint.subhunhuonum * -1) / 2200f * 25;
		}
		if ((int)MyPaint.subhunhuonum * -1 > 2200)
		{
			baolv_level1 = 50 + ((int)MyPaint.subhunhuonum * -1) / 20000f * 50;
			baolv_level2 = 25 + ((int)MyPaint.subhunhuonum * -1) / 20000f * 25;
		}

		float rand1 = UnityEngine.Random.Range(0f, 101f);

		if (rand1 <= baolv_level2)
		{
			baolv2 = true;
		}
		if(rand1> baolv_level2 && rand1 <= baolv_level1)
		{
			baolv1 = true;
		}

		Debug.Log("rand1:"+rand1+"baolv_level2: "+baolv_level2 +" baolv_level1:"+baolv_level1);
	}

	/// <summary>
	/// Sets all five flags to true, the starting state that TriggerFuWenBili's clearing checks
	/// depend on.
	/// </summary>
	public void isFuWenLevelInit()
	{
		this.isfuwenlevel1 = true;
		this.isfuwenlevel2 = true;
		this.isfuwenlevel3 = true;
		this.isfuwenlevel4 = true;
		this.isfuwenlevel5 = true;
	}

	public void OnFWShowClick()
	{
		Uimanager._instance.au_anniu.Play();
		fuwenshowmemu.SetActive(false);
	}

	public void OnManFuWenClick()
	{
		Uimanager._instance.au_anniu.Play();
		manfuwenMemu.SetActive(false);
		MyPaint._instance.isclick = false;
	}

	public void OnHunHuoBuZuClick()
	{
		Uimanager._instance.au_anniu.Play();
		hunhuobuzuMemu.SetActive(false);
	}

	/// <summary>
	/// Moves the selected entry into the slot that owns mytransform; a slot with fewer than five
	/// children counts as empty. The entry goes to child index 2, where the save and take-down
	/// methods look for it, and child 1 holds the label. Bonuses are added only when the entry's
	/// parent is tagged "fuwentiao", so moving between slots adds nothing. All three players' slot
	/// arrays are then saved and the selection is cleared.
	/// </summary>
	public void PutOnFuWen(RectTransform mytransform)
	{
        if (Uimanager.selectfuwen!= null && PutOnFuWenCheak() == true && mytransform.parent.childCount < 5)
        {

            bool isaddvalue = false;
            if (Uimanager.selectfuwen.transform.parent.CompareTag("fuwentiao") == true)
            {
                isaddvalue = true;
            }
            else
            {
                isaddvalue = false;
            }
            Uimanager.selectfuwen.transform.SetParent(mytransform.gameObject.transform.parent);
            Uimanager.selectfuwen.transform.SetSiblingIndex(2);
            Uimanager.selectfuwen.GetComponent<RectTransform>().position = mytransform.position;
            Uimanager.selectfuwen.transform.localScale = new Vector3(1, 1, 1);
            Uimanager._instance.au_anzhuangfuwen.Play();
            PutOnFuWenT();
            myPlayer0Fuwen();
            myPlayer1Fuwen();
            myPlayer2Fuwen();
            // The slot label takes fuwentext2's current text and color. That same text is what
            // SetFuWenAddValue parses below, so fuwentext2 must hold the selected entry's
            // description at this point.
            mytransform.parent.GetChild(1).GetComponent<Text>().text = Uimanager._instance.fuwentext2.text;
            mytransform.parent.GetChild(1).GetComponent<Text>().color = Uimanager._instance.fuwentext2.color;
            // Each player flag set in GameSetting applies the bonus to that player's totals; with
            // several flags set, the same description is applied to each.
            if (isaddvalue)
            {
                if (GameSetting.bairenistrue)
                {
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 0);
                }
                if (GameSetting.daokuangistrue)
                {
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 1);
                }
                if (GameSetting.xuejiistrue)
                {
                    SetFuWenAddValue(mytransform.parent.GetChild(1).GetComponent<Text>().text, true, 2);
                }
            }
            Uimanager._instance.fuwentext2.text = string.Empty;
            Uimanager.selectfuwen = null;

            GameSetting.StartPlayerValue();
        }


	}

	/// <summary>
	/// Shows each chagua object when its parent slot holds an entry, meaning more than four
	/// children. Otherwise it hides the object and clears that slot's label at child 1.
	/// </summary>
	public void PutOnFuWenT()
	{
		for (int i = 0; i < chagua.Length; i++)
		{
            if (chagua[i].transform.parent.childCount > 4)
            {
                chagua[i].SetActive(true);
            }
            else
            {
                chagua[i].SetActive(false);
                chagua[i].transform.parent.GetChild(1).GetComponent<Text>().text = string.Empty;
            }
		}

	}

	public GameObject[] chagua;
	/// <summary>
	/// Compares the part of the description before '+' with FWdes. Entries 4, 5 and 6 each belong
	/// to one player, matching how SetFuWenAddValue applies them to players 0, 1 and 2, so each
	/// active player flag rejects the other two. Entries 0 to 3 and 7 pass for everyone.
	/// Uimanager.selectfuwen must be non-null, which PutOnFuWen checks first.
	/// </summary>
	public bool PutOnFuWenCheak()
	{
		if (GameSetting.bairenistrue)
		{
			if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[5].text)
			{
				return false;
			}
			else if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[6].text)
			{
				return false;
			}
		}
		if (GameSetting.daokuangistrue)
		{
			if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[4].text)
			{
				return false;
			}
			else if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[6].text)
			{
				return false;
			}
		}
		if (GameSetting.xuejiistrue)
		{
			if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[4].text)
			{
				return false;
			}
			else if (Uimanager.selectfuwen.GetComponent<fuwenbtn>().des.Split('+')[0] == FWdes[5].text)
			{
				return false;
			}
		}
		return true;
	}
    /// <summary>
    /// Writes one number per slot of player0fuwenMemu: the entry at child 2 when the slot is
    /// occupied, otherwise -1. It then saves the array as JSON in myuser. Slots holding 7, nothing
    /// and 3 are stored as [7,-1,3].
    /// </summary>
    public void myPlayer0Fuwen()
    {
        for (int i = 0; i < player0fuwenMemu.transform.childCount; i++)
        {
            if (player0fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                playerfuwenNum[i] = player0fuwenMemu.transform.GetChild(i).transform.GetChild(2).GetComponent<fuwenbtn>().number;
                Debug.Log(playerfuwenNum[i]);
            }
            else
            {
                playerfuwenNum[i] = -1;
            }
        }
        string playerfuwenstr = JsonMapper.ToJson(playerfuwenNum);
        loadscence.myuser.userbairenfw_num = playerfuwenstr;
        loadscence.mSaveUser(false);
    }

    /// <summary>
    /// Reverses myPlayer0Fuwen. For each saved slot position it finds the object in showfuwen with
    /// that number and moves it to child 2 of the same slot. It fills the label and color and adds
    /// the bonus only while isload is false. A null value or "nullfw" means nothing was saved. A -1
    /// is copied back into playerfuwenNum without moving anything, as long as entry numbers stay
    /// non-negative.
    /// </summary>
    public void LoadPlayer0Fuwen()
    {
        string str = loadscence.myuser.userbairenfw_num;
        Debug.Log(str);
        if (str != "nullfw" && str != null)
        {
            int[] fuwennumber = JsonMapper.ToObject<int[]>(str);
            if (fuwennumber.Length > 0)
            {
                for (int i = 0; i < fuwennumber.Length; i++)
                {
                    for (int a = 0; a < showfuwen.Count; a++)
                    {

                        if (fuwennumber[i] == showfuwen[a].transform.GetComponent<fuwenbtn>().number)
                        {
                            Debug.Log(showfuwen[a].transform.GetComponent<fuwenbtn>().number);
                            showfuwen[a].transform.SetParent(player0fuwenMemu.transform.GetChild(i));
                            showfuwen[a].transform.SetSiblingIndex(2);
                            showfuwen[a].transform.GetComponent<RectTransform>().position = player0fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[a].transform.localScale = new Vector3(1, 1, 1);
                            Debug.Log(showfuwen[a].transform.GetComponent<fuwenbtn>().number);
                            player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = showfuwen[a].GetComponent<fuwenbtn>().des;
                            // Because ShowFuWenColor also recolors fuwentext and fuwentext2, after
                            // loading those labels show the color of the last entry placed.
                            player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color = ShowFuWenColor(showfuwen[a].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(player0fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text, true, 0);
                            }

                        }
                    }
                    playerfuwenNum[i] = fuwennumber[i];
                }
            }
            PutOnFuWenT();

        }
    }

    //玩家二（道狂）符文保存
    public void myPlayer1Fuwen()
    {
        for (int i = 0; i < player1fuwenMemu.transform.childCount; i++)
        {
            if (player1fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                player1fuwenNum[i] = player1fuwenMemu.transform.GetChild(i).transform.GetChild(2).GetComponent<fuwenbtn>().number;
            }
            else
            {
                player1fuwenNum[i] = -1;
            }
        }
        // Same scheme as player 0, written to userdaokuangfw_num. Each of these save methods calls
        // mSaveUser, so PutOnFuWen's three calls save the user three times.
        string playerfuwenstr = JsonMapper.ToJson(player1fuwenNum);
        loadscence.myuser.userdaokuangfw_num = playerfuwenstr;
        loadscence.mSaveUser(false);
    }

    /// <summary>
    /// Same placement as LoadPlayer0Fuwen for player1fuwenMemu, with bonuses applied to player
    /// index 1.
    /// </summary>
    public void LoadPlayer1Fuwen()
    {
        string str = loadscence.myuser.userdaokuangfw_num;
        if (str != "nullfw" && str != null)
        {
            int[] fuwennumber = JsonMapper.ToObject<int[]>(str);
            if (fuwennumber.Length > 0)
            {
                for (int i = 0; i < fuwennumber.Length; i++)
                {
                    for (int a = 0; a < showfuwen.Count; a++)
                    {

                        if (fuwennumber[i] == showfuwen[a].transform.GetComponent<fuwenbtn>().number)
                        {
                            Debug.Log(showfuwen[a].transform.GetComponent<fuwenbtn>().number);
                            showfuwen[a].transform.SetParent(player1fuwenMemu.transform.GetChild(i));
                            showfuwen[a].transform.SetSiblingIndex(2);
                            showfuwen[a].transform.GetComponent<RectTransform>().position = player1fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[a].transform.localScale = new Vector3(1, 1, 1);
                            Debug.Log(showfuwen[a].transform.GetComponent<fuwenbtn>().number);
                            player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = showfuwen[a].GetComponent<fuwenbtn>().des;
                            player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color = ShowFuWenColor(showfuwen[a].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(player1fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text, true, 1);
                            }
                        }
                    }
                    player1fuwenNum[i] = fuwennumber[i];
                }
            }
            PutOnFuWenT();
        }
    }

    //玩家三（雪姬）符文保存
    public void myPlayer2Fuwen()
    {
        for (int i = 0; i < player2fuwenMemu.transform.childCount; i++)
        {
            if (player2fuwenMemu.transform.GetChild(i).transform.childCount > 4)
            {
                player2fuwenNum[i] = player2fuwenMemu.transform.GetChild(i).transform.GetChild(2).GetComponent<fuwenbtn>().number;
            }
            else
            {
                player2fuwenNum[i] = -1;
            }
        }
        // Same scheme for player2fuwenMemu, written to userxuejifw_num.
        string playerfuwenstr = JsonMapper.ToJson(player2fuwenNum);
        loadscence.myuser.userxuejifw_num = playerfuwenstr;
        loadscence.mSaveUser(false);
    }

    /// <summary>
    /// Same placement for player2fuwenMemu, with bonuses applied to player index 2.
    /// </summary>
    public void LoadPlayer2Fuwen()
    {
        string str = loadscence.myuser.userxuejifw_num;
        if (str != "nullfw" && str != null)
        {
            int[] fuwennumber = JsonMapper.ToObject<int[]>(str);
            if (fuwennumber.Length > 0)
            {
                for (int i = 0; i < fuwennumber.Length; i++)
                {
                    for (int a = 0; a < showfuwen.Count; a++)
                    {
                        if (fuwennumber[i] == showfuwen[a].transform.GetComponent<fuwenbtn>().number)
                        {
                            showfuwen[a].transform.SetParent(player2fuwenMemu.transform.GetChild(i));
                            showfuwen[a].transform.SetSiblingIndex(2);
                            showfuwen[a].transform.GetComponent<RectTransform>().position = player2fuwenMemu.transform.GetChild(i).GetComponent<RectTransform>().position;
                            showfuwen[a].transform.localScale = new Vector3(1, 1, 1);
                            player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = showfuwen[a].GetComponent<fuwenbtn>().des;
                            player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().color = ShowFuWenColor(showfuwen[a].GetComponent<fuwenbtn>().colorstr);
                            if (isload == false)
                            {
                                SetFuWenAddValue(player2fuwenMemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text, true, 2);
                            }

                        }
                    }
                    player2fuwenNum[i] = fuwennumber[i];
                }
            }
            PutOnFuWenT();

        }
    }


    /// <summary>
    /// Takes the entry at child 2 of grid back to fuwenpanel with the mirrored scale and subtracts
    /// its bonus for each active player flag. The reparent must come before PutOnFuWenT, so the
    /// slot counts as empty and its label is cleared. Only the arrays of active players are saved
    /// here.
    /// </summary>
    public void TakeDownFuWen(GameObject grid)
    {
        GameObject fuwenGameobject = grid.transform.GetChild(2).gameObject;
        fuwenGameobject.transform.SetParent(fuwenpanel.transform);
        fuwenGameobject.transform.localScale = new Vector3(-1, 1, 1);
        if (GameSetting.bairenistrue)
        {
            SetFuWenAddValue(fuwenGameobject.transform.GetComponent<fuwenbtn>().des, false, 0);
        }
        if (GameSetting.daokuangistrue)
        {
            SetFuWenAddValue(fuwenGameobject.transform.GetComponent<fuwenbtn>().des, false, 1);
        }
        if (GameSetting.xuejiistrue)
        {
            SetFuWenAddValue(fuwenGameobject.transform.GetComponent<fuwenbtn>().des, false, 2);
        }
        PutOnFuWenT();
        if (GameSetting.bairenistrue)
        {
            myPlayer0Fuwen();
        }
        if (GameSetting.daokuangistrue)
        {
            myPlayer1Fuwen();
        }
        if (GameSetting.xuejiistrue)
        {
            myPlayer2Fuwen();
        }
        GameSetting.StartPlayerValue();
    }

    /// <summary>
    /// Places saved entries for all three players, then sets isload so later loads skip the bonus
    /// step, and finally calls GameSetting.StartPlayerValue.
    /// </summary>
    public void LoadPlayerFuWen()
    {
        LoadPlayer0Fuwen();
        LoadPlayer1Fuwen();
        LoadPlayer2Fuwen();
        isload = true;
        GameSetting.StartPlayerValue();
    }

    /// <summary>
    /// Splits des at '+' and adds or subtracts the number after it, depending on isputon, on the
    /// static total that matches the prefix and player. Player 0 maps to the numPlayer1_ fields, 1
    /// to numPlayer2_ and 2 to numPlayer3_. For example, FWdes[0].text + "+6" put on for player 1
    /// moves numPlayer2_MaxlifeValue from 20 to 26, and taking it down moves it back. Entries 4, 5
    /// and 6 change only their own player's skill field.
    /// </summary>
    public void SetFuWenAddValue(string des, bool isputon, int player)
    {
        string[] desarray = des.Split('+');
        // This local holds the text after '+'; it hides the static entry counter of the same name
        // and leaves that counter unchanged.
        string num = desarray[1];
        if (desarray[0] == FWdes[0].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_MaxlifeValue += int.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_MaxlifeValue += int.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_MaxlifeValue += int.Parse(num);
                }
            }
            else if (isputon == false)
            {
                if (player == 0)
                {
                    numPlayer1_MaxlifeValue -= int.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_MaxlifeValue -= int.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_MaxlifeValue -= int.Parse(num);
                }
            }
        }
        else if (desarray[0] == FWdes[1].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_lifeRecoverSpeed += float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_lifeRecoverSpeed += float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_lifeRecoverSpeed += float.Parse(num);
                }
            }
            else if (isputon == false)
            {
                if (player == 0)
                {
                    numPlayer1_lifeRecoverSpeed -= float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_lifeRecoverSpeed -= float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_lifeRecoverSpeed -= float.Parse(num);
                }
            }
        }
        else if (desarray[0] == FWdes[2].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_crossnumber += int.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_crossnumber += int.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_crossnumber += int.Parse(num);
                }
            }
            else if (isputon == false)
            {
                if (player == 0)
                {
                    numPlayer1_crossnumber -= int.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_crossnumber -= int.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_crossnumber -= int.Parse(num);
                }
            }
        }
        else if (desarray[0] == FWdes[3].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_wuditime += float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_wuditime += float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_wuditime += float.Parse(num);
                }
            }
            else if (isputon == false)
            {
                if (player == 0)
                {
                    numPlayer1_wuditime -= float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_wuditime -= float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_wuditime -= float.Parse(num);
                }
            }
        }
        else if (desarray[0] == FWdes[4].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_bairenskill += int.Parse(num);
                }
            }
            else if (isputon == false && player == 0)
            {
                    numPlayer1_bairenskill -= int.Parse(num);
            }
        }
        else if (desarray[0] == FWdes[5].text)
        {
            if (isputon == true)
            {
                if (player == 1)
                {
                    numPlayer2_daokuangskill += int.Parse(num);
                }
            }
            else if (isputon == false && player == 1)
            {
                    numPlayer2_daokuangskill -= int.Parse(num);
            }
        }
        else if (desarray[0] == FWdes[6].text)
        {
            if (isputon == true)
            {
                if (player == 2)
                {
                    numPlayer3_xuejiskill += int.Parse(num);
                }
            }
            else if (isputon == false && player == 2)
            {
                    numPlayer3_xuejiskill -= int.Parse(num);
            }
        }
        else if (desarray[0] == FWdes[7].text)
        {
            if (isputon == true)
            {
                if (player == 0)
                {
                    numPlayer1_skillRecoverSpeed += float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_skillRecoverSpeed += float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_skillRecoverSpeed += float.Parse(num);
                }
            }
            else if (isputon == false)
            {
                if (player == 0)
                {
                    numPlayer1_skillRecoverSpeed -= float.Parse(num);
                }
                if (player == 1)
                {
                    numPlayer2_skillRecoverSpeed -= float.Parse(num);
                }
                if (player == 2)
                {
                    numPlayer3_skillRecoverSpeed -= float.Parse(num);
                }
            }
        }
        debugmyvalue();
    }

    /// <summary>
    /// Logs the GameSetting fields with matching names, not the static totals kept in this class.
    /// </summary>
    public void debugmyvalue()
    {
        Debug.Log("Player1*************************************");
        Debug.Log(GameSetting.numPlayer1_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer1_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer1_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer1_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer1_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer1_bairenskill + "bairenskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player2*************************************");
        Debug.Log(GameSetting.numPlayer2_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer2_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer2_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer2_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer2_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer2_daokuangskill + "daokuangskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        Debug.Log("Player3*************************************");
        Debug.Log(GameSetting.numPlayer3_MaxlifeValue + "Maxlifevalue");
        Debug.Log(GameSetting.numPlayer3_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(GameSetting.numPlayer3_wuditime + "wuditime");
        Debug.Log(GameSetting.numPlayer3_crossnumber + "crossnumber");
        Debug.Log(GameSetting.numPlayer3_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(GameSetting.numPlayer3_xuejiskill + "xuejiskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
    }

    /// <summary>
    /// Puts every static total back to the same value as its field initializer. Bonuses accumulate
    /// on these statics, so calling this drops every applied bonus without changing the slot
    /// arrays.
    /// </summary>
    public void InitDate()//符文初始化时的初始值
    {
        numPlayer1_MaxlifeValue = 20;
        numPlayer1_lifeRecoverSpeed = 1.5f;
        numPlayer1_crossnumber = 10;
        numPlayer1_wuditime = 4;
        numPlayer1_bairenskill = 200;
        numPlayer1_skillRecoverSpeed = 0.5f;
        numPlayer2_MaxlifeValue = 20;
        numPlayer2_lifeRecoverSpeed = 1.5f;
        numPlayer2_crossnumber = 10;
        numPlayer2_wuditime = 4;
        numPlayer2_daokuangskill = 10;
        numPlayer2_skillRecoverSpeed = 0.5f;
        numPlayer3_MaxlifeValue = 20;
        numPlayer3_lifeRecoverSpeed = 1.5f;
        numPlayer3_crossnumber = 10;
        numPlayer3_wuditime = 4;
        numPlayer3_xuejiskill = 15;
        numPlayer3_skillRecoverSpeed = 0.5f;

    }


    //符文加成参数
    public static float numPlayer1_MaxlifeValue = 20;
    public static float numPlayer1_lifeRecoverSpeed = 1.5f;
    public static float numPlayer1_crossnumber = 10;
    public static float numPlayer1_wuditime = 4;
    public static float numPlayer1_bairenskill = 200;
    public static float numPlayer1_skillRecoverSpeed = 0.5f;
    public static float numPlayer2_MaxlifeValue = 20;
    public static float numPlayer2_lifeRecoverSpeed = 1.5f;
    public static float numPlayer2_crossnumber = 10;
    public static float numPlayer2_wuditime = 4;
    public static float numPlayer2_daokuangskill = 10;
    public static float numPlayer2_skillRecoverSpeed = 0.5f;
    public static float numPlayer3_MaxlifeValue = 20;
    public static float numPlayer3_lifeRecoverSpeed = 1.5f;
    public static float numPlayer3_crossnumber = 10;
    public static float numPlayer3_wuditime = 4;
    public static float numPlayer3_xuejiskill = 15;
    public static float numPlayer3_skillRecoverSpeed = 0.5f;

}
