// The start: the host's part. It builds level 1 as the scene holds it (every object, Inspector field and
// EventDelegate that the scripts use; prefabs as templates; missing art as blank named placeholders) and
// plays it from typed commands, one a line (see README.md). Nothing is drawn: "status" prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Start runs once with the command-line options, then standard input is read one line at a
	/// time until it ends or a "quit" arrives. An exception from one command is printed whole and
	/// the loop goes on, so a bad line doesn't end the session.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { if (!Command(line)) return; }
			catch (Exception e) { Console.WriteLine("error: " + e); }
		}
	}

	// Options: --screen WxH, --prefs FILE, --friends FILE. Runs the first frame.
	public static void Start(params string[] args)
	{
		string prefs = null, friends = null;
		// Options are read in pairs, a name and then its value; a trailing name with no value is
		// skipped because the loop needs i + 1 inside the array, and unknown names are passed
		// over.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--screen")
			{
				// The value must be two integers around an "x", so "1280x720" gives width 1280 and
				// height 720; a value without "x" throws an index error.
				string[] wh = args[i + 1].Split('x');
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
			}
			if (args[i] == "--prefs") prefs = args[i + 1];
			if (args[i] == "--friends") friends = args[i + 1];
		}
		// PlayerPrefs opens before FacebookManager because FacebookManager.Open reads the stored
		// sign-in from PlayerPrefs to decide whether the first person in the friends file is
		// already signed in.
		PlayerPrefs.Open(prefs);
		FacebookManager.Open(friends);
		Host.levels[1] = Build;
		Host.Load(1);
		Host.Step();
	}

	// Returns false on quit.
	public static bool Command(string line)
	{
		// Splitting drops empty entries, so runs of spaces count as one; a blank line or one
		// starting with "#" is skipped and still returns true.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		switch (w[0])
		{
			case "quit": return false;
			// "tap" sends OnClick with no argument, which UIButton runs as its onClick list;
			// "press" and "release" send OnPress(true or false), which UIEventTrigger maps to
			// onPress or onRelease. For example, "press Shoot" runs ui.Downshooting. A command
			// missing its name throws an index error, which Main prints.
			case "tap": Touch(w[1], "OnClick", null); break;
			case "press": Touch(w[1], "OnPress", true); break;
			case "release": Touch(w[1], "OnPress", false); break;
			case "key":
				// The name must match a KeyCode member, with case ignored; Host.Step then runs one
				// frame with that key set as down.
				Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Host.Step();
				break;
			case "click":
				// Coordinates are screen positions, the same space Status prints bottles in, so a
				// printed "bottle at 400 300" can be answered with "click 400 300".
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				Input.mouseDown = true;
				Host.Step();
				break;
			// Seconds are parsed with Number, so "wait 1.5" works in any locale; answers scheduled
			// with Host.After, such as the ad video's one-second reply, need a wait long enough to
			// reach them.
			case "wait": Host.Run(Number(w[1])); break;
			case "pause":
			case "resume":
				// The object list is copied with ToArray so handlers may create or destroy objects
				// without changing the list being walked; only objects active in the hierarchy get
				// the message, with true for "pause" and false for "resume".
				foreach (GameObject g in Host.objects.ToArray()) if (g.activeInHierarchy) g.SendMessage("OnApplicationPause", w[0] == "pause");
				Host.Step();
				break;
			case "status": Console.WriteLine(Status()); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// NGUI's touch: the blocker, when up, takes it; else the active object of that name, or the item
	// whose picture has that name (Rocket, Guideline, Barrier).
	static void Touch(string name, string message, object value)
	{
		// The blocker is checked first: while OpenPage_.NotClickAll(true) keeps it active, nothing
		// is touched and only "blocked" is printed, though a frame still runs.
		if (GameObject.Find("Blocker") != null) Console.WriteLine("blocked");
		else
		{
			// An active object with that name wins; only when there is none is a UITexture tried,
			// and the guard keeps the first whose texture has that name, so "tap Rocket" reaches
			// an item showing the Rocket picture.
			GameObject target = GameObject.Find(name);
			foreach (UITexture t in Host.Live<UITexture>())
				if (target == null && t.mainTexture != null && t.mainTexture.name == name) target = t.gameObject;
			if (target == null) Console.WriteLine("no " + name);
			else target.SendMessage(message, value);
		}
		Host.Step();
	}

	public static string Status()
	{
		List<string> s = new List<string>();
		OpenPage_ op = OpenPage_.op;
		// "none" is printed when OpenPage_.op isn't set yet or no page is open.
		s.Add("page " + (op == null || op.page == null ? "none" : op.page.name));
		if (GameObject.Find("Blocker") != null) s.Add("blocked");
		GAMECONTROLLER_ game = GAMECONTROLLER_.GAME;
		// The game lines appear only while the GamePlay HUD is active, so a menu with the HUD
		// hidden shows just the page and the labels.
		if (game != null && op.GamePlay.activeSelf)
		{
			s.Add("turn " + GAMECONTROLLER_._isTurnNow + (game.Ship_.dead ? " sunk" : ""));
			s.Add("ship x " + game.Ship_.transform.position.x.ToString("0.#"));
			if (game.ShipEnemyNow != null)
			{
				Transform enemy = game.ShipEnemyNow.transform;
				s.Add("enemy x " + enemy.position.x.ToString("0.#"));
				// Each child of the current enemy named FriendMarker reports the texture name on
				// its first child's material, which in the FriendMarker template is the Picture
				// child.
				for (int i = 0; i < enemy.childCount; i++)
					if (enemy.GetChild(i).name == "FriendMarker") s.Add("friend marker " + enemy.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture.name);
			}
			// Bottle positions go through the game camera's WorldToScreenPoint and are rounded to
			// whole pixels.
			foreach (GameObject g in Host.objects.ToArray())
				if (g.tag == "bottle" && g.activeInHierarchy)
				{
					Vector3 p = game.CamaraScreen.Cam.WorldToScreenPoint(g.transform.position);
					s.Add("bottle at " + p.x.ToString("0") + " " + p.y.ToString("0"));
				}
			// Items are listed in the grid's child order, by their _ItemType.
			for (int i = 0; i < game.UI_._uiGrid.transform.childCount; i++)
				s.Add("item " + game.UI_._uiGrid.transform.GetChild(i).GetComponent<_item>()._ItemType);
		}
		// Newlines inside a label become "; " so each label stays one entry of the comma-joined
		// line.
		foreach (UILabel l in Host.Live<UILabel>())
			if (l.text.Trim() != "") s.Add(l.name + ": " + l.text.Trim().Replace("\n", "; "));
		return string.Join(", ", s);
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, string tag = "Untagged")
	{
		// The position is set after parenting, so x and y are local to the parent, or world values
		// when there is none.
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	// A prefab: kept out of the running scene, copied by Instantiate.
	static GameObject Template(string name, string tag = "Untagged")
	{
		GameObject g = Obj(name, null, 0, 0, tag);
		g.isPrefab = true;
		return g;
	}

	/// <summary>
	/// The asset is blank apart from its name, and names are how Touch and Status tell pictures
	/// apart, so Art&lt;Texture&gt;("Rocket") is what "tap Rocket" matches.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		T art = new T();
		art.name = name;
		return art;
	}

	/// <summary>
	/// centreY lifts the collider, so Box(e, 8, 8, 2) gives an 8 by 8 box centred 2 units above the
	/// object's origin.
	/// </summary>
	static BoxCollider2D Box(GameObject g, float w, float h, float centreY = 0)
	{
		BoxCollider2D b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.center = new Vector2(0, centreY);
		return b;
	}

	/// <summary>
	/// The method is looked up by name on the target's type and its base types only when the event
	/// runs, so a misspelt name goes unnoticed until then; with no args the method is called
	/// without arguments.
	/// </summary>
	static EventDelegate Ev(MonoBehaviour target, string method, params object[] args) { return new EventDelegate(target, method, args); }

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel l = Obj(name, parent, 0, 0).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	/// <summary>
	/// The delegates run in the order given on each OnClick, so the Play buttons call ui.Play
	/// before op.ClosePage.
	/// </summary>
	static GameObject Button(GameObject parent, string name, params EventDelegate[] onClick)
	{
		GameObject g = Obj(name, parent, 0, 0);
		g.AddComponent<UIButton>().onClick.AddRange(onClick);
		return g;
	}

	/// <summary>
	/// Only the two labels of _SpecialAds are made here; each caller adds that page's buttons.
	/// </summary>
	static GameObject OfferPage(string name)
	{
		GameObject page = Template(name);
		_SpecialAds offer = page.AddComponent<_SpecialAds>();
		offer._uiLabelHead = Label(page, "Head", "");
		offer._uiLabelData = Label(page, "Data", "");
		return page;
	}

	/// <summary>
	/// Each drifting template gets a square collider of side size, a sprite named after it, and an
	/// ObjbackMove_ heading toward -x at the given speed.
	/// </summary>
	static GameObject Drifting(string name, string tag, float size, float speed)
	{
		GameObject g = Template(name, tag);
		Box(g, size, size);
		g.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
		ObjbackMove_ move = g.AddComponent<ObjbackMove_>();
		move.Dir = -Vector3.right;
		move.speed = speed;
		return g;
	}

	static GameObject Enemy(string name, bool twoShots)
	{
		GameObject e = Template(name, "enemy");
		Box(e, 8, 8, 2);
		_enemy en = e.AddComponent<_enemy>();
		en.isSkill_2Shot = twoShots;
		en.cg = e.AddComponent<SpriteRenderer>();
		en.art = new[] { Art<Sprite>(name), Art<Sprite>(name + "Wreck") };
		en.cg.sprite = en.art[0];
		en._anim = e.AddComponent<Animation>();
		en.cg_WaveMove = Obj("Wave", e, 0, -1).AddComponent<SpriteRenderer>();
		GameObject smoke = Obj("Smoke", e, 0, 2);
		smoke.SetActive(false);
		en.Smoke = smoke.AddComponent<ParticleSystem>();
		en.bodyart = new[] { Obj("Mast", e, 0, 4).transform, Obj("Flag", e, 0, 6).transform };
		en.targetshooting = Obj("Gun", e, -3, 3).transform;
		en.speeddown = 2;
		en.speedUp = 800;
		en.speedSide = 300;
		en.speedTuoq = 300;
		// The arrival tween starts off; once enabled, its Once style runs for 2 seconds, turns
		// itself off, and then calls _enemy.Endmove through onFinished.
		TweenPosition arrive = e.AddComponent<TweenPosition>();
		arrive.duration = 2;
		arrive.enabled = false;
		arrive.onFinished.Add(Ev(en, "Endmove"));
		GameObject crew = Obj("Crew", e, 2, 3);
		crew.AddComponent<SpriteRenderer>();
		crew.AddComponent<Man_>();
		return e;
	}

	// Level 1.
	static void Build()
	{
		GameObject camera = Obj("Camera", null, 35, 10);
		Camera cam = camera.AddComponent<Camera>();
		ScreenSetup screen = camera.AddComponent<ScreenSetup>();
		screen.Cam = cam;
		screen._scType = scType.landscape;

		GameObject sea = Obj("Sea", null, 35, -2, "ground");
		sea.transform.localScale = new Vector3(100, 1, 1);
		Box(sea, 1, 2);
		MatreralMoveSet_ ground = sea.AddComponent<MatreralMoveSet_>();
		ground.move = true;
		ground.MoveMatType_ = MoveMatType.x;
		ground.Materials_ = Art<Material>("Sea");

		GameObject shipObject = Obj("Ship", null, 10, 0, "Player");
		Box(shipObject, 6, 6, 1);
		_shipshooting ship = shipObject.AddComponent<_shipshooting>();
		ship.cg = shipObject.AddComponent<SpriteRenderer>();
		ship.art = new[] { Art<Sprite>("Ship"), Art<Sprite>("ShipWreck") };
		ship.cg.sprite = ship.art[0];
		ship._anim = shipObject.AddComponent<Animation>();
		ship._shootingPoint = Obj("ShootingPoint", shipObject, 12, 2).transform;
		// Target has no parent, so it stays at (0, -3) when the ship moves; Xmark's textpro aims
		// at it.
		ship._target = Obj("Target", null, 0, -3).transform;
		ship.cgDef = Obj("Shield", shipObject, 0, 1).AddComponent<SpriteRenderer>();
		ship.cgDef.enabled = false;
		ship.bodyart = new[] { Obj("Mast", shipObject, 0, 4).transform, Obj("Sail", shipObject, 1, 4).transform };
		GameObject smoke = Obj("Smoke", shipObject, 0, 2);
		smoke.SetActive(false);
		ship.Smoke = smoke.AddComponent<ParticleSystem>();
		GameObject xmark = Obj("Xmark", shipObject, 12, 2);
		ship.Xmark = xmark.AddComponent<textpro>();
		ship.Xmark.target = ship._target.gameObject;
		ship.Xmark.g = 40;
		ship.Xmark.radius = 135;
		ship.Xmark.enabled = false;
		ship.XmarkLine = xmark.AddComponent<LineRenderer>();
		ship.XmarkLine.enabled = false;

		GameObject control = Obj("GameController", null, 0, 0);
		GAMECONTROLLER_ game = control.AddComponent<GAMECONTROLLER_>();
		GameState_ state = control.AddComponent<GameState_>();
		FB_instan fb = control.AddComponent<FB_instan>();
		Sound_ sound = control.AddComponent<Sound_>();
		sound._source = control.AddComponent<AudioSource>();
		// Each public field of _soundList gets a clip named after the field without its prefix, so
		// _sound_Sfx_hitShip gets a clip named "hitShip".
		foreach (FieldInfo f in typeof(_soundList).GetFields()) f.SetValue(sound._list, Art<AudioClip>(f.Name.Replace("_sound_Sfx_", "")));
		// _AsdFuntion shares this object with GameState_ because ShowVideo answers by SendMessage
		// to the object with _AsdFuntion's name, here "GameController".
		_AsdFuntion asd = control.AddComponent<_AsdFuntion>();
		PlayPause_ pause = control.AddComponent<PlayPause_>();
		Raycast2D_MonitorClick_ click = control.AddComponent<Raycast2D_MonitorClick_>();
		OpenPage_ op = control.AddComponent<OpenPage_>();

		GameObject uiObject = Obj("UI", null, 0, 0);
		_ui ui = uiObject.AddComponent<_ui>();
		ui.speed = 35;
		ui._ship = ship;
		ui._imageTexture = new[] { Art<Texture>("Rocket"), Art<Texture>("Guideline"), Art<Texture>("Barrier") };
		ui._imageTextureShoot = new[] { Art<Texture>("ShootUp"), Art<Texture>("ShootDown") };
		// This HUD becomes op.GamePlay, whose activeSelf Status checks before printing game lines.
		GameObject hud = Obj("GamePlay", uiObject, 0, 0);
		ui._uiPoint = Label(hud, "Points", "0");
		ui._uiwind = Label(hud, "Wind", "0");
		ui._uiWindPostMove = Obj("WindArrow", hud, 0, 300).AddComponent<TweenPosition>();
		ui._uiWindPostMove.style = UITweener.Style.PingPong;
		ui._uiWindPostMove.from = new Vector3(0, 300, 0);
		ui._uiWindPostMove.to = new Vector3(40, 300, 0);
		ui._uiMark = Obj("Mark", hud, 0, 0).AddComponent<UITexture>();
		ui._uiPower = Obj("Power", hud, 0, -300).AddComponent<UITexture>();
		ui._uiPowerTemp = Obj("PowerTemp", hud, 0, -300).AddComponent<UITexture>();
		ui._uiPower.fillAmount = ui._uiPowerTemp.fillAmount = 0;
		GameObject shootBar = Obj("ShootingBar", hud, 0, -400);
		shootBar.SetActive(false);
		ui.shootingbar_ = shootBar.transform;
		GameObject shoot = Obj("Shoot", shootBar, 0, 0);
		// Shoot uses UIEventTrigger instead of UIButton, so it answers "press" and "release"
		// rather than "tap".
		UIEventTrigger trigger = shoot.AddComponent<UIEventTrigger>();
		trigger.onPress.Add(Ev(ui, "Downshooting"));
		trigger.onRelease.Add(Ev(ui, "Upshooting"));
		ui._uiBtmimageShoot = shoot.AddComponent<UITexture>();
		ui._uiBtmimageShoot.mainTexture = ui._imageTextureShoot[0];
		GameObject dodgeBar = Obj("DodgeBar", hud, 0, -400);
		dodgeBar.SetActive(false);
		ui.doggebar_ = dodgeBar.transform;
		Button(dodgeBar, "Left", Ev(ui, "_DoggeL"));
		Button(dodgeBar, "Centre", Ev(ui, "_DoggeC"));
		Button(dodgeBar, "Right", Ev(ui, "_DoggeR"));
		// When repositionNow is set, UIGrid lays the slots in a row 100 units apart: child 0 at x
		// 0, child 1 at x 100.
		ui._uiGrid = Obj("Slots", hud, -800, 400).AddComponent<UIGrid>();
		GameObject item = Template("Item");
		_item it = item.AddComponent<_item>();
		it.image_ = item.AddComponent<UITexture>();
		item.AddComponent<UIButton>().onClick.Add(Ev(it, "Click"));
		// The fly-in runs from (0, -200) to the zero default over 0.5 seconds, then calls
		// _item.finishScale.
		TweenPosition flyIn = item.AddComponent<TweenPosition>();
		flyIn.from = new Vector3(0, -200, 0);
		flyIn.duration = 0.5f;
		flyIn.onFinished.Add(Ev(it, "finishScale"));
		TweenRotation spin = item.AddComponent<TweenRotation>();
		spin.style = UITweener.Style.Loop;
		spin.enabled = false;
		ui.prefabs_Item = item;

		GameObject generator = Obj("Generator", null, 0, 0);
		genaration_ gen = generator.AddComponent<genaration_>();
		gen.GenPostion = Obj("GenPosition", generator, 90, 0).transform;
		gen.RangPostionGen = new[] { Obj("RangeFrom", generator, 50, 0).transform, Obj("RangeTo", generator, 60, 0).transform };
		gen.ListEnemy_prefabs = new[] { Enemy("Enemy", false), Enemy("EnemyTwoGuns", true) };
		GameObject sailor = Template("Sailor");
		sailor.AddComponent<SpriteRenderer>();
		sailor.AddComponent<SpriteAnimation_>()._sprites = new[] { Art<Sprite>("Sailor1"), Art<Sprite>("Sailor2") };
		gen.ListMan_prefabs = new[] { sailor };
		GameObject bullet = Template("Bullet", "bullet");
		Box(bullet, 1, 1);
		bullet_ b = bullet.AddComponent<bullet_>();
		b.cg = bullet.AddComponent<SpriteRenderer>();
		b.CC = bullet.AddComponent<CollisionCheck2D_>();
		// Each trigger entry stores the object entered, read back with getEnter, and then runs
		// bullet_.Hit.
		b.CC.onEnter = Ev(b, "Hit");
		mover m = bullet.AddComponent<mover>();
		m.g = -40;
		// mover.Start_now turns radius 135 into a launch angle of 180 - 135 = 45 degrees.
		m.radius = 135;
		Rigidbody2D body = bullet.AddComponent<Rigidbody2D>();
		// Gravity stays off during the computed arc; mover sets gravityScale to 1 when the flight
		// time is over, and then the bullet falls.
		body.gravityScale = 0;
		body.mass = 10;
		gen.bullet_prefabs = bullet;
		gen.boomExp_prefabs = Template("Boom");
		gen.SphExp_prefabs = Template("Splash");
		gen.Coin_prefabs = Template("Coin");
		gen.bottle_prefabs = Drifting("Bottle", "bottle", 2, 3);
		gen.Clound_prefabs = new[] { Drifting("Cloud", "view", 6, 1) };
		gen.Noke_prefabs = Drifting("Rock", "noke", 3, 2);
		gen.Noke_prefabs.GetComponent<ObjbackMove_>().IgnoreGoble = true;
		gen.Noke_prefabs.AddComponent<TweenRotation>().style = UITweener.Style.Loop;
		Obj("Stone", gen.Noke_prefabs, 0, 0).AddComponent<TweenRotation>().enabled = false;
		gen.friends_post = Template("FriendMarker");
		// This Picture child is child 0 of each FriendMarker copy, the renderer Status reads.
		Obj("Picture", gen.friends_post, 0, 8).AddComponent<MeshRenderer>().sharedMaterial = Art<Material>("Picture");

		GameObject endLine = Obj("EndLine", null, -20, 10);
		Box(endLine, 2, 60);
		checkEndline end = endLine.AddComponent<checkEndline>();
		end.c2d = endLine.AddComponent<CollisionCheck2D_>();
		end.c2d.onEnter = Ev(end, "des");

		game.UI_ = ui;
		game.Ground_ = ground;
		game.Ship_ = ship;
		game.Gen_ = gen;
		game.CamaraScreen = screen;
		state._CountShowRate = 2;
		state._CountShowAds = 3;
		state._isChangeRandomAsdEndPer = 30;
		state._OnDeadshow = Ev(asd, "ShowAdmob", true);
		state._OnPlay = Ev(ui, "Play");
		state._OnGetClickAdsOk = Ev(ui, "finishBonusAds");
		pause.onExit = Ev(ui, "_pause");
		pause.onEnter = Ev(ui, "_unpause");
		click._cam = cam;
		click._onClick = Ev(ui, "keepBottle");

		GameObject tech = Template("TechPage");
		Label(tech, "Help", "Hold Shoot for power, release to fire; then dodge Left, Centre or Right.");
		Button(tech, "Play", Ev(ui, "Play"), Ev(op, "ClosePage"));
		GameObject start = Template("StartPage");
		_StartPage startPage = start.AddComponent<_StartPage>();
		Button(start, "Play", Ev(ui, "Play"), Ev(op, "ClosePage"));
		startPage.btmLoginFb = Button(start, "Login", Ev(fb, "clickLoginGetFriend")).transform;
		Button(start, "Menu", Ev(ui, "openGrandMenuNow"));
		startPage.swipMenu = Obj("SwipeMenu", start, 0, 0);
		startPage.swipMenu.SetActive(false);
		Button(startPage.swipMenu, "CloseMenu", Ev(ui, "CloseGrandMenuNow"));
		Label(startPage.swipMenu, "MenuTitle", "Menu");
		startPage.FriendsBoard_._uiList = Label(start, "Board", "");
		GameObject dead = Template("DeadPage");
		_DeadPage deadPage = dead.AddComponent<_DeadPage>();
		deadPage._uiPoint = Label(dead, "Score", "");
		deadPage._uiTopPoint = Label(dead, "Best", "");
		Button(dead, "Replay", Ev(ui, "Replay"));
		GameObject review = Template("ReviewPage");
		Button(review, "Rate", Ev(ui, "AccReview"));
		Button(review, "Later", Ev(ui, "desReview"));
		GameObject reborn = OfferPage("RebornPage");
		Button(reborn, "Watch", Ev(asd, "ShowVideoAds"));
		Button(reborn, "Close", Ev(op, "ClosePage"));
		GameObject finish = OfferPage("RebornPage_Finish");
		Button(finish, "Ok", Ev(ui, "getBonusAds"), Ev(op, "ClosePage"));
		op.GamePlay = hud;
		// The order must follow PageType, because OpenPage indexes pages by (int)type;
		// OpenPage(PageType.DeadPage) copies pages[2], the DeadPage template.
		op.pages = new[] { tech, start, dead, review, reborn, finish };
		// The blocker starts inactive; NotClickAll(true) from _AsdFuntion.ShowVideoAds turns it
		// on, and Touch then refuses every tap.
		op.blocker = Obj("Blocker", null, 0, 0);
		op.blocker.SetActive(false);

		GameObject inventory = Obj("Inventory", null, 0, 0);
		InvDatabase db = inventory.AddComponent<InvDatabase>();
		// If this is the only database in InvDatabase.list, it sits at place 0, so the IDs 0, 1
		// and 2 decode as Sword, Shield and Helmet: 0 >> 16 gives database 0, and ID & 0xFFFF
		// gives the index.
		db.items.Add(new InvBaseItem { name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 5, maxItemLevel = 20 });
		GameObject hero = Obj("Equipment", inventory, 0, 0);
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 1 };
		Obj("RandomItem", inventory, 0, 0).AddComponent<EquipRandomItem>().equipment = equipment;
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
		{
			// Slot objects are named from the enum, WeaponSlot, ShieldSlot and HeadSlot, which are
			// the names "tap" uses to reach them.
			GameObject slot = Obj(s + "Slot", inventory, 0, 0);
			UIEquipmentSlot equip = slot.AddComponent<UIEquipmentSlot>();
			equip.label = slot.AddComponent<UILabel>();
			equip.equipment = equipment;
			equip.slot = s;
		}
	}
}
