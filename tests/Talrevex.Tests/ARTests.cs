/*
 * Plays the augmented-reality scenes TalrevexVirtual and ColoreaATalrevex through Run steps and
 * checks what their scripts leave behind. It covers content that shows only while the image target
 * is tracked, and meshes and materials that are stripped on a device but kept in the editor. It
 * also covers the character's touch reactions, turning, sleeping and waking, the AR buttons and
 * the colour swatches. Each test loads a scene, waits a tenth of a second, then mixes taps,
 * tracking states, drags, keys and waits, and reads components by object name through Find.
 * Character and Asleep look the animation up again on every read, so they follow scene reloads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ARTests : PlayerTest
{
	static Animation Character { get { return Find<Animation>("Talrevex"); } }

	/// <summary>
	/// Counts both the falling-asleep clip and the sleeping loop, so a check holds at either stage
	/// of going to sleep.
	/// </summary>
	static bool Asleep { get { return Character.IsPlaying("Dormir") || Character.IsPlaying("Dormido"); } }

	[Fact]
	public void ContentShowsOnlyWhileTheTargetIsTrackedAndTheMeshIsRemovedOnADevice()
	{
		Run("scene TalrevexVirtual", "wait 0.1");
		Renderer body = Find<Renderer>("Talrevex");
		Collider head = Find<Collider>("Cabeza");
		// Before any tracking, both the body renderer and the head collider must be off; with ||
		// either one left on fails the check.
		Assert.False(body.enabled || head.enabled);
		Run("track ImageTarget TRACKED");
		Assert.True(body.enabled && head.enabled);
		Run("track ImageTarget NOT_FOUND");
		Assert.False(body.enabled || head.enabled);
		// These checks hold on a device; OffADeviceTheMeshAndMaterialsStay sets the editor
		// platform and expects the target mesh and the Text child to stay.
		Assert.Null(Find<MeshRenderer>("ImageTarget"));
		Assert.Null(Find<MeshFilter>("ImageTarget"));
		Assert.Null(Find<MeshRenderer>("Word"));
		Assert.Null(GameObject.Find("Text"));
		Renderer mask = Find<Renderer>("Mask");
		Assert.Equal(2, mask.sharedMaterials.Length);
		// Assert.Same demands that both slots hold the mask's own maskMaterial object, whereas off
		// a device they stay Fondo1 and Fondo2.
		Assert.All(mask.sharedMaterials, m => Assert.Same(Find<MaskOutBehaviour>("Mask").maskMaterial, m));
		Run("track Nuevo TRACKED");
		// Tracking the Nuevo target must find an ImageTargetBehaviour as its TrackableBehaviour.
		Assert.IsType<ImageTargetBehaviour>(Find<TrackableBehaviour>("Nuevo"));
	}

	[Fact]
	public void OffADeviceTheMeshAndMaterialsStay()
	{
		// Set before the scene loads, so its scripts start with the editor platform.
		Application.platform = RuntimePlatform.WindowsEditor;
		Run("scene TalrevexVirtual", "wait 0.1");
		Assert.NotNull(Find<MeshRenderer>("ImageTarget"));
		Assert.NotNull(GameObject.Find("Word").transform.FindChild("Text"));
		Assert.Equal(new[] { "Fondo1", "Fondo2" }, Find<Renderer>("Mask").sharedMaterials.Select(m => m.name));
	}

	[Fact]
	public void TheCharacterReactsTurnsFallsAsleepAndWakes()
	{
		// This tap comes before any tracking, so the head animation must not start.
		Run("scene TalrevexVirtual", "wait 0.1", "tap 240 200");
		Assert.False(Character.IsPlaying("Tocar_cabeza"));
		InteraccionTalrevex interaccion = Find<InteraccionTalrevex>("Talrevex");
		Run("track ImageTarget TRACKED", "tap 240 200");
		// Once the target is tracked, taps down the centre column at heights 200, 400 and 600
		// reach head, belly and feet. Each plays its own animation, and the belly and feet taps
		// also play their sound.
		Assert.True(Character.IsPlaying("Tocar_cabeza"));
		Run("tap 240 400");
		Assert.True(Character.IsPlaying("Tocar_barriga") && interaccion.audio_reir.isPlaying);
		Run("tap 240 600");
		Assert.True(Character.IsPlaying("Tocar_pies") && interaccion.audio_saltar.isPlaying);
		Run("wait 2.1");
		// After 2.1 idle seconds, either of the two idle animations may be playing.
		Assert.True(Character.IsPlaying("Mirar") || Character.IsPlaying("Bailar"));
		Run("drag 120");
		// The Transform stub wraps eulerAngles into 0 to 360, so a turn of -90 degrees also reads
		// 270: (-90 % 360 + 360) % 360 = 270. The last argument compares to three decimals.
		Assert.Equal(270, GameObject.Find("Talrevex").transform.eulerAngles.y, 3);
		Run("wait 8");
		// Eight more idle seconds start the falling-asleep clip and its sound, and 2.5 seconds
		// after that the sleeping loop.
		Assert.True(Character.IsPlaying("Dormir") && interaccion.audio_dormir.isPlaying);
		Run("wait 2.5");
		Assert.True(Character.IsPlaying("Dormido"));
		// A tap at x 50, left of the column tapped before, must wake the character and stop the
		// sleep sound.
		Run("tap 50 400");
		Assert.False(Asleep || interaccion.audio_dormir.isPlaying);
	}

	[Fact]
	public void AfterTwoTouchesTheCharacterSleepsInactividadSecondsAfterTheLast()
	{
		// The touches come about one second apart; the checks 9.5 and 10.5 seconds after the
		// second touch bracket the sleep delay counted from the last touch.
		Run("scene TalrevexVirtual", "wait 0.1", "track ImageTarget TRACKED", "tap 240 400", "wait 1", "tap 240 400", "wait 9.5");
		Assert.False(Asleep);
		Run("wait 1");
		Assert.True(Asleep);
	}

	[Fact]
	public void ARButtonsOpenTheSelectorHelpMarkerPageAndGalleryAndGoBack()
	{
		Run("scene TalrevexVirtual", "wait 0.1", "track ImageTarget TRACKED", "tap 140 740");
		Assert.True(Shows("texturaDeColores0"));
		// The legs collider is off while the selector is open;
		// ASwatchGivesTheBodyItsMaterialWithoutTouchingTheFeet checks that a swatch tap does not
		// start the feet animation.
		Assert.False(Find<Collider>("Piernas").enabled);
		GUIBotonsAR botones = Find<GUIBotonsAR>("GUIBotonsAR");
		Run("tap 340 740");
		// botonesGUI[4] moves to 140,300 200x80 when help opens, and botonesGUI[0] returns to
		// 10,10 80x80 once help closes.
		Assert.Equal(new Rect(140, 300, 200, 80), botones.botonesGUI[4]);
		Run("tap 240 340");
		// Host.urls collects every URL opened, so Last is the one this tap opened.
		Assert.Equal("http://www.charity.example/talrevex/app/", Host.urls.Last());
		Run("tap 430 140");
		Assert.Equal(new Rect(10, 10, 80, 80), botones.botonesGUI[0]);
		Run("tap 430 50");
		Assert.Equal("http://www.charity.example/talrevex/app/galeria/", Host.urls.Last());
		Run("tap 50 50");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Escape from the AR scene also returns to the menu.
		Run("scene TalrevexVirtual", "key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheColouringVariantClosesHelpWithItsFifthButton()
	{
		Run("scene ColoreaATalrevex", "wait 0.1", "tap 340 740", "tap 430 140");
		// Index 0 back at 10,10 80x80 shows that help closed, as in the AR scene.
		Assert.Equal(new Rect(10, 10, 80, 80), Find<GUIBotonsARcolorea>("GUIBotonsAR").botonesGUI[0]);
		Run("key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ASwatchGivesTheBodyItsMaterialWithoutTouchingTheFeet()
	{
		Run("scene TalrevexVirtual", "wait 0.1", "track ImageTarget TRACKED", "tap 140 740", "tap 240 630");
		cambiarColor cambiar = Find<cambiarColor>("cambiarColor");
		// The tap at 240 630 picks ListaDeMateriales[2]. Its texture and shader end up as the same
		// objects and its colour as an equal value in MaterialBaseACambiar, which stays the body's
		// shared material rather than being swapped out.
		Material chosen = cambiar.ListaDeMateriales[2];
		Assert.Same(chosen.mainTexture, cambiar.MaterialBaseACambiar.mainTexture);
		Assert.Same(chosen.shader, cambiar.MaterialBaseACambiar.shader);
		Assert.Equal(chosen.color, cambiar.MaterialBaseACambiar.color);
		Assert.Same(cambiar.MaterialBaseACambiar, Find<Renderer>("Talrevex").sharedMaterial);
		Assert.False(Character.IsPlaying("Tocar_pies"));
	}

	[Fact]
	public void TheColouringVariantPicksAnotherMaterialAtRandom()
	{
		Run("scene ColoreaATalrevex", "wait 0.1", "tap 140 740");
		cambiarColor cambiar = Find<cambiarColor>("cambiarColor");
		// Three taps in a row must each change the texture, so each random pick must differ from
		// the material in use.
		for (int i = 0; i < 3; i++)
		{
			Texture before = cambiar.MaterialBaseACambiar.mainTexture;
			Run("tap 80 630", "wait 0.5");
			Assert.NotSame(before, cambiar.MaterialBaseACambiar.mainTexture);
		}
	}
}
