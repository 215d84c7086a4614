/*
 * Runs the game scripts against the engine classes in stubs. One SDK scene, built by a static
 * field before any test, is shared by all tests, while the tab and effect tests build fresh
 * objects and drive them with PlayerLoop.Run. The object list, coroutines, Time.time, PlayerPrefs
 * and Console.Out are all static, so tests run one at a time and can see each other's objects.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameScriptTests {
	static readonly YijieSDKEventHandler sdk = Scene.Sdk();
	// Builds the scene before the first test, whichever runs first.
	static GameScriptTests() { }

	[DllImport("libc")]
	static extern int setenv(string name, string value, int overwrite);

	/// <summary>
	/// Restores the previous writer even if the action throws, so later output is not swallowed.
	/// </summary>
	static string Logged(Action action) {
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	[Fact]
	public void EffectStopsEmissionThenRecyclesEachTimeItIsEnabled() {
		var effect = Scene.Effect();
		var particles = effect.GetComponentsInChildren<ParticleSystem>();
		Assert.Equal(2, particles.Length);
		// After re-enabling, the same timing must hold again: still emitting at 0.9 s, stopped but
		// active at 1.1 s, deactivated by 2.1 s.
		for (int n = 0; n < 2; n++) {
			PlayerLoop.Run(0.9f);
			Assert.All(particles, p => Assert.True(p.enableEmission));
			PlayerLoop.Run(0.2f);
			Assert.All(particles, p => Assert.False(p.enableEmission));
			Assert.True(effect.gameObject.activeSelf);
			PlayerLoop.Run(1f);
			Assert.False(effect.gameObject.activeSelf);
			effect.gameObject.SetActive(true);
		}
	}

	[Fact]
	public void ClickSelectsTab() {
		var tabs = Scene.Tabs();
		// Start has to run before the click.
		PlayerLoop.Run(0.1f);
		int changed = -1;
		tabs.OnTabChange = i => changed = i;
		tabs.tabs[2].Click();
		PlayerLoop.Run(0.5f);
		Assert.Equal(2, tabs.CurrentIndex);
		Assert.Equal(2, changed);
		Assert.Equal(Vector3.one, tabs.tabs[2].transform.localScale);
		Assert.Equal(Color.white, tabs.tabs[2].GetComponent<Image>().color);
		Assert.Equal(0f, tabs.pages[2].transform.localPosition.x);
		// Tab 2 sits at x 200 in Scene.Tabs.
		Assert.Equal(200f, tabs.cursor.transform.position.x);
		for (int i = 0; i < 2; i++) {
			Assert.Equal(Vector3.one * tabs.offScale, tabs.tabs[i].transform.localScale);
			Assert.Equal(tabs.offColor, tabs.tabs[i].GetComponent<Image>().color);
			Assert.Equal(-10000f, tabs.pages[i].transform.localPosition.x);
		}
	}

	[Fact]
	public void NonInteractableTabIsLeftAsItIsAndSetTabReapplies() {
		var tabs = Scene.Tabs();
		PlayerLoop.Run(0.1f);
		// Button.Click ignores tab 0 from now on. Tab 0 is expected to keep full scale, white and
		// its page at x 0 even after tab 1 is chosen.
		tabs.SetTabInteractable(0, false);
		tabs.tabs[1].Click();
		tabs.tabs[0].Click();
		PlayerLoop.Run(0.5f);
		Assert.Equal(1, tabs.CurrentIndex);
		Assert.Equal(Vector3.one, tabs.tabs[0].transform.localScale);
		Assert.Equal(Color.white, tabs.tabs[0].GetComponent<Image>().color);
		Assert.Equal(0f, tabs.pages[0].transform.localPosition.x);

		// Moving page 1 by hand shows that SetTab puts the selected page back at x 0.
		tabs.pages[1].transform.localPosition = new Vector3(5, 0, 0);
		tabs.SetTab();
		Assert.Equal(0f, tabs.pages[1].transform.localPosition.x);
	}

	[Fact]
	public void SecondHandlerDestroysItsOwnObject() {
		// AddComponent runs the new handler's Awake at once. The test expects the first handler to
		// stay as Instance and the new object to be destroyed, which its implicit bool reports as
		// false.
		var second = new GameObject("second").AddComponent<YijieSDKEventHandler>();
		Assert.Same(sdk, YijieSDKEventHandler.Instance);
		Assert.False(second.gameObject);
		Assert.True(sdk.gameObject);
	}

	[Fact]
	public void SetRoleDataEnablesTouchWhereTheLabelIs() {
		var panel = ProcessingPanel.instance;
		var label = UnityEngine.Object.FindObjectOfType<TouchToStartLabelController>();
		// The label is found before it is deactivated, because FindObjectOfType skips inactive
		// objects. While it is inactive, the panel is expected to stay shown.
		label.gameObject.SetActive(false);
		sdk.SetRoleData(new YijieSDKEventHandler.YijieUserInfo { gameRoleID = "r1" });
		Assert.True(panel.gameObject.activeSelf);

		label.gameObject.SetActive(true);
		var info = new YijieSDKEventHandler.YijieUserInfo { gameRoleID = "r2" };
		// TDGAAccount.SetAccount logs the role ID as the account.
		Assert.Contains("account: r2", Logged(() => sdk.SetRoleData(info)));
		Assert.Same(info, sdk.UserInfo);
		Assert.True(YijieSDKEventHandler.hasLogined);
		Assert.False(panel.gameObject.activeSelf);
		Assert.True(label.isTouchEnabled);
	}

	[Fact]
	public void PayKeepsCpparam() {
		sdk.OnPay("3");
		string cpparam = SDKCallback.instance.curCpparam;
		// The cpparam is fourteen digits, an underscore, then the amount passed to OnPay.
		Assert.Matches(@"^\d{14}_3$", cpparam);
		Assert.Equal("3", PlayerPrefs.GetString(cpparam));
	}

	[Theory]
	[InlineData("0", false)]
	[InlineData("1", true)]
	public void MusicFollowsTheSdk(string answer, bool enabled) {
		// Native setenv with overwrite 1 replaces any value left by an earlier case.
		setenv("MUSIC_ENABLED", answer, 1);
		Assert.Equal(enabled, sdk.IsMusicEnable());
	}

	[Fact]
	public void ChannelIsTheActivitys() {
		// UnityPlayer.getChannelId reads CHANNEL_ID from the environment.
		Environment.SetEnvironmentVariable("CHANNEL_ID", "abc");
		Assert.Equal("abc", sdk.GetChannelId());
	}

	[Fact]
	public void ExitAndUserIdReachTheSdk() {
		sdk.OnExit();
		// UnityPlayer.getUserId logs when it is asked.
		Assert.Contains("getUserId", Logged(sdk.GetUserID));
	}

	[Fact]
	public void OnLoginLogs() {
		Assert.Contains("title: yijie, message: OnLogin!!!", Logged(sdk.OnLogin));
	}
}
