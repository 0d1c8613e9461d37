/*
 * Drives the home scene's menu buttons, link buttons and terms panel through Host and checks their
 * effects. The effects checked are which menu objects end up active, what a link click writes to
 * the console and to Host.openedUrls, and how Application.systemLanguage changes the terms text
 * and the link addresses. Objects are built inside Host.Build, and a Host.Frame runs before clicks
 * so their start-up code has run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// J3 (menus), J5: the home scene's menu switches, links and terms of service.
public class HomeTests : GameTest
{
	const string MinozaUrl = "http://minoza.example/bravoman";
	const string SeriesUrl = "http://videos.example/videos/episodes/bravoman/bravoman-season-one";

	/// <summary>
	/// Creates a GoToUrl object under the given name with its url set; a click on it is expected to
	/// open exactly that address.
	/// </summary>
	static GoToUrl Link(string name, string url)
	{
		var link = Make<GoToUrl>(name);
		link.url = url;
		return link;
	}

	/// <summary>
	/// Objects start inactive here so a test can see whether scene code turns them on.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var go = Make(name);
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void MenuButtonsSwitchTheHomeMenu()
	{
		GameObject title = null, extras = null, select = null;
		Host.Build(() =>
		{
			title = Make("TitleMenu");
			extras = Hidden("ExtrasMenu");
			select = Hidden("CharacterSelectMenu");
			// The controller is given all three menus; a goToTargetMenu click must leave only the
			// menu named by targetMenu active.
			Make<homeSceneController>("HomeScene Controller").menus = new[] { title, extras, select };
			Make<goToTargetMenu>("ExtrasButton", title).targetMenu = "ExtrasMenu";
			Make<goToTargetMenu>("BackButton", extras).targetMenu = "TitleMenu";
		});
		Host.Frame();
		Host.Click(GameObject.Find("TitleMenu/ExtrasButton"));
		Assert.Equal(new[] { false, true, false }, new[] { title.activeSelf, extras.activeSelf, select.activeSelf });
		Host.Frame();
		Host.Click(GameObject.Find("ExtrasMenu/BackButton"));
		Assert.Equal(new[] { true, false, false }, new[] { title.activeSelf, extras.activeSelf, select.activeSelf });
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LinkLogsTheAnalyticsEventAndOpensItsUrl()
	{
		var link = Link("BTN_minoza", MinozaUrl);
		var old = Console.Out;
		var log = new StringWriter();
		// Console output is redirected to catch the analytics line; the finally restores it even
		// if the click throws, so later tests still write to the real console.
		Console.SetOut(log);
		try { Host.Click(link.gameObject); }
		finally { Console.SetOut(old); }
		Assert.Contains("EasyAnalytics: MENU | Launched URL: " + MinozaUrl, log.ToString());
		Assert.Equal(new[] { MinozaUrl }, Host.openedUrls);
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese)]
	[InlineData(SystemLanguage.English)]
	public void ExtrasAndTermsFollowTheSystemLanguage(SystemLanguage language)
	{
		Application.systemLanguage = language;
		bool jp = language == SystemLanguage.Japanese;
		UITOSPanelControl terms = null;
		Host.Build(() =>
		{
			Link("BTN_minoza", MinozaUrl);
			Link("BTN_Animated_Series", SeriesUrl);
			Make<AnimatedSeriesButton>("BTN_Animated_Series_Web");
			Make<UIExtrasPanel>("ExtrasPanel");
			terms = Make<UITOSPanelControl>("TOSPanel");
			terms.androidEnglishTOSText = Hidden("AndroidEnglishTOS");
			terms.androidJapaneseTOSText = Hidden("AndroidJapaneseTOS");
		});
		Host.Frame();
		Assert.Equal(jp, terms.androidJapaneseTOSText.activeSelf);
		Assert.Equal(!jp, terms.androidEnglishTOSText.activeSelf);

		Host.Click(GameObject.Find("BTN_minoza"));
		Host.Click(GameObject.Find("BTN_Animated_Series"));
		Host.Click(GameObject.Find("BTN_Animated_Series_Web"));
		Assert.Equal(jp ? MinozaUrl + "?lang=jp" : MinozaUrl, Host.openedUrls[0]);
		Assert.Equal(jp ? SeriesUrl + "?lang=jp" : SeriesUrl, Host.openedUrls[1]);
		Assert.StartsWith(SeriesUrl + (jp ? "?lang=jp&" : "?lang=en&"), Host.openedUrls[2]);
		Assert.Empty(Host.errors);
	}
}
