// The engine's part: builds the scene that the game's scripts expect, runs frames and calls the SDK handler as the game's other scripts do.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The handler is added last in Scene.Sdk, so the callback, panel and label objects already exist
// when AddComponent sends its Awake and OnEnable.
var sdk = Scene.Sdk();
var tabs = Scene.Tabs();
var effect = Scene.Effect();
// Five frames of 0.02 s each. The first frame sends Start to every component added so far, so the
// tabs are set up before the click.
PlayerLoop.Run(0.1f);
tabs.tabs[1].Click();
// Another 25 frames let the frame-driven work started by the click run out.
PlayerLoop.Run(0.5f);
Console.WriteLine("selected tab: " + tabs.CurrentIndex);
for (int i = 0; i < tabs.tabs.Length; i++)
	Console.WriteLine($"tab {i}: scale {tabs.tabs[i].transform.localScale.x}, page x {tabs.pages[i].transform.localPosition.x}");
Console.WriteLine("cursor x: " + tabs.cursor.transform.position.x);
// The two runs add up to twice destroyTimer in total. The first run checks emission, and the
// second checks whether the effect object was deactivated.
PlayerLoop.Run(effect.destroyTimer);
Console.WriteLine("effect emits after destroyTimer: " + effect.GetComponentsInChildren<ParticleSystem>().Any(p => p.enableEmission));
PlayerLoop.Run(effect.destroyTimer);
Console.WriteLine("effect put away after twice that: " + !effect.gameObject.activeSelf);

sdk.SetRoleData(new YijieSDKEventHandler.YijieUserInfo { gameRoleID = "role1" });
// FindObjectOfType looks only at active objects, so this would be null if the label were inactive.
var label = UnityEngine.Object.FindObjectOfType<TouchToStartLabelController>();
Console.WriteLine($"logged in: {YijieSDKEventHandler.hasLogined}, touch enabled: {label.isTouchEnabled}, panel hidden: {!ProcessingPanel.instance.gameObject.activeSelf}");
Console.WriteLine("music: " + sdk.IsMusicEnable());
Console.WriteLine("channel: " + sdk.GetChannelId());
sdk.GetUserID();
sdk.OnLogin();
sdk.OnPay("0");
// OnPay leaves its cpparam on the callback, and the same string is then used as the PlayerPrefs
// key.
string cpparam = SDKCallback.instance.curCpparam;
Console.WriteLine($"cpparam: {cpparam}, PlayerPrefs: {PlayerPrefs.GetString(cpparam)}");
sdk.OnExit();

// The scene, as a scene file would hold it.
public static class Scene {
	/// <summary>
	/// Builds the objects the SDK handler works beside and returns the handler.
	/// </summary>
	public static YijieSDKEventHandler Sdk() {
		var sdkObject = new GameObject(YijieSDKEventHandler.AndroidObjName);
		sdkObject.AddComponent<SDKCallback>();
		new GameObject("ProcessingPanel").AddComponent<ProcessingPanel>();
		new GameObject("TouchToStartLabel").AddComponent<TouchToStartLabelController>();
		return sdkObject.AddComponent<YijieSDKEventHandler>();
	}
	public static TabController Tabs() {
		var tabs = new GameObject("Tabs").AddComponent<TabController>();
		tabs.tabs = new Button[3];
		tabs.pages = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			var tab = new GameObject("Tab" + i);
			// The tabs sit at x 0, 100 and 200. The tab test expects the cursor at 200 after tab 2
			// is chosen.
			tab.transform.localPosition = new Vector3(100 * i, 0, 0);
			// Each tab gets an Image before its Button. The tab tests check that Image's color.
			tab.AddComponent<Image>();
			tabs.tabs[i] = tab.AddComponent<Button>();
			tabs.pages[i] = new GameObject("Page" + i);
		}
		tabs.cursor = new GameObject("Cursor");
		return tabs;
	}
	public static SelfDestroyCoroutine Effect() {
		var effect = new GameObject("Effect");
		for (int i = 0; i < 2; i++)
			new GameObject("Particles" + i).AddComponent<ParticleSystem>().transform.parent = effect.transform;
		return effect.AddComponent<SelfDestroyCoroutine>();
	}
}
