/*
 * Drives the photo, share, upload, photo-booth and AR scenes through typed player commands and
 * checks what the host records: drawn items, saved files, preferences, opened URLs and share-state
 * numbers. Taps are screen coordinates on the 480x800 layout, waits advance simulated time, and
 * the helpers above the tests read the last saved photo and repeat the photo-then-share sequence.
 * The upload directory and local server are static, so every test in the class shares them.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class PhotoTests : PlayerTest
{
	/// <summary>
	/// Shared by every test, so upload checks count directories before and after rather than
	/// expecting an empty folder.
	/// </summary>
	static string uploads = Directory.CreateTempSubdirectory("talrevex-uploads").FullName;
	/// <summary>
	/// The returned string is what the upload test later puts into WWW_BASE_URL.
	/// </summary>
	static string server = UploadServer.Start("http://127.0.0.1:0", uploads);

	static guiCompartir Share { get { return Find<guiCompartir>("guiCompartir"); } }

	static byte[] LastPhoto()
	{
		// The preference names the last photo's file, resolved under persistentDataPath.
		return File.ReadAllBytes(Path.Combine(Application.persistentDataPath, PlayerPrefs.GetString("rutaUltimaFoto")));
	}

	static bool IsJpeg(byte[] bytes)
	{
		// JPEG data begins with the bytes FF D8.
		return bytes[0] == 0xFF && bytes[1] == 0xD8;
	}

	static void PhotoAndShare(string channel)
	{
		// Takes a photo, waits for it to be saved, taps (145, 535) in the share dialog, then runs
		// channel, the tap that picks the destination.
		Run("scene TalrevexVirtual", "wait 0.1", "tap 240 740", "wait 0.2", "tap 145 535", channel);
	}

	[Fact]
	public void APhotoIsSavedShownAndOffered()
	{
		Run("scene TalrevexVirtual", "wait 0.1", "tap 240 740");
		// Just after the tap the button is drawn at (960, 960), outside the 480x800 area, so it is
		// left out of the photo.
		Assert.Contains(Host.screen, d => d.texture == "texturaDeBotones2" && d.rect.Equals(new Rect(960, 960, 80, 80)));
		Run("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("ContadorDeFotos"));
		Texture2D photo = new Texture2D(1, 1);
		Assert.True(photo.LoadImage(LastPhoto()));
		Assert.Equal(480, photo.width);
		Assert.Equal(800, photo.height);
		GUITexture shown = Find<Fotomaton>("Fotomaton").gt;
		Assert.True(shown.enabled && shown.texture != null);
		// The photo is shown full screen while the dialog is up, and the buttons are hidden.
		Assert.Contains(Host.screen, d => d.kind == "GUITexture" && d.rect.Equals(new Rect(0, 0, 480, 800)));
		Assert.True(Share.mostrarShare && Shows("advertencia1"));
		Assert.False(Shows("texturaDeBotones2"));
		// Tapping (335, 535) closes the dialog, hides the photo and draws the button back at (200,
		// 700).
		Run("tap 335 535");
		Assert.False(Share.mostrarShare || shown.enabled);
		Assert.Contains(Host.screen, d => d.texture == "texturaDeBotones2" && d.rect.Equals(new Rect(200, 700, 80, 80)));
		string first = PlayerPrefs.GetString("rutaUltimaFoto");
		Texture firstTexture = shown.texture;
		Run("tap 240 740", "wait 0.2");
		Assert.Equal(2, PlayerPrefs.GetInt("ContadorDeFotos"));
		// A Unity object converts to false once destroyed, so taking a second photo destroys the
		// first texture.
		Assert.False((bool)firstTexture);
		Assert.NotEqual(first, PlayerPrefs.GetString("rutaUltimaFoto"));
	}

	[Fact]
	public void APhotoIsPostedToTwitterAndFacebookAndClosingBringsTheButtonsBack()
	{
		PhotoAndShare("tap 240 440");
		Run("wait 1.5");
		Assert.Equal(6, Share.estadoShare);
		Assert.StartsWith("¡Éste es #TALREVEX", TwitterAndroid.lastStatus);
		Assert.True(IsJpeg(TwitterAndroid.lastImage));
		// (240, 400) dismisses the result screen and (240, 340) picks the second destination.
		Run("tap 240 400", "tap 240 340", "wait 1.5");
		Assert.Equal(6, Share.estadoShare);
		Assert.StartsWith("¡Éste es #TALREVEX", Facebook.instance.lastMessage);
		Assert.True(IsJpeg(Facebook.instance.lastImage));
		Run("tap 240 400", "tap 240 640");
		Assert.False(Share.mostrarShare);
		Assert.True(Shows("texturaDeBotones2"));
	}

	[Fact]
	public void ARefusedLoginShowsTheFailureScreen()
	{
		// These flags are static and outlive the test, hence the reset in finally.
		TwitterAndroid.userRefusesLogin = true;
		FacebookAndroid.userRefusesLogin = true;
		try
		{
			PhotoAndShare("tap 240 440");
			Run("wait 30");
			// After 30 seconds the state is 41, and two seconds later it moves on to 7.
			Assert.Equal(41, Share.estadoShare);
			Run("wait 2");
			Assert.Equal(7, Share.estadoShare);
			Run("tap 240 400", "tap 240 340", "wait 7");
			Assert.Equal(7, Share.estadoShare);
		}
		finally
		{
			TwitterAndroid.userRefusesLogin = false;
			FacebookAndroid.userRefusesLogin = false;
		}
	}

	static void Fill(string nombre, string apellido, string mail, string titulo)
	{
		// Each tap focuses one form field, top to bottom, before text is typed into it.
		Run("tap 240 125", "type " + nombre, "tap 240 195", "type " + apellido, "tap 240 265", "type " + mail, "tap 240 335", "type " + titulo);
	}

	[Fact]
	public void AValidFormReachesTheUploadService()
	{
		Environment.SetEnvironmentVariable("WWW_BASE_URL", server);
		int before = Directory.GetDirectories(uploads).Length;
		PhotoAndShare("tap 240 240");
		Fill("Ana", "Pérez", "ana@example.com", "Mi foto");
		Run("tap 60 420", "tap 60 480", "tap 135 635");
		// The upload goes to a real local server, so each round sleeps 20 ms of real time and
		// advances 0.1 s of simulated time, giving up after 250 rounds.
		for (int i = 0; i < 250 && Share.estadoShare != 5; i++)
		{
			Thread.Sleep(20);
			Run("wait 0.1");
		}
		Assert.Equal(5, Share.estadoShare);
		// Uploads are stored in numbered folders: with 3 before, before + 1 + "" is "4".
		string upload = Path.Combine(uploads, before + 1 + "");
		string fields = File.ReadAllText(Path.Combine(upload, "fields.txt"));
		// Phone and ID fields left untouched are sent with their default text.
		foreach (string field in new[] { "nombre=Ana", "apellido=Pérez", "email=ana@example.com", "titulo=Mi foto", "telefono=Telefono", "dni=DNI", "orientacion_camara=Portrait", "no_recibir_info=True" })
			Assert.Contains(field + "\n", fields);
		Assert.Equal(LastPhoto(), File.ReadAllBytes(Path.Combine(upload, "foto")));
		// Nothing listens on port 1, so the second send fails while the form keeps its filled
		// values.
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:1");
		Run("tap 145 535", "tap 240 240", "tap 135 635");
		for (int i = 0; i < 250 && Share.estadoShare == 21; i++)
		{
			Thread.Sleep(20);
			Run("wait 0.1");
		}
		Assert.Equal(7, Share.estadoShare);
	}

	[Fact]
	public void AFormWithAPlaceholderOrAnInvalidMailShowsTheWarningAndSendsNothing()
	{
		int before = Directory.GetDirectories(uploads).Length;
		PhotoAndShare("tap 240 240");
		// The title is left at its default, so submitting gives state 22 and (240, 400) returns to
		// state 2.
		Run("tap 240 125", "type Ana", "tap 240 195", "type Pérez", "tap 240 265", "type ana@example.com", "tap 60 420", "tap 135 635");
		Assert.Equal(22, Share.estadoShare);
		Run("tap 240 400");
		Assert.Equal(2, Share.estadoShare);
		// Typing "." into the mail field makes the address invalid, so the warning returns.
		Run("tap 240 335", "type Mi foto", "tap 240 265", "type .", "tap 135 635");
		Assert.Equal(22, Share.estadoShare);
		Run("wait 0.5");
		Assert.Equal(before, Directory.GetDirectories(uploads).Length);
	}

	[Fact]
	public void ThePhotoBoothCyclesBackgroundsTakesAPhotoAndGoesBack()
	{
		Run("scene TalrevexYYo", "wait 0.1");
		WebCamTexture webcam = (WebCamTexture)Find<Renderer>("Plano").material.mainTexture;
		Assert.True(webcam.isPlaying);
		cargarLaCamaraDeFotos camara = Find<cargarLaCamaraDeFotos>("CamaraDeFotos");
		// The right arrow sets idx to 2 and the left one back to 0, changing the background drawn.
		Run("tap 420 740");
		Assert.Equal(2, camara.idx);
		Assert.True(Shows("fondosFoto2"));
		Run("tap 60 740");
		Assert.Equal(0, camara.idx);
		Run("tap 420 60");
		Assert.Equal("http://www.charity.example/talrevex/app/galeria/", Host.urls.Last());
		Run("tap 240 740", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("ContadorDeFotos"));
		Assert.True(Share.mostrarShare);
		// Both the back button and the Escape key return to Menu.
		Run("tap 335 535", "tap 60 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("scene TalrevexYYo", "key Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CapturaARSavesNumberedScreenshotsAndGoesBack()
	{
		// Each tap writes the next numbered screenshot, and the numbering carries across reloads
		// of the scene.
		Run("scene CapturaAR", "wait 0.1", "tap 240 700", "tap 240 700");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot1.png")));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot2.png")));
		Assert.Equal(Application.persistentDataPath, Find<adaptarGUI>("adaptarGUI").log.text);
		Run("tap 410 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("scene CapturaAR", "wait 1.1", "tap 240 700");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot3.png")));
	}

	[Fact]
	public void TheModelLoopsItsIdleTurnsStopsOnAClickAndReverses()
	{
		Run("scene CapturaAR", "wait 2.5");
		Assert.True(Find<Animation>("Modelo").IsPlaying("idle1"));
		Transform model = GameObject.Find("Modelo").transform;
		float start = model.eulerAngles.y;
		Run("wait 1");
		float speed = model.eulerAngles.y - start;
		// The model turns about 40 to 60 degrees per simulated second while idle.
		Assert.InRange(speed, 40, 60);
		Run("tap 240 400");
		start = model.eulerAngles.y;
		Run("wait 1");
		Assert.Equal(start, model.eulerAngles.y, 2);
		Run("tap 240 400");
		start = model.eulerAngles.y;
		Run("wait 1");
		// A second tap resumes the turn at the same speed in the opposite direction.
		Assert.Equal(start - speed, model.eulerAngles.y, 2);
	}
}
