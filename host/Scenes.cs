// The host's part: builds each scene's objects with the project's components and wires every field
// the scripts read, as the editor did in the scene files (which are not part of this project).
using UnityEngine;
using static GameHost.Build;

namespace GameHost
{
    public static class Scenes
    {
        public const int Bikes = 15;

        public static void RegisterAll()
        {
            UnityEngine.Host.RegisterScene("Main", MainMenu);
            UnityEngine.Host.RegisterScene("Garage", Garage);
            UnityEngine.Host.RegisterScene("Showroom", Showroom);
            foreach (string map in new[] { "Map1", "Map2", "Map3" }) UnityEngine.Host.RegisterScene(map, Race);
        }

        /// <summary>The objects every scene has; returns the root of the 2D screen elements.</summary>
        static Transform Common()
        {
            GameObject cam = Obj("UICamera");
            cam.AddComponent<Camera>();
            cam.AddComponent<Camera2D>().pivot = Camera2D.Position.ButtomLeft;
            Obj("DataManager").AddComponent<DataManager>();
            Obj("Messages").AddComponent<Messages>();
            GameObject music = Obj("Music");
            music.tag = "Sound";
            AudioSource source = music.AddComponent<AudioSource>();
            source.clip = new AudioClip("music", 60f);
            source.loop = true;
            SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
            sound.backghround = source;
            sound.audioClips = new[] { new AudioClip("cash", 1f) };
            Sprite("FadeScreen", null).gameObject.AddComponent<FadeScreen>();
            return Obj("UI").transform;
        }

        static CarManager Cars(bool race)
        {
            CarManager manager = Obj("CarManager").AddComponent<CarManager>();
            Transform parent = Obj(race ? "PlayerBikes" : "Bikes").transform;
            manager.cars = new Car[Bikes];
            for (int i = 0; i < Bikes; i++) manager.cars[i] = Bike("bike_" + i, parent, race, race ? -1f : 0f);
            return manager;
        }

        static Texture[] Skins()
        {
            Texture[] skins = new Texture[3];
            for (int i = 0; i < skins.Length; i++) skins[i] = new Texture { name = "skin_" + i };
            return skins;
        }

        static UIPanelInAppPurchase InApp(Transform parent)
        {
            UIPanelInAppPurchase panel = Ui<UIPanelInAppPurchase>("PanelInApp", parent, 6.4f, 3.6f, 800, 500);
            Text("shop_title", panel.transform, "SHOP");
            panel.btnClose = Button("shop_close", "close", panel.transform, "CLOSE");
            return panel;
        }

        static UIPanelSkills SkillsPanel(Transform parent)
        {
            UIPanelSkills panel = Ui<UIPanelSkills>("Skills", parent, 2f, 3.6f, 400, 400);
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
            Obj("AdSystem").AddComponent<AdSystem>();
            Cars(false);
            BikerManager riders = Obj("BikerManager").AddComponent<BikerManager>();
            riders.bikers = new BikerManager.Biker[3];
            for (int i = 0; i < 3; i++) riders.bikers[i] = Obj("rider_" + i).AddComponent<BikerManager.Biker>();
            riders.textures = Skins();

            UIRootMain root = Obj("UIRootMain", ui).AddComponent<UIRootMain>();
            Transform r = root.transform;

            UIBarTop top = Ui<UIBarTop>("BarTop", r, 6.4f, 6.7f, 1280, 100);
            top.rootRef = root;
            top.btnSound = Button("sound", "sound_on", top.transform, "SOUND", true);
            top.btnShop = Button("free_rp", "free_rp", top.transform, "FREE RP");
            top.btnExit = Button("exit", "exit", top.transform);
            top.btnPrev = Button("prev", "prev", top.transform);
            top.btnNext = Button("next", "next", top.transform);
            top.btnBuy = Button("buy", "buy", top.transform);
            top.btnStart = Button("start", "start", top.transform);
            top.sprites = new[] { new Sprite { name = "icon_sound_on" }, new Sprite { name = "icon_sound_off" } };
            root.barTopRef = top;

            UIBarBottom bottom = Ui<UIBarBottom>("BarBottom", r, 6.4f, 0.5f, 1280, 100);
            bottom.rootRef = root;
            bottom.btnBiker = Button("biker", "biker", bottom.transform, "RIDER");
            bottom.btnFB = Button("facebook", "facebook", bottom.transform);
            bottom.btnGGS = Button("google", "google", bottom.transform);
            bottom.txtWarning = Text("warning", bottom.transform);
            bottom.txtWallet = Text("wallet", bottom.transform);
            root.barButtomRef = bottom;

            UIScreenBiker biker = Ui<UIScreenBiker>("ScreenBiker", r, 6.4f, 3.6f, 1280, 500);
            biker.rootRef = root;
            biker.btnPrev = Button("biker_left", "left", biker.transform);
            biker.btnNext = Button("biker_right", "right", biker.transform);
            biker.btnOk = Button("ok", "ok", biker.transform);
            biker.labelTxt = Text("biker_title", biker.transform, "CHOOSE YOUR RIDER");
            root.sBikerRef = biker;

            UIScreenMain main = Ui<UIScreenMain>("ScreenMain", r, 6.4f, 3.6f, 600, 400);
            main.rootRef = root;
            main.btnsRef = new[] { Button("race", "race", main.transform), Button("garage", "garage", main.transform), Button("showroom", "showroom", main.transform) };
            main.txtWarning = Text("main_warning", main.transform);
            root.sMainRef = main;

            UIScreenRace race = Ui<UIScreenRace>("ScreenRace", r, 6.4f, 3.6f, 1280, 400);
            race.rootRef = root;
            race.btnCareer = Button("career", "career", race.transform);
            race.btnQuick = Button("quick_race", "quick_race", race.transform);
            root.sRaceRef = race;

            UIScreenMap map = Ui<UIScreenMap>("ScreenMap", r, 0, 0, 1280, 720);
            map.rootRef = root;
            map.btnsRef = new[] { Button("map_left", "left", map.transform), Button("map_right", "right", map.transform) };
            map.mapRef = Ui<UIMap>("Map", map.transform, 0, 0, 1280, 600);
            UIMapPoint point = Ui<UIMapPoint>("map_point", null, 0, 0, 100, 100);
            point.gameObject.AddComponent<BoxCollider2D>();
            point.label = "point";
            point.go2D.Reposition = true;
            point.srContent = Sprite("content", point.transform);
            point.srFlag = Sprite("flag", point.transform);
            point.srPoints = new[] { Sprite("star_0", point.transform), Sprite("star_1", point.transform), Sprite("star_2", point.transform) };
            point.cOrange = new Color(1f, 0.55f, 0f);
            point.cOrange2 = new Color(1f, 0.7f, 0.3f);
            point.cGreen = new Color(0.2f, 0.7f, 0.2f);
            point.cGray = Color.gray;
            UnityEngine.Host.MakePrefab(point.gameObject);
            map.mapRef.prefabItem = point;
            root.sMapRef = map;

            UIScreenCareerOptions checkpoint = Ui<UIScreenCareerOptions>("ScreenCheckpoint", r, 6.4f, 3.6f, 1280, 500);
            checkpoint.rootRef = root;
            UICareerOptions options = Ui<UICareerOptions>("Options", checkpoint.transform);
            options.options = new UICareerOption[3];
            for (int i = 0; i < 3; i++)
            {
                UICareerOption option = Ui<UICareerOption>("race_" + (i + 1), options.transform, 0, 1.2f - 1.2f * i, 500, 100);
                option.gameObject.AddComponent<BoxCollider2D>();
                option.bg = Sprite("bg", option.transform);
                option.txtRacer = Text("racer", option.transform);
                option.txtLaps = Text("laps", option.transform);
                option.txtReward = Text("reward", option.transform);
                option.btnRef = option.gameObject.AddComponent<UIButton>();
                option.btnRef.label = "option";
                option.cOrange = new Color(1f, 0.55f, 0f);
                options.options[i] = option;
            }
            checkpoint.optionsRef = options;
            checkpoint.iconMotor = Ui<UI>("icon_motor", checkpoint.transform);
            root.sCheckpointRef = checkpoint;

            UIScreenCar car = Ui<UIScreenCar>("ScreenCar", r, 6.4f, 3.6f, 1280, 500);
            car.rootRef = root;
            car.btnText = Text("car_text", car.transform);
            car.btnsRef = new[] { Button("car_left", "left", car.transform), Button("car_right", "right", car.transform) };
            root.sCarRef = car;

            root.panelInAppRef = InApp(r);
        }

        static void Garage()
        {
            Transform ui = Common();
            Cars(false);
            UIRootGarage root = Obj("UIRootGarage", ui).AddComponent<UIRootGarage>();
            Transform r = root.transform;

            UIGarageTopBar top = Ui<UIGarageTopBar>("TopBar", r, 6.4f, 6.7f, 1280, 100);
            top.rootRef = root;
            top.btnBack = Button("back", "back", top.transform);
            top.btnWheels = Button("wheels", "wheels", top.transform);
            top.btnTurbo = Button("turbo", "turbo", top.transform);
            top.btnAir = Button("air_filter", "air_filter", top.transform);
            top.btnNos = Button("nitro", "nitro", top.transform);
            top.btnPaint = Button("color", "color", top.transform, "PAINT");
            root.topBarRef = top;

            UIGarageBottomBar bottom = Ui<UIGarageBottomBar>("BottomBar", r, 6.4f, 0.5f, 1280, 100);
            bottom.rootRef = root;
            bottom.labelWallet = Text("wallet_title", bottom.transform);
            bottom.valueDollars = Text("wallet_dollars", bottom.transform);
            bottom.valueCredits = Text("wallet_credits", bottom.transform);
            bottom.btnList = Button("list", "list", bottom.transform, "BIKES", true);
            root.botomBarRef = bottom;

            UIScreenCarList list = Ui<UIScreenCarList>("CarList", r, 0, 0, 1280, 600);
            list.rootRef = root;
            list.icons = new Sprite[Bikes];
            list.btnItems = new UICarItem[Bikes];
            for (int i = 0; i < Bikes; i++)
            {
                list.icons[i] = new Sprite { name = "icon_bike_" + i };
                list.btnItems[i] = Button<UICarItem>("car_" + i, "car", list.transform, "BIKE " + (i + 1));
            }
            root.carListRef = list;

            root.panelSkillsRef = SkillsPanel(r);

            UIPanelUpgrade upgrade = Ui<UIPanelUpgrade>("Upgrade", r, 3f, 3.6f, 500, 500);
            upgrade.rootRef = root;
            upgrade.title = Text("upgrade_title", upgrade.transform);
            upgrade.description = Text("upgrade_description", upgrade.transform);
            upgrade.warning = Text("upgrade_warning", upgrade.transform);
            UISkillUpgrade skill = (UISkillUpgrade)Skill<UISkillUpgrade>("upgrade_skill", upgrade.transform, UISkill.Skill.TopSpeed, 0f);
            skill.parentRef = upgrade;
            skill.barGreen = Sprite("bar_green", skill.transform);
            skill.txtValueUp = Text("value_up", skill.transform);
            skill.warning = Text("level", skill.transform);
            upgrade.skillRef = skill;
            upgrade.btnClose = Button("upgrade_close", "close", upgrade.transform, "CLOSE");
            upgrade.btnWithMoney = Button("money", "money", upgrade.transform);
            upgrade.btnWithCredits = Button("credits", "credits", upgrade.transform);
            upgrade.wallet = new UIText[0];
            root.panelUpgradeRef = upgrade;

            root.panelInAppRef = InApp(r);

            UIPanelColors colors = Ui<UIPanelColors>("Colors", r, 6.4f, 1.5f, 1280, 200);
            colors.rootRef = root;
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

            root.topBarRef = Ui<UIShowroomTopBar>("TopBar", r, 6.4f, 6.7f, 1280, 100);
            Text("showroom_title", root.topBarRef.transform, "SHOWROOM");

            UIShowroomBottomBar bottom = Ui<UIShowroomBottomBar>("BottomBar", r, 6.4f, 0.5f, 1280, 100);
            bottom.btnPurchase = Button("buy", "buy", bottom.transform);
            bottom.labelWallet = Text("wallet_title", bottom.transform);
            bottom.valueDollars = Text("wallet_dollars", bottom.transform);
            bottom.valueCredits = Text("wallet_credits", bottom.transform);
            root.bottomBarRef = bottom;

            root.btnPrev = Button("left", "left", r, null, false, 1f, 3.6f);
            root.btnNext = Button("right", "right", r, null, false, 11.8f, 3.6f);
            root.skillsRef = SkillsPanel(r);

            UIPanelMoney money = Ui<UIPanelMoney>("Money", r, 9f, 3.6f, 500, 400);
            money.rootRef = root;
            money.sprites = new Sprite[0];
            money.dollars = Button<UIMoney>("pay_dollars", "pay", money.transform);
            money.credits = Button<UIMoney>("pay_credits", "pay", money.transform);
            money.title = Text("money_title", money.transform);
            money.titleWallet = Text("money_wallet", money.transform);
            money.valDollars = Text("money_dollars", money.transform);
            money.valCredits = Text("money_credits", money.transform);
            root.purchaseRef = money;

            UIScreenSkills screen = Ui<UIScreenSkills>("ScreenSkills", r);
            screen.rootRef = root;
            screen.panelSkillsRef = root.skillsRef;
            screen.panelMoneyRef = money;
            screen.btnsRef = new[] {
                Button("back", "back", screen.transform), bottom.btnPurchase,
                Button("skills_left", "left", screen.transform), Button("skills_right", "right", screen.transform) };
            root.screenSkillsRef = screen;

            root.panelInAppRef = InApp(r);

            UIMessages warning = Ui<UIMessages>("Warning", r, 6.4f, 2f);
            warning.rootRef = root;
            warning.txtWarning = Text("warning", warning.transform);
            root.msgRef = warning;
        }

        static void Race()
        {
            Transform ui = Common();
            GameObject raceCamera = Obj("RaceCamera");
            raceCamera.tag = "MainCamera";
            raceCamera.AddComponent<Camera>();
            BikerManager riders = Obj("BikerManager").AddComponent<BikerManager>();
            riders.bikers = new BikerManager.Biker[0];
            riders.textures = Skins();

            GameObject track = Obj("Track");
            InGameManager game = track.AddComponent<InGameManager>();
            track.AddComponent<AdLoader>().setAdCode = "ca-app-pub-0000000000000000/0000000000";
            game.StartLine = Obj("StartLine", track.transform).transform;
            game.FinishLine = Obj("FinishLine", track.transform, 0, 0, 1310).transform;
            game.camPoints = new[] { Obj("cam_start", track.transform, 0, 6, -20).transform, Obj("cam_race", track.transform, 4, 2, -6).transform };
            game.buildings = Obj("buildings", track.transform, 10, 0, 500);

            CarManager bikes = Cars(true);
            bikes.computerCar = Bike("computer", Obj("ComputerBike").transform, true, 1f);
            Obj("Road").AddComponent<CarFollower>().car = bikes.computerCar.GetComponent<CarController>();

            Semaphore[] semaphores = new Semaphore[2];
            for (int s = 0; s < 2; s++)
            {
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

            UICarboard board = Ui<UICarboard>("Carboard", r, 6.4f, 1f, 1280, 200);
            UIClockBoard clock = Obj("Clock", board.transform).AddComponent<UIClockBoard>();
            clock.needle = Obj("needle", clock.transform).transform;
            clock.valSpeed = Text("speed", clock.transform);
            root.btnSwitchCamRef = Button("switch", "switch", board.transform);
            root.carboardRef = board;

            UITopBarRace bar = Ui<UITopBarRace>("RaceBar", r, 0, 6.7f, 1280, 100);
            bar.srPlayer = Sprite("marker_player", bar.transform, 1f).transform;
            bar.srComputer = Sprite("marker_computer", bar.transform, 1f).transform;
            root.topBarRaceRef = bar;

            UIStartScreen start = Ui<UIStartScreen>("StartScreen", r, 6.4f, 4f, 400, 300);
            start.txt = Text("countdown", start.transform);
            start.sr = Sprite("lights", start.transform);
            start.semaphores = semaphores;
            root.startScreenRef = start;

            UIPanelEndRace end = Ui<UIPanelEndRace>("EndRace", r, 6.4f, 3.6f, 800, 500);
            end.btnRestart = Button("restart", "restart", end.transform);
            end.btnFinish = Button("finish", "finish", end.transform);
            end.title = Text("result", end.transform);
            end.valTime = Text("time", end.transform);
            end.valRewardDollars = Text("reward_dollars", end.transform);
            end.valRewardCredits = Text("reward_credits", end.transform);
            root.panelEndRaceRef = end;

            UIPanelDifficulty difficulty = Ui<UIPanelDifficulty>("Difficulty", r, 6.4f, 3.6f, 800, 500);
            difficulty.btns = new[] { Button("easy", "easy", difficulty.transform), Button("medium", "medium", difficulty.transform), Button("hard", "hard", difficulty.transform) };
            root.panelDifficultyRef = difficulty;

            root.btnExitRef = Button("exit", "exit", r, null, false, 12f, 6.7f);
            UIClockNitro nitro = Button<UIClockNitro>("nitro", "nitro", r, "", false, 1.5f, 1.5f);
            nitro.srBar = Sprite("bar", nitro.transform);
            nitro.srGlow = Sprite("glow", nitro.transform);
            root.btnNitro = nitro;

            UIGearbox lever = Obj("gear_lever", r, 11f, 1.5f).AddComponent<UIGearbox>();
            lever.txtStep = Text("gear", lever.transform);
            lever.tutorial = Ui<UIGearboxTutorial>("gear_tutorial", lever.transform);
            lever.sr = Sprite("gear_light", lever.transform);
            lever.colorsWarning = new[] { new Color(1f, 0.8f, 0f), Color.green, Color.red };
        }
    }
}
