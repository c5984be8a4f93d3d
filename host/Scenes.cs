// The engine's scenes are not written: this builds each scene's objects in code, with the fields a
// scene would set. A small filler gives each empty public field a child object named after it that
// carries the field's type; only the layouts the code finds by name or by parent are spelled out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	// Array fields and how many entries a scene gives them.
	static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int>
	{
		{ "Icons", 2 }, { "UnitIcons", 3 }, { "ButtonsMusic", 2 }, { "ArrHeroMeshes", 3 }, { "ArrPointerMeshes", 3 },
		{ "clips", Enum.GetNames(typeof(Sound.eSoundType)).Length }, { "tracks", Enum.GetNames(typeof(EMusicTrack.eTrackType)).Length },
		{ "Screens", 4 }, { "AllTextMesh", 2 }, { "TintedText", 2 }, { "TintedGameObjet", 2 }
	};

	public static void Register()
	{
		Engine.AddScene("CSplash", () => Plain("Splash", typeof(CSplash)));
		Engine.AddScene("Scene_1_Movie", () => Plain("Movie", typeof(CMovie)));
		Engine.AddScene("Scene_2_Menu", Menu);
		Engine.AddScene("Scene_3_Game", () => { Game(); Plain("GameController", typeof(GameController)); });
		Engine.AddScene("Scene_4_CampaignEnd", () => { Plain("Main Camera", typeof(Camera)); Plain("PanelCampaignEnd", typeof(PanelCampaignEnd)); });
		Engine.AddScene("GUIManagerTest", () =>
		{
			GUIManager gui = Game();
			Plain("GUIManagerTest", typeof(GUIManagerTest)).GetComponent<GUIManagerTest>().instanceGUIManager = gui;
		});
		Engine.AddScene("ManagerPopUpTest", () => { Game(); Plain("ManagerPopUpTest", typeof(ManagerPopUpTest)); });
		foreach (Type harness in new[] { typeof(TestCardsDeck), typeof(TestCardsDeck2), typeof(TestChatWindow), typeof(NewBehaviourScript), typeof(SerializeHelper), typeof(ComponentAnimatedValuesTest) })
		{
			Engine.AddScene(harness.Name, () =>
			{
				// A new scene has its camera; the values harness has the component it looks up.
				Plain("Main Camera", typeof(Camera));
				if (harness == typeof(ComponentAnimatedValuesTest)) AnimatedValues();
				Plain(harness.Name, harness);
			});
		}
	}

	static void Menu()
	{
		Plain("Main Camera", typeof(Camera));
		Sound();
		GameObject root = new GameObject("GUIManagerInMenuScene");
		GUIManagerInMenuScene menu = root.AddComponent<GUIManagerInMenuScene>();
		menu.instanceManagerPopUpInMenu = PopUps<ManagerPopUpInMenu>();
		menu.PanelStartMenu = Panel(root, "PanelStartMenu", typeof(PanelStartMenu));
		menu.ButtonCampaign = Button(menu.PanelStartMenu, "ButtonCampaign", "Campaign");
		menu.ButtonSingleMission = Button(menu.PanelStartMenu, "ButtonSingleMission", "Single mission");
		menu.ButtonDuel = Button(menu.PanelStartMenu, "ButtonDuel", "Duel");
		menu.ButtonMultiplayer = Button(menu.PanelStartMenu, "ButtonMultiplayer", "Multiplayer");
		menu.ButtonHowToPlay = Button(menu.PanelStartMenu, "ButtonHowToPlay", "How to play");
		menu.ButtonOption = Button(menu.PanelStartMenu, "ButtonOption", "Options");
		menu.ButtonAbout = Button(menu.PanelStartMenu, "ButtonAbout", "About");
		menu.ButtonFullScreen = Button(root, "ButtonFullScreen", "Full screen");
		menu.PanelCampaign = Panel(root, "PanelCampaign", typeof(PanelCampaign));
		menu.ButtonsMapPointers_Campaign = Pointers(menu.PanelCampaign, 20);
		menu.PanelSingleMission = Panel(root, "PanelSingleMission", typeof(PanelSingleMission));
		menu.ButtonsMapPointers_SingleMission = Pointers(menu.PanelSingleMission, 8);
		menu.PanelDuel = Panel(root, "PanelDuel", typeof(PanelDuel));
		menu.ButtonsMapPointers_Duel = Pointers(menu.PanelDuel, 8);
		for (int i = 0; i < 2; i++)
		{
			GameObject input = Child(menu.PanelDuel, "TextInputPlayer" + i);
			input.transform.localPosition = new Vector3(0f, -i, 0f);
			input.AddComponent<TextInput>().NumberPlayer = i;
		}
		menu.PanelMultiplayer = Panel(root, "PanelMultiplayer", typeof(PanelMultiplayer));
		menu.ButtonsMapPointers_Multiplayer = Pointers(menu.PanelMultiplayer, 8);
		menu.PanelHowToPlay = Panel(root, "PanelHowToPlay", typeof(PanelHowToPlay));
		menu.PanelHowToPlay.GetComponent<PanelHowToPlay>().mat = Child(menu.PanelHowToPlay, "Screen", typeof(MeshRenderer)).renderer.material;
		menu.PanelOption = Panel(root, "PanelOption", typeof(PanelOptions));
		menu.PanelAbout = Panel(root, "PanelAbout", typeof(PanelAbout));
		GameObject[] panels = { menu.PanelCampaign, menu.PanelSingleMission, menu.PanelDuel, menu.PanelMultiplayer, menu.PanelHowToPlay, menu.PanelOption, menu.PanelAbout };
		menu.ButtonsBackToMenu = panels.Select(p => Button(p, "ButtonBack", "Back")).ToArray();
	}

	/// <summary>
	/// The game's layout, without the controller; returns its GUIManager.
	/// </summary>
	static GUIManager Game()
	{
		Plain("Main Camera", typeof(Camera));
		Sound();
		Plain("CountdownTimer", typeof(CountdownTimer));
		PopUps<ManagerPopUpInGame>();

		AnimatedValues();

		GameObject deck = Child(new GameObject("Cards"), "CardsDeck");
		deck.transform.position = new Vector3(0f, -2.5f, 0f);
		ComponentCardsDeck cards = deck.AddComponent<ComponentCardsDeck>();
		cards.PrefabCard = Engine.Prefab(Card());
		cards.CardsContainer = Child(deck, "CardsContainer").transform;
		cards.CardsContainer.localScale = new Vector3(9f, 1f, 1f);
		cards.TargetCards = Child(deck, "TargetCards");

		GameObject gods = new GameObject("GodsCards");
		Fill(gods.AddComponent<ComponentGodsCardDeck>());

		GameObject played = new GameObject("CardPlayed");
		played.AddComponent<BoxCollider>();
		played.AddComponent<ColliderEvents>();
		Fill(played.AddComponent<ComponentCardPlayed>());

		GameObject root = new GameObject("GUIManager");
		GUIManager gui = root.AddComponent<GUIManager>();
		GameObject map = Child(root, "FieldsMap");
		gui.instanceComponentFieldsMap = map.AddComponent<ComponentFieldsMap>();
		gui.instanceComponentFieldsMap.PrefabField = Engine.Prefab(Field());
		gui.instanceIndicator = new ComponentIndicator[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject player = Child(root, "Player" + i);
			player.transform.localPosition = new Vector3(i == 0 ? -4f : 4f, 2f, 0f);
			gui.instanceIndicator[i] = player.AddComponent<ComponentIndicator>();
			gui.instanceIndicator[i].FieldsMap = gui.instanceComponentFieldsMap;
			Fill(gui.instanceIndicator[i]);
		}
		Fill(gui);
		return gui;
	}

	static void AnimatedValues()
	{
		GameObject go = new GameObject("AnimatedValues");
		go.AddComponent<ComponentAnimatedValues>().PrefabAnimatedValue = Engine.Prefab(Child(null, "AnimatedValue", typeof(TextMesh)));
	}

	// The card: its collider on the card, the two buttons two levels under it (layer, button).
	static GameObject Card()
	{
		GameObject go = Child(null, "Card", typeof(BoxCollider), typeof(ColliderEvents));
		ComponentCard card = go.AddComponent<ComponentCard>();
		card.LayerCard = Child(go, "LayerCard", typeof(MeshRenderer));
		card.CardTexture = card.LayerCard.AddComponent<AssignTexture>();
		card.LayerButtons = Child(go, "LayerButtons");
		card.ButtonPlay = Button(card.LayerButtons, "ButtonPlay", "Play");
		card.ButtonDiscard = Button(card.LayerButtons, "ButtonDiscard", "Discard");
		card.LayerLocked = Child(go, "LayerLocked", typeof(MeshRenderer));
		return go;
	}

	// A field of the route, with its collider on a child.
	static GameObject Field()
	{
		GameObject go = Child(null, "Field");
		Fill(go.AddComponent<ComponentField>());
		Child(go, "Collider", typeof(MeshRenderer), typeof(BoxCollider), typeof(ColliderEvents));
		return go;
	}

	// The popup manager with its background and one inactive child per popup field.
	static T PopUps<T>() where T : BaseManagerPopUp
	{
		GameObject root = new GameObject(typeof(T).Name);
		T manager = root.AddComponent<T>();
		manager.Background = Child(root, "Background", typeof(MeshRenderer));
		manager.Background.SetActive(false);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			GameObject go = Child(root, f.FieldType.Name);
			go.SetActive(false);
			BasePopUp popup = (BasePopUp)go.AddComponent(f.FieldType);
			Fill(popup);
			f.SetValue(manager, popup);
			if (popup is PopUpMap) Dots(go);
		}
		return manager;
	}

	// Dots "0" to "14", each with its "on" child, under DotsContainer.
	static void Dots(GameObject parent)
	{
		GameObject go = Child(parent, "Dots");
		ComponentDots dots = go.AddComponent<ComponentDots>();
		dots.DotsContainer = Child(go, "DotsContainer");
		for (int i = 0; i <= 14; i++) Child(Child(dots.DotsContainer, i.ToString()), "on", typeof(MeshRenderer));
		Fill(dots);
	}

	static void Sound()
	{
		// The sound manager keeps itself across scenes, so a scene only brings one when none is left.
		if (Engine.Objects.Any(o => o.GetComponent<SoundManager>() != null)) return;
		Plain("SoundManager", typeof(SoundManager));
	}

	static GameObject Panel(GameObject parent, string name, Type type)
	{
		GameObject go = Child(parent, name);
		go.SetActive(false);
		Fill(go.AddComponent(type));
		return go;
	}

	static DialogButton[] Pointers(GameObject panel, int count)
	{
		DialogButton[] buttons = new DialogButton[count];
		for (int i = 0; i < count; i++)
		{
			buttons[i] = Button(panel, "Pointer" + (i + 1), (i + 1).ToString());
			Fill(buttons[i].gameObject.AddComponent<ComponentMapPointer>());
		}
		return buttons;
	}

	// A button: its collider, and the children it finds by name.
	static DialogButton Button(GameObject parent, string name, string caption)
	{
		GameObject go = Child(parent, name, typeof(BoxCollider));
		Child(go, "button_normal", typeof(MeshRenderer));
		Child(go, "button_down", typeof(MeshRenderer));
		Child(go, "TextButton", typeof(TextMesh)).GetComponent<TextMesh>().text = caption;
		return go.AddComponent<DialogButton>();
	}

	static GameObject Plain(string name, params Type[] types)
	{
		GameObject go = Child(null, name, types);
		foreach (Component c in go.GetComponents<MonoBehaviour>()) Fill(c);
		return go;
	}

	static GameObject Child(GameObject parent, string name, params Type[] types)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Gives each empty public field what the scene would hold. Fields named instance* are the
	/// singletons the code finds or the builder sets, and CurrentButton is runtime state.
	/// </summary>
	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = f.GetValue(c);
			if (f.Name.StartsWith("instance") || f.Name == "CurrentButton") continue;
			if (f.FieldType.IsArray)
			{
				if (value != null && ((Array)value).Length > 0) continue;
				int size;
				ArraySizes.TryGetValue(f.Name, out size);
				Array array = Array.CreateInstance(f.FieldType.GetElementType(), size);
				for (int i = 0; i < size; i++) array.SetValue(Make(f.FieldType.GetElementType(), f.Name + i, c.gameObject), i);
				f.SetValue(c, array);
			}
			else if (value == null)
			{
				object made = Make(f.FieldType, f.Name, c.gameObject);
				if (made != null) f.SetValue(c, made);
			}
		}
	}

	static object Make(Type type, string name, GameObject parent)
	{
		if (type == typeof(GameObject)) return Child(parent, name, typeof(MeshRenderer));
		if (type == typeof(Transform)) return Child(parent, name).transform;
		if (type == typeof(DialogButton)) return Button(parent, name, name.Replace("Button", string.Empty));
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Child(parent, name);
			if (type == typeof(ColliderEvents)) go.AddComponent<BoxCollider>();
			if (type == typeof(ColliderEvents) || type == typeof(MeshFilter) || type == typeof(AssignTexture)) go.AddComponent<MeshRenderer>();
			Component c = go.AddComponent(type);
			if (c is MonoBehaviour) Fill(c);
			return c;
		}
		Object asset = null;
		if (type == typeof(Material)) asset = new Material();
		if (type == typeof(Mesh)) asset = new Mesh();
		if (type == typeof(Texture2D)) asset = new Texture2D(1, 1);
		if (type == typeof(AudioClip)) asset = new AudioClip();
		if (type == typeof(Font)) asset = new Font();
		if (asset != null) asset.name = name;
		return asset;
	}
}
