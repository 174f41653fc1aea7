// The host's part: builds each scene's objects with the project's components and wires every field
// the scripts read, as the editor did in the scene files (which are not part of this project).
using UnityEngine;
using static GameHost.Build;

namespace GameHost
{
    public static class Scenes
    {
        /// <summary>
        /// Ties every bike array built here to the count DataStorage uses.
        /// </summary>
        public const int Bikes = DataStorage.NUMBER_OF_CARS;

        public static void RegisterAll()
        {
            // The three maps share the Race builder, so they get identical scenes.
            UnityEngine.Host.RegisterScene("Main", MainMenu);
            UnityEngine.Host.RegisterScene("Garage", Garage);
            UnityEngine.Host.RegisterScene("Showroom", Showroom);
            foreach (string map in new[] { "Map1", "Map2", "Map3" }) UnityEngine.Host.RegisterScene(map, Race);
        }

        /// <summary>The objects every scene has; returns the root of the 2D screen elements.</summary>
        static Transform Common()
        {
            // The UI camera's Camera2D pivot is bottom-left; Commands.Swipe reads this camera to
            // project the gear lever.
            GameObject cam = Obj("UICamera");
            cam.AddComponent<Camera>();
            cam.AddComponent<Camera2D>().pivot = Camera2D.Position.ButtomLeft;
            Obj("DataManager").AddComponent<DataManager>();
            Obj("Messages").AddComponent<Messages>();
            GameObject music = Obj("Music");
            // The music object shares the "Sound" tag with the race semaphores.
            music.tag = "Sound";
            AudioSource source = music.AddComponent<AudioSource>();
            source.clip = new AudioClip("music", 60f);
            source.loop = true;
            SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
            // The SoundManager gets the looping 60 s music source as its background and a single
            // one-second "cash" clip.
            sound.backghround = source;
            sound.audioClips = new[] { new AudioClip("cash", 1f) };
            Sprite("FadeScreen", null).gameObject.AddComponent<FadeScreen>();
            // Every screen element a scene builder makes is parented under this "UI" root.
            return Obj("UI").transform;
        }

        static CarManager Cars(bool race)
        {
            CarManager manager = Obj("CarManager").AddComponent<CarManager>();
            // Menu bikes go under "Bikes" at x = 0 and get no controller. Race bikes go under
            // "PlayerBikes" at x = -1, beside the computer bike at x = 1.
            Transform parent = Obj(race ? "PlayerBikes" : "Bikes").transform;
            manager.cars = new Car[Bikes];
            // Creates one bike per storage slot, named bike_0, bike_1 and so on, in index order.
            for (int i = 0; i < Bikes; i++) manager.cars[i] = Bike("bike_" + i, parent, race, race ? -1f : 0f);
            return manager;
        }

        static Texture[] Skins()
        {
            // Three skins, skin_0 to skin_2; the main menu pairs them with three riders, and the
            // race keeps the textures with no riders.
            Texture[] skins = new Texture[3];
            for (int i = 0; i < skins.Length; i++) skins[i] = new Texture { name = "skin_" + i };
            return skins;
        }

        static UIPanelInAppPurchase InApp(Transform parent)
        {
            // An 800x500 shop centred on screen; Main, Garage and Showroom each build their own
            // copy.
            UIPanelInAppPurchase panel = Place(Ui<UIPanelInAppPurchase>("PanelInApp", parent, 0, 0, 800, 500), GameObject2D.ScreenPoint.MiddleCenter);
            Text("shop_title", panel.transform, "SHOP");
            panel.btnClose = Button("shop_close", "close", panel.transform, "CLOSE");
            return panel;
        }

        static UIPanelSkills SkillsPanel(Transform parent)
        {
            // A 400x400 panel at the middle left, moved 200 pixels right (an offset of 15.625).
            // Its four rows sit at y = 1.5, 0.5, -0.5 and -1.5, one unit apart around the centre.
            UIPanelSkills panel = Place(Ui<UIPanelSkills>("Skills", parent, 0, 0, 400, 400), GameObject2D.ScreenPoint.MiddleLeft, 200);
            panel.skills = new[] {
                Skill<UISkill>("skill_top_speed", panel.transform, UISkill.Skill.TopSpeed, 1.5f),
                Skill<UISkill>("skill_acceleration", panel.transform, UISkill.Skill.Acceleration, 0.5f),
                Skill<UISkill>("skill_grip", panel.transform, UISkill.Skill.Grip, -0.5f),
                Skill<UISkill>("skill_nitro", panel.transform, UISkill.Skill.Nitro, -1.5f) };
            return panel;
        }

        static void MainMenu()
        {
            Transform ui = Common();
            // Of the scenes built here, only the main menu gets an AdSystem and a BikerManager
            // with riders.
            Obj("AdSystem").AddComponent<AdSystem>();
            Cars(false);
            BikerManager riders = Obj("BikerManager").AddComponent<BikerManager>();
            riders.bikers = new BikerManager.Biker[3];
            for (int i = 0; i < 3; i++) riders.bikers[i] = Obj("rider_" + i).AddComponent<BikerManager.Biker>();
            riders.textures = Skins();

            // Each screen below points back to this root through rootRef, and the root points to
            // it through its own field, so the two links are always set together.
            UIRootMain root = Obj("UIRootMain", ui).AddComponent<UIRootMain>();
            Transform r = root.transform;

            // The 100-pixel bar is anchored top-centre and moved 50 pixels down, so its top edge
            // meets the screen's top; the bottom bar is moved 50 up to match.
            UIBarTop top = Place(Ui<UIBarTop>("BarTop", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.TopCenter, 0, -50);
            top.rootRef = root;
            // The only button here with an icon; the two sprites are the sound-on and sound-off
            // images.
            top.btnSound = Button("sound", "sound_on", top.transform, "SOUND", true);
            top.btnShop = Button("free_rp", "free_rp", top.transform, "FREE RP");
            top.btnExit = Button("exit", "exit", top.transform);
            top.btnPrev = Button("prev", "prev", top.transform);
            top.btnNext = Button("next", "next", top.transform);
            top.btnBuy = Button("buy", "buy", top.transform);
            top.btnStart = Button("start", "start", top.transform);
            top.sprites = new[] { new Sprite { name = "icon_sound_on" }, new Sprite { name = "icon_sound_off" } };
            root.barTopRef = top;

            UIBarBottom bottom = Place(Ui<UIBarBottom>("BarBottom", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.ButtomCenter, 0, 50);
            bottom.rootRef = root;
            bottom.btnBiker = Button("biker", "biker", bottom.transform, "RIDER");
            bottom.btnFB = Button("facebook", "facebook", bottom.transform);
            bottom.btnGGS = Button("google", "google", bottom.transform);
            bottom.txtWarning = Text("warning", bottom.transform);
            bottom.txtWallet = Text("wallet", bottom.transform);
            root.barButtomRef = bottom;

            UIScreenBiker biker = Place(Ui<UIScreenBiker>("ScreenBiker", r, 0, 0, 1280, 500), GameObject2D.ScreenPoint.MiddleCenter);
            biker.rootRef = root;
            biker.btnPrev = Button("biker_left", "left", biker.transform);
            biker.btnNext = Button("biker_right", "right", biker.transform);
            biker.btnOk = Button("ok", "ok", biker.transform);
            biker.labelTxt = Text("biker_title", biker.transform, "CHOOSE YOUR RIDER");
            root.sBikerRef = biker;

            UIScreenMain main = Place(Ui<UIScreenMain>("ScreenMain", r, 0, 0, 600, 400), GameObject2D.ScreenPoint.MiddleCenter);
            main.rootRef = root;
            // Three buttons, in the order race, garage, showroom.
            main.btnsRef = new[] { Button("race", "race", main.transform), Button("garage", "garage", main.transform), Button("showroom", "showroom", main.transform) };
            main.txtWarning = Text("main_warning", main.transform);
            root.sMainRef = main;

            UIScreenRace race = Place(Ui<UIScreenRace>("ScreenRace", r, 0, 0, 1280, 400), GameObject2D.ScreenPoint.MiddleCenter);
            race.rootRef = root;
            race.btnCareer = Button("career", "career", race.transform);
            race.btnQuick = Button("quick_race", "quick_race", race.transform);
            root.sRaceRef = race;

            UIScreenMap map = Place(Ui<UIScreenMap>("ScreenMap", r, 0, 0, 1280, 720), GameObject2D.ScreenPoint.ButtomLeft);
            // Unscaled at the origin: the map points place themselves in screen units.
            map.go2D.constrain = GameObject2D.Constrain.None;
            map.rootRef = root;
            map.btnsRef = new[] { Button("map_left", "left", map.transform), Button("map_right", "right", map.transform) };
            map.mapRef = Ui<UIMap>("Map", map.transform, 0, 0, 1280, 600);
            // The map point template is built with no parent. Unlike other children, it
            // repositions itself, and it gets its collider, sprites and colours before it is made
            // a prefab and handed to the map.
            UIMapPoint point = Ui<UIMapPoint>("map_point", null, 0, 0, 100, 100);
            point.gameObject.AddComponent<BoxCollider2D>();
            point.label = "point";
            point.go2D.Reposition = true;
            point.srContent = Sprite("content", point.transform);
            point.srFlag = Sprite("flag", point.transform);
            // Three star sprites, star_0 to star_2.
            point.srPoints = new[] { Sprite("star_0", point.transform), Sprite("star_1", point.transform), Sprite("star_2", point.transform) };
            point.cOrange = new Color(1f, 0.55f, 0f);
            point.cOrange2 = new Color(1f, 0.7f, 0.3f);
            point.cGreen = new Color(0.2f, 0.7f, 0.2f);
            point.cGray = Color.gray;
            UnityEngine.Host.MakePrefab(point.gameObject);
            map.mapRef.prefabItem = point;
            root.sMapRef = map;

            UIScreenCareerOptions checkpoint = Place(Ui<UIScreenCareerOptions>("ScreenCheckpoint", r, 0, 0, 1280, 500), GameObject2D.ScreenPoint.MiddleCenter);
            checkpoint.rootRef = root;
            UICareerOptions options = Ui<UICareerOptions>("Options", checkpoint.transform);
            options.options = new UICareerOption[3];
            for (int i = 0; i < 3; i++)
            {
                // Options sit 1.2 units apart at y = 1.2, 0 and -1.2. They are named race_1 to
                // race_3 and all share the label "option", so a tap command tells them apart by
                // object name.
                UICareerOption option = Ui<UICareerOption>("race_" + (i + 1), options.transform, 0, 1.2f - 1.2f * i, 500, 100);
                option.gameObject.AddComponent<BoxCollider2D>();
                option.bg = Sprite("bg", option.transform);
                option.txtRacer = Text("racer", option.transform);
                option.txtLaps = Text("laps", option.transform);
                option.txtReward = Text("reward", option.transform);
                // The option's UIButton sits on the same object as its collider rather than on a
                // child.
                option.btnRef = option.gameObject.AddComponent<UIButton>();
                option.btnRef.label = "option";
                option.cOrange = new Color(1f, 0.55f, 0f);
                options.options[i] = option;
            }
            checkpoint.optionsRef = options;
            // A plain UI element with no script of its own beyond UI.
            checkpoint.iconMotor = Ui<UI>("icon_motor", checkpoint.transform);
            root.sCheckpointRef = checkpoint;

            // The car screen's caption is a UIText in a field named btnText, with two arrow
            // buttons.
            UIScreenCar car = Place(Ui<UIScreenCar>("ScreenCar", r, 0, 0, 1280, 500), GameObject2D.ScreenPoint.MiddleCenter);
            car.rootRef = root;
            car.btnText = Text("car_text", car.transform);
            car.btnsRef = new[] { Button("car_left", "left", car.transform), Button("car_right", "right", car.transform) };
            root.sCarRef = car;

            root.panelInAppRef = InApp(r);
        }

        static void Garage()
        {
            // Garage and Showroom get the common objects and menu bikes, but no ads or riders.
            Transform ui = Common();
            Cars(false);
            UIRootGarage root = Obj("UIRootGarage", ui).AddComponent<UIRootGarage>();
            Transform r = root.transform;

            UIGarageTopBar top = Place(Ui<UIGarageTopBar>("TopBar", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.TopCenter, 0, -50);
            top.rootRef = root;
            top.btnBack = Button("back", "back", top.transform);
            top.btnWheels = Button("wheels", "wheels", top.transform);
            top.btnTurbo = Button("turbo", "turbo", top.transform);
            top.btnAir = Button("air_filter", "air_filter", top.transform);
            top.btnNos = Button("nitro", "nitro", top.transform);
            // The paint button's object is named "color" and is captioned "PAINT".
            top.btnPaint = Button("color", "color", top.transform, "PAINT");
            root.topBarRef = top;

            UIGarageBottomBar bottom = Place(Ui<UIGarageBottomBar>("BottomBar", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.ButtomCenter, 0, 50);
            bottom.rootRef = root;
            bottom.labelWallet = Text("wallet_title", bottom.transform);
            bottom.valueDollars = Text("wallet_dollars", bottom.transform);
            bottom.valueCredits = Text("wallet_credits", bottom.transform);
            // The list button carries an icon and the caption "BIKES".
            bottom.btnList = Button("list", "list", bottom.transform, "BIKES", true);
            root.botomBarRef = bottom;

            UIScreenCarList list = Place(Ui<UIScreenCarList>("CarList", r, 0, 0, 1280, 600), GameObject2D.ScreenPoint.ButtomLeft);
            list.rootRef = root;
            list.icons = new Sprite[Bikes];
            list.btnItems = new UICarItem[Bikes];
            // One icon and one UICarItem button per bike: objects car_0 to car_(Bikes-1),
            // captioned from "BIKE 1" upward.
            for (int i = 0; i < Bikes; i++)
            {
                list.icons[i] = new Sprite { name = "icon_bike_" + i };
                list.btnItems[i] = Button<UICarItem>("car_" + i, "car", list.transform, "BIKE " + (i + 1));
            }
            root.carListRef = list;

            root.panelSkillsRef = SkillsPanel(r);

            // Anchored at the middle left and moved 300 pixels right, past the skills panel's 200.
            UIPanelUpgrade upgrade = Place(Ui<UIPanelUpgrade>("Upgrade", r, 0, 0, 500, 500), GameObject2D.ScreenPoint.MiddleLeft, 300);
            upgrade.rootRef = root;
            upgrade.title = Text("upgrade_title", upgrade.transform);
            upgrade.description = Text("upgrade_description", upgrade.transform);
            upgrade.warning = Text("upgrade_warning", upgrade.transform);
            // The cast holds because Skill built a UISkillUpgrade; the row starts on TopSpeed.
            UISkillUpgrade skill = (UISkillUpgrade)Skill<UISkillUpgrade>("upgrade_skill", upgrade.transform, UISkill.Skill.TopSpeed, 0f);
            skill.parentRef = upgrade;
            skill.barGreen = Sprite("bar_green", skill.transform);
            skill.txtValueUp = Text("value_up", skill.transform);
            skill.warning = Text("level", skill.transform);
            upgrade.skillRef = skill;
            upgrade.btnClose = Button("upgrade_close", "close", upgrade.transform, "CLOSE");
            upgrade.btnWithMoney = Button("money", "money", upgrade.transform);
            upgrade.btnWithCredits = Button("credits", "credits", upgrade.transform);
            // Empty wallet array.
            upgrade.wallet = new UIText[0];
            root.panelUpgradeRef = upgrade;

            root.panelInAppRef = InApp(r);

            UIPanelColors colors = Place(Ui<UIPanelColors>("Colors", r, 0, 0, 1280, 200), GameObject2D.ScreenPoint.ButtomCenter, 0, 150);
            colors.rootRef = root;
            // The paint swatch template has no parent and an empty caption, and it is made a
            // prefab before the panel is given it. The panel lists six colours.
            UIButton paint = Button("color_button", "paint", null, "");
            UnityEngine.Host.MakePrefab(paint.gameObject);
            colors.btnPrefab = paint;
            colors.btnClose = Button("color_close", "close", colors.transform, "CLOSE");
            colors.colors = new[] { Color.red, Color.green, new Color(0f, 0f, 1f), new Color(1f, 1f, 0f), Color.black, Color.white };
            root.panelColorRef = colors;
        }

        static void Showroom()
        {
            Transform ui = Common();
            Cars(false);
            UIRootShowroom root = Obj("UIRootShowroom", ui).AddComponent<UIRootShowroom>();
            Transform r = root.transform;

            // The showroom top bar gets only a title and no root link.
            root.topBarRef = Place(Ui<UIShowroomTopBar>("TopBar", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.TopCenter, 0, -50);
            Text("showroom_title", root.topBarRef.transform, "SHOWROOM");

            UIShowroomBottomBar bottom = Place(Ui<UIShowroomBottomBar>("BottomBar", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.ButtomCenter, 0, 50);
            bottom.btnPurchase = Button("buy", "buy", bottom.transform);
            bottom.labelWallet = Text("wallet_title", bottom.transform);
            bottom.valueDollars = Text("wallet_dollars", bottom.transform);
            bottom.valueCredits = Text("wallet_credits", bottom.transform);
            root.bottomBarRef = bottom;

            // Arrow buttons placed directly on the root: 100 pixels in from the left edge (offset
            // 7.8125) and 100 in from the right.
            root.btnPrev = Place(Button("left", "left", r), GameObject2D.ScreenPoint.MiddleLeft, 100);
            root.btnNext = Place(Button("right", "right", r), GameObject2D.ScreenPoint.MiddleRight, -100);
            root.skillsRef = SkillsPanel(r);

            // Anchored at the middle right and moved 380 pixels left.
            UIPanelMoney money = Place(Ui<UIPanelMoney>("Money", r, 0, 0, 500, 400), GameObject2D.ScreenPoint.MiddleRight, -380);
            money.rootRef = root;
            money.sprites = new Sprite[0];
            // Both pay buttons share the label "pay" and differ only by object name.
            money.dollars = Button<UIMoney>("pay_dollars", "pay", money.transform);
            money.credits = Button<UIMoney>("pay_credits", "pay", money.transform);
            money.title = Text("money_title", money.transform);
            money.titleWallet = Text("money_wallet", money.transform);
            money.valDollars = Text("money_dollars", money.transform);
            money.valCredits = Text("money_credits", money.transform);
            root.purchaseRef = money;

            // Keeps Ui's default 200x100 size, anchored bottom-left with no offset.
            UIScreenSkills screen = Place(Ui<UIScreenSkills>("ScreenSkills", r), GameObject2D.ScreenPoint.ButtomLeft);
            screen.rootRef = root;
            screen.panelSkillsRef = root.skillsRef;
            screen.panelMoneyRef = money;
            // The second entry reuses the bottom bar's buy button, so one object is referenced
            // from both the bottom bar and this screen.
            screen.btnsRef = new[] {
                Button("back", "back", screen.transform), bottom.btnPurchase,
                Button("skills_left", "left", screen.transform), Button("skills_right", "right", screen.transform) };
            root.screenSkillsRef = screen;

            root.panelInAppRef = InApp(r);

            // Sits 200 pixels above the bottom centre, clear of the 100-pixel bottom bar.
            UIMessages warning = Place(Ui<UIMessages>("Warning", r), GameObject2D.ScreenPoint.ButtomCenter, 0, 200);
            warning.rootRef = root;
            warning.txtWarning = Text("warning", warning.transform);
            root.msgRef = warning;
        }

        static void Race()
        {
            Transform ui = Common();
            // A second camera tagged MainCamera for the 3D race; the UI camera from Common stays
            // separate.
            GameObject raceCamera = Obj("RaceCamera");
            raceCamera.tag = "MainCamera";
            raceCamera.AddComponent<Camera>();
            BikerManager riders = Obj("BikerManager").AddComponent<BikerManager>();
            // An empty rider list, but the skins are still set.
            riders.bikers = new BikerManager.Biker[0];
            riders.textures = Skins();

            GameObject track = Obj("Track");
            InGameManager game = track.AddComponent<InGameManager>();
            track.AddComponent<AdLoader>().setAdCode = "ca-app-pub-0000000000000000/0000000000";
            game.StartLine = Obj("StartLine", track.transform).transform;
            // The finish line is 1310 units ahead of the start line along z.
            game.FinishLine = Obj("FinishLine", track.transform, 0, 0, 1310).transform;
            // Two camera points, in the order start and race.
            game.camPoints = new[] { Obj("cam_start", track.transform, 0, 6, -20).transform, Obj("cam_race", track.transform, 4, 2, -6).transform };
            game.buildings = Obj("buildings", track.transform, 10, 0, 500);

            CarManager bikes = Cars(true);
            // The computer bike is a full race bike under its own root at x = 1 and is not in the
            // manager's player array.
            bikes.computerCar = Bike("computer", Obj("ComputerBike").transform, true, 1f);
            // The road's CarFollower is given the computer bike's controller.
            Obj("Road").AddComponent<CarFollower>().car = bikes.computerCar.GetComponent<CarController>();

            Semaphore[] semaphores = new Semaphore[2];
            for (int s = 0; s < 2; s++)
            {
                // Two semaphores at x = -3 and 3, three up and five ahead. Each has an audio
                // source, the "Sound" tag, a 0.3 s beep, a 0.6 s go clip and four light children.
                semaphores[s] = Obj("semaphore_" + s, null, s == 0 ? -3f : 3f, 3f, 5f).AddComponent<Semaphore>();
                semaphores[s].gameObject.AddComponent<AudioSource>();
                semaphores[s].tag = "Sound";
                semaphores[s].audioClip = new AudioClip("beep", 0.3f);
                semaphores[s].audioClip1 = new AudioClip("go", 0.6f);
                semaphores[s].gos = new GameObject[4];
                for (int i = 0; i < 4; i++) semaphores[s].gos[i] = Obj("light_" + i, semaphores[s].transform);
            }

            UIRootInGame root = Obj("UIRootInGame", ui).AddComponent<UIRootInGame>();
            Transform r = root.transform;

            // A 200-pixel board moved 100 pixels up from the bottom centre, so it rests on the
            // bottom edge; it holds the speed clock and the camera switch.
            UICarboard board = Place(Ui<UICarboard>("Carboard", r, 0, 0, 1280, 200), GameObject2D.ScreenPoint.ButtomCenter, 0, 100);
            UIClockBoard clock = Obj("Clock", board.transform).AddComponent<UIClockBoard>();
            clock.needle = Obj("needle", clock.transform).transform;
            clock.valSpeed = Text("speed", clock.transform);
            root.btnSwitchCamRef = Button("switch", "switch", board.transform);
            root.carboardRef = board;

            UITopBarRace bar = Place(Ui<UITopBarRace>("RaceBar", r, 0, 0, 1280, 100), GameObject2D.ScreenPoint.TopLeft, 0, -50);
            // Both race markers start at x = 1 on the bar.
            bar.srPlayer = Sprite("marker_player", bar.transform, 1f).transform;
            bar.srComputer = Sprite("marker_computer", bar.transform, 1f).transform;
            root.topBarRaceRef = bar;

            UIStartScreen start = Place(Ui<UIStartScreen>("StartScreen", r, 0, 0, 400, 300), GameObject2D.ScreenPoint.MiddleCenter, 0, 40);
            start.txt = Text("countdown", start.transform);
            start.sr = Sprite("lights", start.transform);
            // The start screen is given both semaphores built above.
            start.semaphores = semaphores;
            root.startScreenRef = start;

            UIPanelEndRace end = Place(Ui<UIPanelEndRace>("EndRace", r, 0, 0, 800, 500), GameObject2D.ScreenPoint.MiddleCenter);
            end.btnRestart = Button("restart", "restart", end.transform);
            end.btnFinish = Button("finish", "finish", end.transform);
            end.title = Text("result", end.transform);
            end.valTime = Text("time", end.transform);
            end.valRewardDollars = Text("reward_dollars", end.transform);
            end.valRewardCredits = Text("reward_credits", end.transform);
            root.panelEndRaceRef = end;

            UIPanelDifficulty difficulty = Place(Ui<UIPanelDifficulty>("Difficulty", r, 0, 0, 800, 500), GameObject2D.ScreenPoint.MiddleCenter);
            difficulty.btns = new[] { Button("easy", "easy", difficulty.transform), Button("medium", "medium", difficulty.transform), Button("hard", "hard", difficulty.transform) };
            root.panelDifficultyRef = difficulty;

            // Placed 80 pixels in from the right and 50 down from the top.
            root.btnExitRef = Place(Button("exit", "exit", r), GameObject2D.ScreenPoint.TopRight, -80, -50);
            // The nitro button's caption is "", so it shows no text; it sits 150 pixels right of
            // and above the bottom-left corner.
            UIClockNitro nitro = Place(Button<UIClockNitro>("nitro", "nitro", r, ""), GameObject2D.ScreenPoint.ButtomLeft, 150, 150);
            nitro.srBar = Sprite("bar", nitro.transform);
            nitro.srGlow = Sprite("glow", nitro.transform);
            root.btnNitro = nitro;

            // The lever is a bare object at local (11, 1.5) under the UI root, with no
            // GameObject2D, so nothing lays it out; Commands.Swipe finds it by type.
            UIGearbox lever = Obj("gear_lever", r, 11f, 1.5f).AddComponent<UIGearbox>();
            lever.txtStep = Text("gear", lever.transform);
            lever.tutorial = Ui<UIGearboxTutorial>("gear_tutorial", lever.transform);
            lever.sr = Sprite("gear_light", lever.transform);
            // Three warning colours: amber, green and red.
            lever.colorsWarning = new[] { new Color(1f, 0.8f, 0f), Color.green, Color.red };
        }
    }
}
