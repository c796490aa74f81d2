/*
 * Plays the menu-side scenes Splash, SplashTextura, Menu, MenuBotones and QuienEsTalrevex through
 * Run steps and checks their effects. These are timed scene changes, the URLs opened as recorded
 * in Host.urls, the PlayerPrefs flag for the marker download, muting through AudioListener.volume,
 * the level each button loads and what Escape does. What the menu draws is compared through
 * Host.screen, the controls recorded in the last repaint.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
	/// <summary>
	/// Expected from the menu's site button and, in the editor, from QuienEsTalrevex's second
	/// button.
	/// </summary>
	const string Site = "http://www.charity.example/talrevex?utm_source=app&utm_medium=android&utm_campaign=talrevex";

	[Fact]
	public void SplashLoadsTheMenuAfterOneSecondAndSplashTexturaAfterThreeKeepingOneBGSound()
	{
		// Checks at 0.9 and 1.1 seconds bracket the one-second splash, and checks at 2.9 and 3.1
		// bracket the three-second one.
		Run("scene Splash", "wait 0.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("scene SplashTextura", "wait 2.9");
		Assert.Equal("SplashTextura", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Going through both splashes into the menu must leave one BGSound object, not one for
		// each scene load.
		Assert.Single(GameObject.FindGameObjectsWithTag("BGSound"));
	}

	[Fact]
	public void MenuOpensTheSiteTheMarkerScreenAndTheScenes()
	{
		Run("scene Menu", "wait 0.1", "tap 240 130");
		Assert.Equal(Site, Host.urls.Last());
		// The first tap opens the marker screen and the second hits its download button, which
		// opens the page and stores descargarMarcador as 1.
		Run("tap 240 240", "tap 145 515");
		Assert.Equal("http://www.charity.example/talrevex/app", Host.urls.Last());
		Assert.Equal(1, PlayerPrefs.GetInt("descargarMarcador"));
		Run("tap 335 515");
		Assert.Equal("TalrevexVirtual", Application.loadedLevelName);
		for (int scene = 3; scene <= 5; scene++)
		{
			// Buttons sit 100 pixels apart: scene 3 at y 340, 4 at 440 and 5 at 540. Each shows
			// the progress bar and loads the level of that index.
			Run("scene Menu", "wait 0.1", "tap 240 " + (40 + 100 * scene));
			Assert.True(Shows("emptyProgressBar"));
			Assert.Equal(scene, Application.loadedLevel);
		}
		Run("scene Menu", "key Escape");
		// Escape on the menu asks to quit, which Host.quit records.
		Assert.True(Host.quit);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesToFullVolume()
	{
		Run("scene Menu", "wait 0.1", "tap 430 730");
		// Muting sets the volume to exactly 0, and a second tap sets it to exactly 1 rather than
		// to a remembered level.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shows("texturaSoundOff"));
		Run("tap 430 730");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Shows("texturaSoundOff"));
	}

	[Fact]
	public void ATapWhereNoButtonIsChangesNothing()
	{
		Run("scene Menu", "wait 0.1");
		// Each Drawn prints its kind, rounded rect, texture name and text, so joining them catches
		// any change in what the menu draws.
		string before = string.Join("\n", Host.screen);
		Run("tap 20 780");
		Assert.Equal(before, string.Join("\n", Host.screen));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Host.urls);
	}

	[Fact]
	public void MenuBotonesPlacesItsButtonsFromTheReferenceAndRoutesTaps()
	{
		Run("scene MenuBotones", "wait 0.1");
		Rect inset = Find<botonesMenu>("botonesMenu").btnTalrevexVirtual.pixelInset;
		// The last argument compares each inset value to two decimals.
		Assert.Equal(-182.22f, inset.x, 2);
		Assert.Equal(37.5f, inset.y, 2);
		Assert.Equal(368.89f, inset.width, 2);
		Assert.Equal(79.17f, inset.height, 2);
		Assert.True(Camera.main.audio.isPlaying);
		Run("tap 240 680");
		Assert.Equal("http://www.charity.example/talrevex/", Host.urls.Last());
		Run("tap 240 320");
		Assert.Equal("TalrevexVirtual", Application.loadedLevelName);
		// The bottom-right button at 432 752 loads level 5.
		Run("scene MenuBotones", "wait 0.1", "tap 432 752");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void QuienEsTalrevexOpensItsPagesAndGoesBack()
	{
		Run("scene QuienEsTalrevex", "wait 0.1", "tap 240 240", "tap 240 340", "tap 240 440");
		// With the platform left as it is, the three buttons open these three pages in tap order.
		Assert.Equal(new[] { "http://talrevex.charity.example/2013/06/conoce-a-talrevex/",
			"https://play.google.com/store/apps/details?id=com.example.talrevex", "http://www.charity.example/talrevex" }, Host.urls);
		// In the editor the second button opens Site instead of the store page; on iPhone it opens
		// nothing, so the count stays at 4.
		Application.platform = RuntimePlatform.WindowsEditor;
		Run("tap 240 340");
		Assert.Equal(Site, Host.urls.Last());
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("tap 240 340");
		Assert.Equal(4, Host.urls.Count);
		Run("tap 240 640");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("scene QuienEsTalrevex", "key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
