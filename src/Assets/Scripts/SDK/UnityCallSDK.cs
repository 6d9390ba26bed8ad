/*
 * Persistent singleton that bridges the game and a native Android plugin. Outgoing requests are
 * short string codes sent through static AndroidJavaClass calls. Replies come back as "code|arg"
 * strings into SDKCallU3D, which dispatches on the code and runs the callback an earlier request
 * stored. When Package is 0, U3dCallSDK skips the plugin and feeds its own code straight back to
 * SDKCallU3D, so ad flows complete locally. The same object also preloads level sprites, runs the
 * play timer with its hint reminder, and regenerates stamina (_tili) over time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityCallSDK : MonoBehaviour
{
	/// <summary>
	/// Zero selects the local loopback path in U3dCallSDK, and any other value calls the Java
	/// plugin.
	/// </summary>
	public int Package;

	public static UnityCallSDK Instance;

	[HideInInspector]
	public bool isChanged = false;

	[HideInInspector]
	public bool isOpenFreeCoin = false;

	[HideInInspector]
	public bool hasShowRemove = false;

	public bool isEnglish;

	public SelectLevelItem _myItem;

	public Vector3 _upPos;

	public bool CanUseRemaind;

	/// <summary>
	/// Stored by Init and run when SDKCallU3D receives code 801 or 802.
	/// </summary>
	private Action InitAndroid;

	[SerializeField]
	public AllXmlData allXmlData;

	public int _zhangJie = 1;

	public int _guanqian = -1;

	[HideInInspector]
	public List<Sprite> sprite_01 = new List<Sprite>();

	[HideInInspector]
	public List<Sprite> sprite_02 = new List<Sprite>();

	[HideInInspector]
	public List<Sprite> sprite_03 = new List<Sprite>();

	[HideInInspector]
	public List<Sprite> sprite_04 = new List<Sprite>();

	[HideInInspector]
	public List<Sprite> sprite_05 = new List<Sprite>();

	[HideInInspector]
	public int _tili = 9999;

	[HideInInspector]
	public readonly bool isADsOpen = true;

	public bool isFirstLoginGame = true;

	public string ADs_price = string.Empty;

	public string Section_price = string.Empty;

	public string Version = string.Empty;

	public string companyName = "Example Games Ltd.";

	public Action cancleReactiveBanner;

	public Action reactiveBanner;

	public bool removeADs;

	private static AndroidJavaClass U3dPlugin = null;

	private const string SDK_JAVA_CLASS = "com.xstargame.sdk.U3dPlugin";

	private AndroidMessage messageJson;

	/// <summary>
	/// Pending asynchronous queries keyed by id. Each entry is called once by ThreadGetState and
	/// then removed.
	/// </summary>
	private static Dictionary<string, GetStateFunc> listEvent = new Dictionary<string, GetStateFunc>();

	[HideInInspector]
	public bool isLoading = false;

	private Action remindSuccess;

	private Action loadingSuccess;

	private Action zhangjieSuccess;

	private Action guanqiaSuccess;

	private Action _freeCoinSuccess;

	private Action _restartSuccess;

	private Action _doubleSuccess;

	public bool isReturnBack = false;

	public bool isInitSDK;

	private float tiliHuifu = 300f;

	/// <summary>
	/// Seconds left until the next stamina point while _tili is below 30. It restarts at 300.
	/// </summary>
	public float currentTiliTime = 300f;

	public bool timeStart;

	public bool timePause;

	[HideInInspector]
	public float _restoreStartTime;

	[HideInInspector]
	public int totalTime;

	/// <summary>
	/// Ensures the reminder effect spawns only once per multiple of remindTimeDelta, even though
	/// totalTime holds the same whole-second value for many frames.
	/// </summary>
	private bool _isRemaind = true;

	/// <summary>
	/// Must be nonzero, because TimeTick takes totalTime modulo this value every frame.
	/// </summary>
	public int remindTimeDelta = 30;

	private float myTime = 0f;

	public int OpenVectoryPanelCount = 0;

	private static Dictionary<string, int> bm;

	public delegate void GetStateFunc(AndroidMessage _messageJson);

	public void StartToMaxLevel()
	{
		Invoke("ReturnNewLevelPos", 0.4f);
	}

	private void ReturnNewLevelPos()
	{
		// The max level is stored per chapter under "max" plus the chapter number, and defaults to
		// 1.
		int maxLevel = PlayerPrefs.GetInt("max" + Instance._zhangJie, 1);
		if (maxLevel >= 1)
		{
			// Advances the selected item's level by 15, wrapping within 1..90. For example, 80
			// becomes 95 % 90 = 5, and 75 becomes 0, which maps to 90.
			int level = (SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.SelectedItem.GetComponent<SelectLevelItem>()._currentLevel + 15) % 90;
			level = (level != 0) ? level : 90;
			SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.SelectedItem.GetComponent<SelectLevelItem>()._currentLevel = level;
			SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.hisID = 0;
			SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.UpdateNumByItem(SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.SelectedItem.GetComponent<SelectLevelItem>());
			// The circle menu is first re-numbered from the shifted item, and only then does the
			// jump to maxLevel start.
			StartCoroutine(SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.JumpToNum(maxLevel));
		}
	}

	public void Init(Action init)
	{
		Debug.Log("初始化完成");
		InitAndroid = init;
		// With Package 0, U3dCallSDK turns "800" into "802|0", so SDKCallU3D marks the SDK
		// initialized and runs init within this call.
		U3dCallSDK("800");
		U3dCallSDK(ADsID.Age);
	}

	private IEnumerator InitXml()
	{
		allXmlData = new AllXmlData();
		allXmlData.AllXmlDatas();
		yield return null;
	}

	public void GetCompanyName(string _companyName)
	{
		companyName = _companyName;
	}

	private void Awake()
	{
		Debug.Log("UnityCallSDK-----Awake");
		// A second instance destroys itself before touching Instance, so the first one keeps its
		// state across scene loads.
		if (Instance != null && Instance != this)
		{
			UnityEngine.Object.Destroy(gameObject);
			return;
		}
		Application.targetFrameRate = 60;
		Instance = this;
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		StartCoroutine("InitXml");
		// Loads sprites 1..90 from each of the five Resources folders 1/ to 5/, so index i holds
		// file i+1.
		for (int i = 0; i < 90; i++)
		{
			sprite_01.Add(Resources.Load<Sprite>("1/" + (i + 1)));
			sprite_02.Add(Resources.Load<Sprite>("2/" + (i + 1)));
			sprite_03.Add(Resources.Load<Sprite>("3/" + (i + 1)));
			sprite_04.Add(Resources.Load<Sprite>("4/" + (i + 1)));
			sprite_05.Add(Resources.Load<Sprite>("5/" + (i + 1)));
		}
		Debug.Log("初始化体力");
		PlayerPrefs.SetInt("tili", 9000000);
		_tili = PlayerPrefs.GetInt("tili", 9000000);
		if (_tili < 30)
		{
			string value = PlayerPrefs.GetString("lastCloseTime", DateTime.Now.ToString());
			DateTime lastCloseTime = Convert.ToDateTime(value);
			TimeSpan timeSpan = DateTime.Now.Subtract(lastCloseTime);
			int seconds = (int)timeSpan.TotalSeconds;
			// Offline regeneration grants one point per 300 seconds since the last close, clamped
			// to 0..30. For example, 10 points plus 1000 seconds away gives 10 + 3 = 13.
			_tili += seconds / 300;
			_tili = Mathf.Clamp(_tili, 0, 30);
		}
		PlayerPrefs.SetInt("lock1", 1);
		PlayerPrefs.SetInt("zhangjieLock1", 1);
		Debug.Log("解锁全部关卡");
	}

	private void OnDestroy()
	{
		// Saves stamina and the close time that Awake uses for offline regeneration, and resets
		// the interstitial counter.
		PlayerPrefs.SetInt("tili", _tili);
		PlayerPrefs.SetString("lastCloseTime", DateTime.Now.ToString());
		PlayerPrefs.SetInt("InsertNum", 0);
	}

	private void Update()
	{
		TimeTick();
		TiliTimeTick();
		if (Input.GetKeyDown(KeyCode.X))
		{
			SDKCallU3D("801|1");
		}
		// Keyboard shortcuts while M is held: digits 1 to 7 feed codes 51 to 57 straight into
		// SDKCallU3D as if the plugin had replied, and C erases all PlayerPrefs.
		if (Input.GetKey(KeyCode.M))
		{
			if (Input.GetKeyDown(KeyCode.Alpha1))
			{
				SDKCallU3D("51|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha2))
			{
				SDKCallU3D("52|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha3))
			{
				SDKCallU3D("53|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha4))
			{
				SDKCallU3D("54|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha5))
			{
				SDKCallU3D("55|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha6))
			{
				SDKCallU3D("56|0");
			}
			if (Input.GetKeyDown(KeyCode.Alpha7))
			{
				SDKCallU3D("57|0");
			}
			if (Input.GetKeyDown(KeyCode.C))
			{
				PlayerPrefs.DeleteAll();
			}
		}
	}

	private void TiliTimeTick()
	{
		if (_tili < 30)
		{
			// Counts down in frame time. When the countdown reaches 0.5 seconds or less, it adds
			// one point and restarts at 300.
			if (currentTiliTime <= 0.5f)
			{
				currentTiliTime = 300f;
				_tili++;
			}
			else
			{
				currentTiliTime -= Time.deltaTime;
			}
		}
	}

	public void StartJishi()
	{
		totalTime = 0;
		// totalTime is measured from this moment. It is not rebased on ContinueJishi, so time
		// spent paused still counts once ticking resumes.
		_restoreStartTime = Time.time;
		timeStart = true;
		timePause = false;
	}

	public void PauseJishi()
	{
		timePause = true;
	}

	public void ContinueJishi()
	{
		timePause = false;
	}

	private void TimeTick()
	{
		if (timeStart && !timePause)
		{
			totalTime = (int)(Time.time - _restoreStartTime);
			// Formats whole seconds as mm:ss. For example, 125 becomes "02:05".
			SingletonMono<UIRoot>.Instance._timeText.text = (totalTime / 60).ToString().PadLeft(2, '0') + ":" + (totalTime % 60).ToString().PadLeft(2, '0');
		}
		// With remindTimeDelta 30, the effect spawns at second 30, the flag rearms at second 31,
		// and it spawns again at 60. It only spawns if a Button_Remind object is found.
		if (totalTime > 0 && totalTime % remindTimeDelta == 0 && _isRemaind)
		{
			_isRemaind = false;
			GameObject remindButton = GameObject.Find("Button_Remind");
			if (remindButton != null)
			{
				Debug.Log("提醒一次 提示按钮");
				GameObject effect = UnityEngine.Object.Instantiate(SingletonMono<UIRoot>.Instance._remaindEffect);
				effect.transform.SetParent(remindButton.transform);
				effect.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			}
		}
		else if (totalTime % remindTimeDelta != 0)
		{
			_isRemaind = true;
		}
	}

	public static void U3dCallSDK(string funcName, params object[] obj)
	{
		if (Instance.Package == 0)
		{
			// Local loopback path: replies with the same code and argument 0, except "800", which
			// becomes "802|0".
			Instance.SDKCallU3D((funcName == "800") ? "802|0" : (funcName + "|0"));
			return;
		}
		Debug.Log(funcName + "         检查-------");
		try
		{
			string text = string.Empty;
			if (obj != null && obj.Length > 0)
			{
				for (int i = 0; i < obj.Length; i++)
				{
					text = text + obj[i] + ",";
				}
			}
			if (U3dPlugin == null)
			{
				U3dPlugin = new AndroidJavaClass(SDK_JAVA_CLASS);
			}
			if (U3dPlugin == null)
			{
				Debug.Log("not find java classcom.xstargame.sdk.U3dPlugin");
				return;
			}
			string arg1 = "strNull";
			string arg2 = "strNull";
			// Only one or two arguments are forwarded. With none, or with more than two, both Java
			// arguments stay "strNull".
			if (obj != null && obj.Length == 1)
			{
				arg1 = obj[0].ToString();
			}
			else if (obj != null && obj.Length == 2)
			{
				arg1 = obj[0].ToString();
				arg2 = obj[1].ToString();
			}
			U3dPlugin.CallStatic("U3dCallIOS", funcName, arg1, arg2);
		}
		catch (Exception ex)
		{
			// Any failure, such as the Java class not being available, is logged and swallowed, so
			// callers get no reply.
			Debug.Log("not find func" + ex);
		}
	}

	public static void UnitySendMessage(string type, string content, string temp = "game_progress", string arg1 = "", string arg2 = "")
	{
	}

	private static void test()
	{
		Debug.Log(" 测试");
	}

	public static string[] U3dCallSDKReturnString(string funcName, params object[] obj)
	{
		try
		{
			Debug.Log("abc 查询状态： " + funcName);
			if (U3dPlugin == null)
			{
				U3dPlugin = new AndroidJavaClass(SDK_JAVA_CLASS);
			}
			string arg1 = "strNull";
			string arg2 = "strNull";
			if (obj != null && obj.Length == 1)
			{
				arg1 = obj[0].ToString();
			}
			else if (obj != null && obj.Length == 2)
			{
				arg1 = obj[0].ToString();
				arg2 = obj[1].ToString();
			}
			// The Java side returns a comma-separated string. Callers check field 0, and the ad
			// methods proceed only on "1" or "3".
			return U3dPlugin.CallStatic<string>("U3dCallIOSBackString", funcName, arg1, arg2).Split(',');
		}
		catch (Exception)
		{
			Debug.Log("not find func");
			// On failure the result is the single field "0", so the ad methods that check state
			// skip their request.
			return "0".Split(',');
		}
	}

	/// <summary>
	/// Same call as U3dCallSDKReturnString. It is used here to fetch the price fields for a product
	/// id.
	/// </summary>
	public static string[] GetPrice(string _id, params object[] obj)
	{
		try
		{
			Debug.Log("abc 查询状态： " + _id);
			if (U3dPlugin == null)
			{
				U3dPlugin = new AndroidJavaClass(SDK_JAVA_CLASS);
			}
			string arg1 = "strNull";
			string arg2 = "strNull";
			if (obj != null && obj.Length == 1)
			{
				arg1 = obj[0].ToString();
			}
			else if (obj != null && obj.Length == 2)
			{
				arg1 = obj[0].ToString();
				arg2 = obj[1].ToString();
			}
			return U3dPlugin.CallStatic<string>("U3dCallIOSBackString", _id, arg1, arg2).Split(',');
		}
		catch (Exception)
		{
			Debug.Log("not find func");
			return "0".Split(',');
		}
	}

	public static void SendQueryStateID(string _id, GetStateFunc _callBackEvent)
	{
		if (listEvent.ContainsKey(_id))
		{
			// Registering the same id again replaces the pending callback, so only the latest
			// caller is notified.
			listEvent[_id] = _callBackEvent;
		}
		else
		{
			listEvent.Add(_id, _callBackEvent);
		}
		try
		{
			// Two empty strings are always sent, so the Java call receives "" rather than
			// "strNull" for both arguments.
			string[] args = new string[2]
			{
				string.Empty,
				string.Empty
			};
			if (U3dPlugin == null)
			{
				U3dPlugin = new AndroidJavaClass(SDK_JAVA_CLASS);
			}
			if (U3dPlugin == null)
			{
				Debug.Log("not find java classcom.xstargame.sdk.U3dPlugin");
				return;
			}
			string arg1 = "strNull";
			string arg2 = "strNull";
			if (args != null && args.Length == 1)
			{
				arg1 = args[0].ToString();
			}
			else if (args != null && args.Length == 2)
			{
				arg1 = args[0].ToString();
				arg2 = args[1].ToString();
			}
			U3dPlugin.CallStatic<string>("getAndRe", _id, arg1, arg2);
		}
		catch (Exception)
		{
			Debug.LogError("发送查询状态id 出错");
		}
	}

	public void ThreadGetState(string message)
	{
		Debug.Log("收到的Json " + message + " ? " + message);
		// The message is JSON whose id selects the pending callback. That callback runs once and
		// its entry is removed, so a repeated reply for the same id is logged as an error.
		messageJson = JsonUtility.FromJson<AndroidMessage>(message);
		if (listEvent.ContainsKey(messageJson.id))
		{
			listEvent[messageJson.id](messageJson);
			listEvent.Remove(messageJson.id);
		}
		else
		{
			Debug.LogError("异步查询状态 出错");
		}
	}

	public void QuitGame()
	{
		if (isADsOpen)
		{
			// While isADsOpen is set, quitting goes through the plugin's QuitGame code instead of
			// Application.Quit.
			U3dCallSDK(ADsID.QuitGame);
		}
		else
		{
			Application.Quit();
		}
	}

	public void CloseBanner()
	{
	}

	public void OpenBanner()
	{
	}

	public void InsertAD_01()
	{
	}

	public void InsertAD_02()
	{
		if (!isADsOpen)
		{
			return;
		}
		if (removeADs)
		{
			return;
		}
	}

	public void InsertAD_03(Action _success)
	{
		if (!isADsOpen)
		{
			return;
		}
		// The callback is stored before the state check, so it is replaced even when no ad is
		// available.
		remindSuccess = _success;
		string[] state = U3dCallSDKReturnString(ADsID.InsertAD_03);
		if (state[0] == "1" || state[0] == "3")
		{
			// The loading overlay shows while the ad runs. SDKCallU3D hides it again on code 51,
			// 12 or 115.
			SingletonMono<UIRoot>.Instance.loading_new.SetActive(true);
			U3dCallSDK(ADsID.InsertAD_03);
		}
	}

	public void InsertAD_08(Action _loadingSuccess)
	{
		loadingSuccess = _loadingSuccess;
		Debug.Log("loading 结束");
		// Runs the loading callback immediately, without waiting on StartLoading.
		loadingSuccess();
	}

	private void LoadingProtect()
	{
		Instance.isLoading = false;
		CancelInvoke("LoadingProtect");
	}

	public void JiesuoZhangjie(Action _success)
	{
		UnitySendMessage("5", _zhangJie.ToString());
		zhangjieSuccess = _success;
		// The ad view is counted only when code 54 comes back, in NewZhangjieSuccess.
		U3dCallSDK("54");
	}

	public void KaiPing()
	{
		string[] state = U3dCallSDKReturnString("103");
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK("103");
		}
	}

	public void InformationBoard()
	{
		string[] state = U3dCallSDKReturnString("132");
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK("132");
		}
	}

	/// <summary>
	/// Shares the state-check pattern of the other ad requests: store the callback, query the
	/// state, and send the code only when field 0 is "1" or "3". Replies arrive as case 3 or 53 in
	/// SDKCallU3D.
	/// </summary>
	public void JiesuoGuanqia(Action _success)
	{
		guanqiaSuccess = _success;
		string[] state = U3dCallSDKReturnString(ADsID.JiesuoGuanqia);
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK(ADsID.JiesuoGuanqia);
		}
	}

	public void FreeCoinsADs(Action _success)
	{
		_freeCoinSuccess = _success;
		string[] state = U3dCallSDKReturnString("55");
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK("55");
		}
	}

	public void RestartInsertADs(Action _success)
	{
		_restartSuccess = _success;
		string[] state = U3dCallSDKReturnString("13");
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK("13");
		}
	}

	public void DoubleRewardADs(Action _success)
	{
		_doubleSuccess = _success;
		string[] state = U3dCallSDKReturnString("56");
		if (state[0] == "1" || state[0] == "3")
		{
			U3dCallSDK("56");
		}
	}

	public void SDKCallU3D(string s)
	{
		Debug.Log("ABCDE  收到消息：" + s);
		if (string.IsNullOrEmpty(s))
		{
			return;
		}
		// Only the part before the first '|' selects the case, and unknown codes are ignored.
		string[] parts = s.Split('|');
		switch (parts[0])
		{
		case "801":
		case "802":
			isInitSDK = true;
			if (InitAndroid != null)
			{
				InitAndroid();
			}
			KaiPing();
			break;
		case "150":
			if (reactiveBanner != null)
			{
				reactiveBanner();
			}
			break;
		case "1":
			if (!isReturnBack)
			{
				SingletonMono<UIRoot>.Instance.buySuccess.SetActive(true);
			}
			// The remove-ads purchase is stored both in PlayerPrefs and in the flag that
			// InsertAD_02 checks. The success panel is skipped when isReturnBack is set.
			PlayerPrefs.SetInt("removeADs", 1);
			removeADs = true;
			UnitySendMessage("11", string.Empty);
			break;
		case "113":
			isLoading = false;
			break;
		case "114":
			SingletonMono<UIRoot>.Instance._ADBreak.SetActive(false);
			break;
		case "51":
			SingletonMono<UIRoot>.Instance.loading_new.SetActive(false);
			SingletonMono<UIRoot>.Instance.UI_Remaind.SetActive(false);
			// A reminder ad reward grants the hint and also allows free repeated use of the
			// reminder for the rest of this level.
			VectoryCheck.instance.RemindSuccess();
			VectoryCheck.instance.canFreeUseRemaind = true;
			SingletonMono<UIRoot>.Instance._showMessage.ShowText("观看视频后本关可多次使用！");
			break;
		case "54":
			NewZhangjieSuccess(_zhangJie);
			break;
		case "115":
			SingletonMono<UIRoot>.Instance.loading_new.SetActive(false);
			SingletonMono<UIRoot>.Instance._ADBreak.SetActive(false);
			break;
		case "3":
		case "53":
			if (guanqiaSuccess != null)
			{
				guanqiaSuccess();
			}
			// Level unlock runs the stored callback if there is one, then broadcasts UnLockLevel
			// and hides the unlock panel.
			Messager.Broadcast(GameEvent.UnLockLevel);
			SingletonMono<UIRoot>.Instance.selectPanel._解锁关卡.SetActive(false);
			break;
		case "10":
			SingletonMono<UIRoot>.Instance.resumeSuccess.SetActive(true);
			isReturnBack = false;
			break;
		case "11":
			SingletonMono<UIRoot>.Instance.payDefault.SetActive(true);
			isReturnBack = false;
			break;
		case "12":
			SingletonMono<UIRoot>.Instance.loading_new.SetActive(false);
			break;
		case "13":
			if (_restartSuccess != null)
			{
				_restartSuccess();
			}
			break;
		case "55":
			if (_freeCoinSuccess != null)
			{
				_freeCoinSuccess();
			}
			break;
		case "56":
			if (_doubleSuccess != null)
			{
				_doubleSuccess();
			}
			break;
		}
	}

	private void NewZhangjieSuccess(int _zhangjie)
	{
		Debug.Log(_zhangJie + " +解锁的章节");
		// Counts ad views per chapter under keys like "2_ADsTime" and shows progress as n/3.
		int adsTime = PlayerPrefs.GetInt(_zhangJie + "_ADsTime", 0);
		PlayerPrefs.SetInt(_zhangJie + "_ADsTime", adsTime + 1);
		SingletonMono<UIRoot>.Instance.selectPanel._lockPrograss.text = adsTime + 1 + "/3";
		Debug.LogError("my专属测试log------" + adsTime);
		// The third view unlocks the chapter and its first level, numbered (chapter - 1) * 90 + 1.
		// For chapter 2 that sets lock91.
		if (adsTime + 1 >= 3)
		{
			PlayerPrefs.SetInt("zhangjieLock" + _zhangjie, 1);
			Debug.LogError("3次了应该开章节了吧");
			PlayerPrefs.SetInt("lock" + ((_zhangjie - 1) * 90 + 1), 1);
			// The chapter unlock panel is hidden only when a success callback was stored by
			// JiesuoZhangjie.
			if (zhangjieSuccess != null)
			{
				zhangjieSuccess();
				SingletonMono<UIRoot>.Instance.selectPanel._章节解锁.SetActive(false);
				Debug.LogError("章节开开开，开啊！！！！！！！！！");
			}
		}
	}

	private void myTest()
	{
		Debug.Log("准备结束");
		isLoading = false;
	}

	/// <summary>
	/// Re-checks isLoading every 0.3 seconds by nesting another StartLoading, then runs
	/// loadingSuccess once the flag clears. StopAllCoroutines also stops every other coroutine on
	/// this object.
	/// </summary>
	private IEnumerator StartLoading()
	{
		myTime += 0.3f;
		yield return new WaitForSeconds(0.3f);
		if (isLoading)
		{
			yield return StartLoading();
			yield break;
		}
		Debug.Log("loading 结束");
		loadingSuccess();
		GC.Collect();
		StopAllCoroutines();
		yield return 0;
	}

	private void OnApplicationQuit()
	{
		StopAllCoroutines();
		CancelInvoke();
	}

	public string getString(int type, string content)
	{
		// Joins type and content with a comma, for example 5 and "x" become "5,x".
		return type + "," + content;
	}
}

/// <summary>
/// Plugin request codes. Some of them match cases in SDKCallU3D, such as 51 (reminder reward) and
/// 53 (level unlock).
/// </summary>
internal class ADsID
{
	public static readonly string DontOpen = "暂不开放";

	public static readonly string QuitGame = "111";

	public static readonly string OpenBanner = "104";

	public static readonly string OpenBanner_01 = "126";

	public static readonly string OpenBanner_02 = "128";

	public static readonly string OpenBanner_03 = "129";

	public static readonly string CloseBanner = "112";

	public static readonly string InsertAD_02 = "114";

	public static readonly string RemoveADs = "1";

	public static readonly string Share = "4";

	public static readonly string Pingjie = "5";

	public static readonly string InsertAD_03 = "51";

	public static readonly string Zhangjie = "2";

	public static readonly string Zhangjie3 = "6";

	public static readonly string Zhangjie4 = "7";

	public static readonly string Zhangjie5 = "8";

	public static readonly string ADsDefault = "9";

	public static readonly string RebackBuy = "10";

	public static readonly string PayDefault = "11";

	public static readonly string JiesuoGuanqia = "53";

	public static readonly string Version = "200";

	public static readonly string levelEnd = "12";

	public static readonly string InsertAD_08 = "113";

	public static readonly string GengDuoJingCai = "902";

	public static readonly string Age = "904";

	public static readonly string AgeClose = "905";

	public static readonly string Iphone = "100";

	public static readonly string InterstitialAD_JieSuan = "119";

	public static readonly string InterstitialAD_Again = "121";

	public static readonly string InterstitialAD_WanChengLevel = "122";
}
