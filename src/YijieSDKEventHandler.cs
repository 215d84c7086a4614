using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// SDK具体实现的类
/// </summary>


public class YijieSDKEventHandler : MonoBehaviour
{
	const string LOGIN_TYPE_QQ = "1";
	const string LOGIN_TYPE_WeiXin = "2";
	const string LOGIN_TYPE_LOCAL = "3";

	public const string AndroidObjName = "SDKCallback";
	public const string PayCallbackUrl = "http://203.0.113.10:8080/thinkphp/index.php/Home/Index/cubecatyijiepayresult";
	public const string PayConfirmUrl = "http://203.0.113.10:8080/thinkphp/index.php/Home/Index/CubeCatInquirePayComplete";

	YijieUserInfo _userInfo;

	public static bool hasLogined = false;
	bool isManualLogin = false;
	bool gotPayResult = false;
	#region dllImport
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onInit(IntPtr context);
	//onInit_listener
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onInit_listener(IntPtr context, string gameObject, string listener);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onExit(IntPtr context);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onExitWithUI(IntPtr context, string gameObject, string runtimeScriptMethod);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void pay(IntPtr context, string id, string gameObject, string runtimeScriptMethod);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern int isPaid(IntPtr context, string id);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void viewMoreGames(IntPtr context);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern int isMusicEnabled(IntPtr context);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onPause(IntPtr context);
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void onResume(IntPtr context);
	//setPaid
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void setPaid(IntPtr context, string id);
	//extend
	[DllImport("sfunityoffline")]//第三方依赖的动态库
	private static extern void extend(IntPtr context, string data, string gameObject, string listener);
	
	#endregion


	public class YijieUserInfo
	{
		public string gameRoleID;
		public string gameRoleName;
		public string gameRoleGender;	//性别
		public string pictureSmall;		//玩家头像
		public string pictureLarge;		//玩家头像
		public int userType;			//玩家类型
		public string gameRoleLevel;	//玩家等级
		public string zoneId;			//区服
		public string zoneName;			//区服名称
	}

	static YijieSDKEventHandler _instance = null;
	public static YijieSDKEventHandler Instance
	{
		get
		{
			return _instance;
		}
	}


	public YijieUserInfo UserInfo
	{
		get{
			return _userInfo;
		}
	}
	
	void Awake(){
		if(_instance != null)
		{
			UnityEngine.Object.Destroy(gameObject);
			return;
		}
		
		_instance = this;
		
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start () {
	}
	public void GetUserID()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("getUserId");
			}
		}

	}
	public void OnLogin(){
		showLog("yijie","OnLogin!!!");

		using(AndroidJavaClass cls_UnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject obj_Activity = cls_UnityClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
			}
		
		}
	}

	public void OnLoginout()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
			}
		}
	}

	public void SetRoleData(YijieUserInfo yijieUserInfo)
	{
		_userInfo = yijieUserInfo;
		print ("SetRoleData!!!!");
		TDGAAccount.SetAccount ( yijieUserInfo.gameRoleID );

		hasLogined = true;
		TouchToStartLabelController tscr = FindObjectOfType<TouchToStartLabelController>();
		
		if( tscr ){
			if( ProcessingPanel.instance != null ) 
				ProcessingPanel.instance.Hide();	
			tscr.EnableTouchScreen();	
		}
	}


	public void UpdateRoleData(int lev)
	{
	}
	
	public bool IsMusicEnable()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				int isEnable = isMusicEnabled(jo.GetRawObject());
			
				if(isEnable == 1){
					return true;
				}else{
					return false;
				}
			}
		}
	}
	
    public void OnPay(string productID, int price=0)
    {
		//生成cpparam
		DateTime dt = System.DateTime.Now;
		string curCpParam = string.Format("{0:yyyyMMddHHmmss}", dt) + "_" + productID;

		print("curCpParam==="+curCpParam);
		#if UNITY_ANDROID
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				pay(jo.GetRawObject(), productID, AndroidObjName, "PayResult");
				
			}
		}
		#endif

		PlayerPrefs.SetString(curCpParam, productID);
		SDKCallback.instance.curCpparam = curCpParam;

    }

	private int GetProductPrice(string productID)
	{
		if(productID == "4")
        {
            return Config.Instance.GetDiscountJson(false)[0].price;
        }
        if(productID == "5")
        {
            return Config.Instance.GetDiscountJson(false)[1].price;
        }

		switch(productID)
		{
		case "0":
			return ShopItemAssets.PRICE_RUBY_PACK_1;
		case "1":
			return ShopItemAssets.PRICE_RUBY_PACK_2;
		case "2":
			return ShopItemAssets.PRICE_RUBY_PACK_3;

		case "11":
			return ShopItemAssets.PRICE_RUBY_PACK_4;
		case "12":
			return ShopItemAssets.PRICE_RUBY_PACK_5;
		case "3":
			return ShopItemAssets.UnlockAllBallPrice;
		default:
			return 6;
		}
	}

	private string GetProductName(string productID)
	{
		switch(productID)
		{
		case "0":
			return LocalizationManager.dictionary["item_ruby_name_1"];
		case "1":
			return LocalizationManager.dictionary["item_ruby_name_2"];
		case "2":
			return LocalizationManager.dictionary["item_ruby_name_3"];

		case "11":
			return LocalizationManager.dictionary["item_revive_name"];
		case "12":
			return LocalizationManager.dictionary["item_time_name"];
		case "4":
			return "优惠包";
		case "5":
			return "优惠包";
		case "3":
			return "解锁所有猫球";
		default:
			return string.Empty;
		}
	}
	private int GetProductNum(string productID)
	{
		switch(productID)
		{
		case "0":
			return ShopItemAssets.RUBY_NUM_RUBY_PACK_1;
		case "1":
			return ShopItemAssets.RUBY_NUM_RUBY_PACK_2;
		case "2":
			return ShopItemAssets.RUBY_NUM_RUBY_PACK_3;

		case "11":
			return ShopItemAssets.RUBY_NUM_RUBY_PACK_4;
		case "12":
			return ShopItemAssets.RUBY_NUM_RUBY_PACK_5;
		case "4":
			return 1;
		case "3":
			return 1;
		default:
			return 1;
		}
	}
	 //支付后台验证
	IEnumerator GetPayComlete(string cpParam, Action onSuc, Action onFailed)
	{
		int timer = 0;
		string wStr = string.Empty;
		 
		gotPayResult = false;
		if( ProcessingPanel.instance != null ) 
			ProcessingPanel.instance.Show();	
		WWW m_WWW;
		while( timer < 1800 )
		{
			timer++;
			WWWForm form = new WWWForm ();
			form.AddField("cpparam", cpParam);
			
			m_WWW =new WWW (PayConfirmUrl,form);
			yield return m_WWW;
			wStr = m_WWW.text;
			LitJson.JsonData jd = LitJson.JsonMapper.ToObject(wStr);

			if(wStr.Contains("complete")&&jd["complete"].ToString()=="1")
			{
				onSuc();
				if( ProcessingPanel.instance != null ) 
					ProcessingPanel.instance.Hide();	
				yield break;
			}
			if(timer > 300)
			{
				Debug.Log("支付失败！");
				if( ProcessingPanel.instance != null ) 
				ProcessingPanel.instance.Hide();	
			}
		}
	}

	private void showLog(string title,string message)
	{
		Debug.Log ("title: " + title + ", message: " + message);
	}
	
	//let user see exit UI to exit
	public void OnExit()
	{
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				onExitWithUI(jo.GetRawObject(),AndroidObjName,"ExitResult");
			}
		}
	}


	public string GetChannelId(){
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				//获取渠道ID
				return jo.Call<string>("getChannelId");
			}
		}
	}


}
