// The scene table in build order. Unity's scene files are not written: each builder makes the objects that the
// scripts need, with the inspector values they read. Textures are blank placeholders named after their field.
using System;
using System.Reflection;
using UnityEngine;

static class Scenes
{
	internal static void Install()
	{
		Host.Scenes(("Splash", Splash), ("Menu", Menu), ("TalrevexVirtual", () => AR(false)), ("ColoreaATalrevex", () => AR(true)),
			("TalrevexYYo", TalrevexYYo), ("QuienEsTalrevex", QuienEsTalrevex), ("SplashTextura", SplashTextura),
			("MenuBotones", MenuBotones), ("CapturaAR", CapturaAR));
	}

	static Texture2D Tex(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	static Texture2D[] Tex(string name, int count)
	{
		return Build(count, i => Tex(name + i));
	}

	static T[] Build<T>(int count, Func<int, T> make)
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++) all[i] = make(i);
		return all;
	}

	// A script as the inspector leaves it: each texture field holds a blank placeholder named after it, each style is plain.
	static T Script<T>(string name) where T : Component
	{
		T script = Make(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D)) field.SetValue(script, Tex(field.Name));
			else if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle());
		return script;
	}

	static Material Mat(string name, Color color)
	{
		return new Material(Shader.Find(name + "Shader")) { name = name, mainTexture = Tex(name), color = color };
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static void Mesh(GameObject go, params Material[] materials)
	{
		go.AddComponent<MeshRenderer>().sharedMaterials = materials;
	}

	static GUITexture GuiTexture(string name, float x = 0.5f, float y = 0.5f, float scale = 0)
	{
		GUITexture t = Make(name, x, y).AddComponent<GUITexture>();
		t.transform.localScale = new Vector3(scale, scale, 1);
		t.texture = Tex(name);
		return t;
	}

	static void BGSound()
	{
		GameObject go = Make("BGSound");
		go.tag = "BGSound";
		go.AddComponent<AudioSource>();
		go.AddComponent<noRemove>();
	}

	static void MainCamera()
	{
		GameObject go = Make("Main Camera", 0, 0, -10);
		go.tag = "MainCamera";
		go.AddComponent<AudioSource>();
		go.AddComponent<Camera>();
	}

	static void Splash()
	{
		BGSound();
		Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		GuiTexture("Splash").gameObject.AddComponent<Splash>();
	}

	static void Menu()
	{
		BGSound();
		MainCamera();
		MenuSelection m = Script<MenuSelection>("MenuSelection");
		m.b0Rect = new Rect(140, 100, 200, 60);
		m.b1Rect = new Rect(90, 200, 300, 80);
		m.b2Rect = new Rect(90, 300, 300, 80);
		m.b3Rect = new Rect(90, 400, 300, 80);
		m.b4Rect = new Rect(90, 500, 300, 80);
		m.bSoundRect = new Rect(400, 700, 60, 60);
		m.bSoundOffRect = new Rect(400, 700, 60, 60);
		m.msgMarcadorRect = new Rect(40, 150, 400, 300);
		m.msgMarcadorB1 = new Rect(60, 480, 170, 70);
		m.msgMarcadorB2 = new Rect(250, 480, 170, 70);
	}

	// TalrevexVirtual, or ColoreaATalrevex with the colouring variant's buttons and random colours.
	static void AR(bool colorea)
	{
		GameObject arCamera = Make("ARCamera", 0, 0, -10);
		arCamera.tag = "MainCamera";
		Camera camera = arCamera.AddComponent<Camera>();
		arCamera.AddComponent<QCARBehaviour>();
		arCamera.AddComponent<ComponentFactoryStarterBehaviour>();
		arCamera.AddComponent<KeepAliveBehaviour>();
		arCamera.AddComponent<WebCamBehaviour>();
		arCamera.AddComponent<SetBGCameraLayerBehaviour>();
		arCamera.AddComponent<DataSetLoadBehaviour>();
		GUILayer guiLayer = arCamera.AddComponent<GUILayer>();

		GameObject target = Make("ImageTarget");
		target.AddComponent<ImageTargetBehaviour>();
		target.AddComponent<DefaultTrackableEventHandler>();
		Mesh(target, Mat("ImageTarget", new Color(1, 1, 1)));
		target.AddComponent<MeshFilter>();
		target.AddComponent<TurnOffBehaviour>();

		GameObject talrevex = Make("Talrevex", 0, 0, 0, target);
		Animation animation = talrevex.AddComponent<Animation>();
		foreach (string clip in new[] { "Base", "Mirar", "Bailar", "Dormir", "Dormido", "Tocar_cabeza", "Tocar_barriga", "Tocar_pies" })
			animation.AddClip(new AnimationClip { name = clip, length = 2, wrapMode = clip == "Dormido" ? WrapMode.Loop : WrapMode.Default }, clip);
		animation.clip = animation.GetClip("Base");
		Material body = Mat("Cuerpo", new Color(0, 0.6f, 0.2f));
		Mesh(talrevex, body);
		InteraccionTalrevex interaccion = talrevex.AddComponent<InteraccionTalrevex>();
		interaccion.vis = talrevex;
		interaccion.audio_saltar = talrevex.AddComponent<AudioSource>();
		interaccion.audio_reir = talrevex.AddComponent<AudioSource>();
		interaccion.audio_dormir = talrevex.AddComponent<AudioSource>();
		GameObject[] parts = Build(3, i => Make(new[] { "Cabeza", "Tronco", "Piernas" }[i], 0, 2.5f - 2.5f * i, 0, talrevex));
		foreach (GameObject part in parts)
			part.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);

		GameObject word = Make("Word", 10, 0, 0);
		word.AddComponent<WordBehaviour>();
		Mesh(word, Mat("Word", new Color(1, 1, 1)));
		Make("Text", 10, 0, 0, word);
		word.AddComponent<TurnOffWordBehaviour>();

		GameObject mask = Make("Mask", 0, 0, 5);
		Mesh(mask, Mat("Fondo1", new Color(1, 1, 1)), Mat("Fondo2", new Color(1, 1, 1)));
		mask.AddComponent<MaskOutBehaviour>().maskMaterial = Mat("maskMaterial", new Color(0, 0, 0));

		RayCastManager ray = Make("RayCastManager").AddComponent<RayCastManager>();
		ray.useTouch = true;
		ray.tipoTouch = TouchPhase.Began;
		ray.hitCamera = camera;

		Rect[] buttons = { new Rect(10, 10, 80, 80), new Rect(100, 700, 80, 80), new Rect(200, 700, 80, 80), new Rect(300, 700, 80, 80),
			new Rect(-860, -700, 200, 80), new Rect(390, 10, 80, 80), new Rect(-610, -900, 80, 80) };
		if (colorea) buttons = new[] { buttons[0], buttons[1], buttons[2], buttons[3], buttons[6], buttons[5] };
		GameObject gui = Make("GUIBotonsAR");
		dynamic b = colorea ? gui.AddComponent<GUIBotonsARcolorea>() : (object)gui.AddComponent<GUIBotonsAR>();
		b.disparoCamara = gui.AddComponent<AudioSource>();
		b.botonesGUI = buttons;
		b.coloresGUI = Build(5, i => new Rect(50 + 80 * i, 600, 60, 60));
		b.selectorColoresGUI = new Rect(40, 590, 400, 80);
		b.texturaDeBotones = Tex("texturaDeBotones", buttons.Length);
		b.texturaDeColores = Tex("texturaDeColores", 5);
		b.piernasGO = parts[2];

		Fotomaton(guiLayer);
		Compartir();

		cambiarColor cambiar = Make("cambiarColor").AddComponent<cambiarColor>();
		cambiar.MaterialBaseACambiar = body;
		cambiar.ListaDeMateriales = new[] { Mat("Verde", new Color(0, 0.6f, 0.2f)), Mat("Rojo", new Color(1, 0, 0)),
			Mat("Azul", new Color(0, 0, 1)), Mat("Amarillo", new Color(1, 1, 0)), Mat("Rosa", new Color(1, 0.5f, 0.7f)) };
		cambiar.random = colorea;
	}

	static void Fotomaton(GUILayer guiLayer)
	{
		GameObject plano = Make("PlanoFoto", 0, 0, 1);
		Mesh(plano, Mat("PlanoFoto", new Color(1, 1, 1)));
		GUITexture foto = GuiTexture("FotoGUI", 0.5f, 0.5f, 1);
		foto.enabled = false;
		Fotomaton f = Make("Fotomaton").AddComponent<Fotomaton>();
		f.planoFoto = plano;
		f.camaraDeFotoGUILayer = guiLayer;
		f.gt = foto;
	}

	static void Compartir()
	{
		guiCompartir c = Script<guiCompartir>("guiCompartir");
		c.advertencia1Rect = c.msgCompartida = new Rect(40, 150, 400, 300);
		c.b1Rect = c.msgCompartida_b1 = new Rect(60, 500, 170, 70);
		c.b2Rect = c.msgCompartida_b2 = new Rect(250, 500, 170, 70);
		c.b3Rect = new Rect(90, 200, 300, 80);
		c.b4Rect = new Rect(90, 300, 300, 80);
		c.b5Rect = new Rect(90, 400, 300, 80);
		c.b6Rect = new Rect(90, 600, 300, 80);
		c.positionNombre = new Rect(40, 100, 400, 50);
		c.positionApellido = new Rect(40, 170, 400, 50);
		c.positionMail = new Rect(40, 240, 400, 50);
		c.positionTitulo = new Rect(40, 310, 400, 50);
		c.bCheckBoxRect = new Rect(40, 400, 40, 40);
		c.bCheckBoxRect2 = new Rect(40, 460, 40, 40);
		c.bPRect = new Rect(100, 400, 340, 40);
		c.b7Rect = new Rect(40, 600, 190, 70);
		c.b8Rect = new Rect(250, 600, 190, 70);
		c.rectMsgEnviando = new Rect(40, 300, 400, 100);
		c.rectPreloader = new Rect(200, 420, 80, 80);
	}

	static void TalrevexYYo()
	{
		GameObject plano = Make("Plano", 0, 0, 5);
		Mesh(plano, Mat("Plano", new Color(1, 1, 1)));
		plano.AddComponent<AbrirCamaraFondo>();
		cargarLaCamaraDeFotos c = Script<cargarLaCamaraDeFotos>("CamaraDeFotos");
		c.disparoCamara = c.gameObject.AddComponent<AudioSource>();
		c.fondosFoto = Tex("fondosFoto", 3);
		c.b1Rect = new Rect(20, 700, 80, 80);
		c.b2Rect = new Rect(200, 700, 80, 80);
		c.b3Rect = new Rect(380, 700, 80, 80);
		c.b4Rect = new Rect(20, 20, 80, 80);
		c.b5Rect = new Rect(380, 20, 80, 80);
		Fotomaton(null);
		Compartir();
	}

	static void QuienEsTalrevex()
	{
		MenuSelection1 m = Script<MenuSelection1>("MenuSelection1");
		m.b1Rect = new Rect(90, 200, 300, 80);
		m.b2Rect = new Rect(90, 300, 300, 80);
		m.b3Rect = new Rect(90, 400, 300, 80);
		m.b4Rect = new Rect(90, 600, 300, 80);
	}

	static void SplashTextura()
	{
		BGSound();
		Script<LoadSplashScreen>("LoadSplashScreen");
	}

	static void MenuBotones()
	{
		MainCamera();
		botonesMenu m = GuiTexture("botonesMenu").gameObject.AddComponent<botonesMenu>();
		m.arrancarAudio = true;
		m.btnTalrevexVirtual = GuiTexture("btnTalrevexVirtual");
		m.btnTalrevexReal = GuiTexture("btnTalrevexReal");
		m.btnApuntate = GuiTexture("btnApuntate");
		m.btnWeb = GuiTexture("btnWeb");
		GuiTexture("DeiffButton", 0.9f, 0.06f).gameObject.AddComponent<DeiffButton>().targetLevel = 5;
	}

	static void CapturaAR()
	{
		MainCamera();
		adaptarGUI a = GuiTexture("adaptarGUI").gameObject.AddComponent<adaptarGUI>();
		a.botonBack = GuiTexture("botonBack");
		a.botonColor = GuiTexture("botonColor");
		a.botonFoto = GuiTexture("botonFoto");
		a.botonAyuda = GuiTexture("botonAyuda");
		a.log = Make("log").AddComponent<GUIText>();
		GameObject model = Make("Modelo");
		Animation animation = model.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "idle1", length = 2 }, "idle1");
		model.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		model.AddComponent<AutoRotateObject>();
	}
}
