// The scenes, built as the editor would have them: each object named after the field that holds it,
// so that Wire can fill the scripts' fields. Textures and sounds are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Splash()
	{
		Make("Splash").AddComponent<SplashScript>();
	}

	/// <summary>The game: every HUD but the main menu built inactive.</summary>
	public static void TempleRun()
	{
		GameObject manager = Make("GameManager");
		manager.AddComponent<MainScript>();
		manager.AddComponent<ScoreManager>();
		manager.AddComponent<SwipeScript>();
		manager.AddComponent<PurchaseStoreScript>();
		Make("ClickManager").AddComponent<ClickManagerScript>();
		GameObject audioManager = Make("AudioManager", Make("Main Camera"));
		audioManager.AddComponent<AudioSource>();
		AudioManager sounds = audioManager.AddComponent<AudioManager>();
		sounds.powerUpClip = new AudioClip { name = "powerup" };
		sounds.coinClip = new AudioClip { name = "coin" };
		Player();
		Make("Splash");

		GameObject menu = Make("Main_menuHUD");
		menu.AddComponent<MainMenuBackHandleScript>();
		Button("SoundBtn", menu, "sound_button");
		Button("FbButton", menu, "fb");
		Make("bgGrid", menu).transform.localPosition = new Vector3(0, -137.095f, 0);
		Make("grid", menu).transform.localPosition = new Vector3(0, -137.095f, 0);
		Make("RateDialogBox", null, false);
		Add<UILabel>("DailyTokenLabel", Make("DailyCoinsToken", null, false)).transform.parent.localPosition = new Vector3(0, 511.8535f, 0);

		GameObject play = Hud<GamePlayBackHandleScript>("Game_playHUD");
		Add<UISlider>("_progressbar", play);
		Add<UISprite>("_multiplyerIcon", play);
		Add<UISlider>("_secondProgressbar", play);
		Add<UISprite>("_secondMultiplyerIcon", play);
		foreach (string control in new[] { "Roll", "Jump", "Left", "Right" }) Make(control, play);

		GameObject pause = Hud<GamePauseBackHandleScript>("Game_pauseHUD");
		GameObject panel = Make("MovingPanel_GamePauseHUD", pause);
		panel.transform.localPosition = new Vector3(-65.36075f, 0, 0);
		GameObject pauseSound = Button("PauseSoundButton", panel, "sound_button");
		pause.GetComponent<GamePauseBackHandleScript>().SoundBtn = pauseSound;

		GameObject over = Hud<GameOverBachHandleScript>("Game_overHUD");
		Add<UILabel>("scoreLabel", over);
		Add<UILabel>("coinLabel", over);

		GameObject shop = Hud<StoreScript>("ShopHUD");
		shop.GetComponent<StoreScript>().MainMenuHUD = menu;
		Add<UILabel>("TotalUserCoins", shop);
		Button("Facebook_button", shop, "like");
		Add<UILabel>("Facebooklabel", shop).text = "Like us for 2000 coins";
		foreach (string power in new[] { "Boost", "CoinDoubler", "Magnet", "Multiplyer", "Shield" })
		{
			Add<UILabel>(power + "ScoreLabel", shop);
			Add<UISlider>("_progressbar" + power.Replace("CoinDoubler", "Coindoubler"), shop);
			Add<UILabel>(char.ToLower(power[0]) + power.Substring(1) + "StrengthLabel", shop);
		}

		GameObject me = Hud<CharacterScript>("MeCharacterHUD");
		foreach (string character in new[] { "main", "chiness", "girl" })
		{
			Add<UISprite>(character + "Unselected", me).spriteName = "unselected_bnt";
			Make(character + "Character", me);
			Make(character + "CharacterName", me);
		}

		GameObject missions = Hud<MissionScript>("MissionHUD");
		Add<UILabel>("MissionNo", missions);
		Add<UILabel>("MissionTxt", missions);
		Add<UISprite>("Checked", missions).spriteName = "box";
		Wire();
	}

	/// <summary>The player as PlayerControllerScript finds it: its model, the magnet on the arm, the power view.</summary>
	static void Player()
	{
		GameObject player = Make("Player");
		player.AddComponent<CharacterController>();
		PlayerControllerScript script = player.AddComponent<PlayerControllerScript>();
		GameObject panda = Make("Panda", player);
		Animation animation = panda.AddComponent<Animation>();
		script._animationClip = new[] { "run", "roll", "jump", "jump2", "jump3", "step_left", "step_right", "death", "death2" }
			.Select(name => Clip(animation, name)).ToArray();
		script.charTextureArr = Textures("panda", "chinese_panda", "girl_panda");
		Make("Panda_Mesh_V1", panda).AddComponent<Renderer>();
		GameObject bone = panda;
		foreach (string name in "Ctrl_Master/Ctrl_Roll/Spine_Waist_Bone/Spine_Chest_Bone/R_Arm_UpperBone/R_Arm_LowerBone/R_Arm_WristBone/Mag".Split('/'))
			bone = Make(name, bone);
		Make("Point", player);
		GameObject view = Make("shield_power", player, false);
		view.AddComponent<Renderer>();
		view.AddComponent<PowerViewScript>().textures = Textures("shield", "boost");
		Make("Blob Shadow", player);
	}

	/// <summary>NGUI's inventory examples on a database of three items.</summary>
	public static void Inventory()
	{
		GameObject prefabs = Make("Prefabs", null, false);
		InvDatabase database = Make("Database").AddComponent<InvDatabase>();
		database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, maxItemLevel = 10, attachment = Make("Sword", prefabs) });
		database.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, maxItemLevel = 10, attachment = Make("Shield", prefabs) });
		database.items.Add(new InvBaseItem { id = 3, name = "Axe", slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 20, attachment = Make("Axe", prefabs) });
		GameObject character = Make("Character");
		character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
		Make("EquipRandomItem").AddComponent<EquipRandomItem>();
		Make("Storage").AddComponent<UIItemStorage>();
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield })
		{
			Make(slot + "Point", character).AddComponent<InvAttachmentPoint>().slot = slot;
			UIEquipmentSlot equipmentSlot = Make(slot + "Slot").AddComponent<UIEquipmentSlot>();
			equipmentSlot.slot = slot;
			equipmentSlot.label = Add<UILabel>("label", equipmentSlot.gameObject);
		}
		for (int i = 0; i < 2; i++)
		{
			UIStorageSlot storageSlot = Make("StorageSlot" + i).AddComponent<UIStorageSlot>();
			storageSlot.slot = i;
			storageSlot.label = Add<UILabel>("label", storageSlot.gameObject);
		}
		Wire();
	}

	/// <summary>A blank model with Luka's clips, first child of parent.</summary>
	public static void Model(GameObject parent)
	{
		Animation animation = Make("model", parent).AddComponent<Animation>();
		Clip(animation, "Death");
		Clip(animation, "Hit");
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.active = active;
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static GameObject Hud<T>(string name) where T : Component, new()
	{
		GameObject hud = Make(name, null, false);
		hud.AddComponent<T>();
		return hud;
	}

	/// <summary>A button with its sprite on the child "Background".</summary>
	static GameObject Button(string name, GameObject parent, string sprite)
	{
		GameObject button = Make(name, parent);
		Add<UISlicedSprite>("Background", button).spriteName = sprite;
		return button;
	}

	static AnimationClip Clip(Animation animation, string name)
	{
		AnimationClip clip = new AnimationClip { name = name, length = 1 };
		animation.AddClip(clip, name);
		return clip;
	}

	static Texture[] Textures(params string[] names)
	{
		return names.Select(name => new Texture { name = name }).ToArray();
	}

	/// <summary>
	/// Fills each empty public field of the scene's scripts, as the editor's references would: a
	/// GameObject field with the object so named, a component field with that object's component,
	/// or else with the only one of its type in the scene.
	/// </summary>
	static void Wire()
	{
		foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(script) == null) field.SetValue(script, Find(field.Name, field.FieldType));
	}

	static object Find(string name, Type type)
	{
		GameObject named = Engine.objects.FirstOrDefault(o => o.name == name);
		if (type == typeof(GameObject)) return named;
		if (!typeof(Component).IsAssignableFrom(type)) return null;
		Component own = named != null ? named.GetComponent(type) : null;
		if (own != null) return own;
		Component[] all = Engine.objects.Select(o => o.GetComponent(type)).Where(c => c != null).ToArray();
		return all.Length == 1 ? all[0] : null;
	}
}
