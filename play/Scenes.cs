// The scenes of the build (indices 0 to 4), built in code out of GameObjects that hold the
// game's own components, in the place of Unity scene files. Sprites, clips and materials are
// blank placeholders named for what they show.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder below creates a scene's objects and fills the game scripts' public fields directly;
/// a component whose method becomes a button's listener is added before that button is made.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Builders are only registered here; Engine.LoadScene runs them, so this has to come before
    /// any scene loads.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Select);
        Engine.RegisterScene(2, Load);
        Engine.RegisterScene(3, Game);
        Engine.RegisterScene(4, Rank);
    }

    /// <summary>
    /// The tag is set and the parent attached before SetActive, and SetParent with false keeps the
    /// local position, rotation and scale as given; an object made inactive still takes components
    /// and children afterward.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sets the local position and hands back the same object so calls can be nested.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z = 0)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The object is built at the root and passed to Engine.Prefab; components and children are
    /// then added to whatever that returns.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        return Engine.Prefab(Obj(name, null, true, tag));
    }

    static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>count placeholders named prefix + number, numbered from first.</summary>
    static Sprite[] Sprites(string prefix, int count = 10, int first = 0)
    {
        return Enumerable.Range(first, count).Select(i => Sprite(prefix + i)).ToArray();
    }

    /// <summary>
    /// Always six, named prefix1 to prefix6.
    /// </summary>
    static Material[] Materials(string prefix)
    {
        return Enumerable.Range(1, 6).Select(i => new Material { name = prefix + i }).ToArray();
    }

    static Image Img(string name, GameObject parent, Sprite sprite = null, bool active = true)
    {
        Image image = Add<Image>(Obj(name, parent, active));
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// Named from prefix0, unlike Materials, which starts at 1.
    /// </summary>
    static Image[] Imgs(string prefix, int count, GameObject parent)
    {
        return Enumerable.Range(0, count).Select(i => Img(prefix + i, parent)).ToArray();
    }

    /// <summary>
    /// An Image object with a Button; a null onClick adds no listener, for cases where the
    /// listener's component is added afterward.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Img(name, parent, null, active).gameObject;
        Button button = Add<Button>(go);
        if (onClick != null) button.onClick.AddListener(onClick);
        return go;
    }

    /// <summary>BGM with its two prefabs: the music and the sound manager with eleven
    /// clips.</summary>
    static void Music()
    {
        // Built in Menu, Select and Game, but not in Load or Rank.
        BGM bgm = Add<BGM>(Obj("BGM"));
        bgm.bGM = Prefab("MusicManager", "BGM");
        Add<AudioSource>(bgm.bGM);
        Add<MusicManager>(bgm.bGM);
        bgm.soundM = Prefab("SoundManager", "SoundManager");
        Add<AudioSource>(bgm.soundM);
        // The clip array keeps this order, so index 0 is click and index 10 is throw.
        string[] clips = { "click", "bounce", "net", "rim", "fail", "tick", "pass", "coin", "timeup", "cheer", "throw" };
        Add<SoundManager>(bgm.soundM).sound = clips.Select(c => new AudioClip { name = c }).ToArray();
    }

    static void Menu()
    {
        Music();
        // This Canvas object has no Canvas component, unlike the one in Game.
        GameObject canvas = Obj("Canvas");
        // MainButton exists before the buttons so its methods can be their listeners.
        MainButton main = Add<MainButton>(Obj("MainButton", canvas));
        UIAnimation ui = Add<UIAnimation>(Obj("UIAnimation", canvas));
        // Only the logo starts active, and its click runs ShowButton; the menu buttons below and
        // the Sound and Music groups all start inactive.
        ui.logo = At(Btn("Logo", canvas, ui.ShowButton), 0, 8);
        ui.timeAttack = Btn("TimeAttack", canvas, main.TimeAttack, false);
        ui.suddenDeath = Btn("SuddenDeath", canvas, main.SuddenDeath, false);
        ui.challenge = Btn("Chanllenge", canvas, main.Chanllenge, false);
        ui.moreGame = Btn("MoreGame", canvas, main.MoreGame, false);
        main.moreGameCountImage = Img("MoreGameBadge", ui.moreGame);
        // badge1 to badge3, for the badge image on MoreGame.
        main.sprite = Sprites("badge", 3, 1);
        ui.share = Btn("Share", canvas, main.Share, false);
        ui.rank = Btn("Rank", canvas, main.Rank, false);
        ui.sound = Voice("Sound", canvas, VoiceStateShow.VoiceState.sound, main.SoundOn, main.SoundOff);
        ui.music = Voice("Music", canvas, VoiceStateShow.VoiceState.music, main.MusicOn, main.MusicOff);
        Add<LightRotate>(Obj("Light", canvas)).speed = 30;
        Add<LightSlash>(Img("Slash", canvas, Sprite("slash")).gameObject);
    }

    /// <summary>A sound or music button: its ON child (shown while muted) turns it on, its OFF
    /// child turns it off.</summary>
    static GameObject Voice(string name, GameObject parent, VoiceStateShow.VoiceState state, UnityAction on, UnityAction off)
    {
        // The group starts inactive while both its children are active; which of them shows is
        // left to VoiceStateShow.
        GameObject go = Obj(name, parent, false);
        VoiceStateShow show = Add<VoiceStateShow>(go);
        show.voiceState = state;
        show.ON = Btn(name + "On", go, on);
        show.OFF = Btn(name + "Off", go, off);
        return go;
    }

    static void Select()
    {
        Music();
        GameObject canvas = Obj("Canvas");
        DailyLogIn daily = Add<DailyLogIn>(Obj("DailyLogIn", canvas));
        daily.dailyPanel = Obj("DailyPanel", canvas, false);
        daily.dailyBg = Obj("DailyBg", daily.dailyPanel);
        // Seven days, Day1 to Day7, each with its own dayN sprite, while claimed is one sprite for
        // all of them.
        daily.image = Enumerable.Range(1, 7).Select(i => Img("Day" + i, daily.dailyBg, Sprite("day" + i))).ToArray();
        daily.sprite = Sprite("claimed");
        daily.goldGet = Obj("GoldGet", daily.dailyPanel, false);
        DailyGoldGet dailyGold = Add<DailyGoldGet>(daily.goldGet);
        // The GoldGet object is its own button, and its listener is Des on a GoldGetEffect added
        // in the same statement.
        Add<Button>(daily.goldGet).onClick.AddListener(Add<GoldGetEffect>(daily.goldGet).Des);
        dailyGold.image = Imgs("Amount", 4, daily.goldGet);
        dailyGold.sprite = Sprites("");

        GameObject courtPicker = Obj("CourtPicker", canvas);
        SceneSelect select = Add<SceneSelect>(Obj("Courts", courtPicker));
        // All five arrays have six slots, one per court, filled in the loop below.
        select.scene = new GameObject[6];
        select.sceneLock = new GameObject[6];
        select.mark = new GameObject[6];
        select.light = new GameObject[6];
        select.price = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Courts are laid out 500 apart on x, and every court button calls the same
            // SceneClick.
            select.scene[i] = At(Btn("Court" + (i + 1), select.gameObject, select.SceneClick), 500 * i, 0);
            select.sceneLock[i] = Obj("Lock", select.scene[i]);
            select.mark[i] = Obj("Mark", select.scene[i], false);
            select.light[i] = Obj("Light", select.scene[i], false);
            select.price[i] = Obj("Price", select.scene[i]);
        }
        select.tipPanel = Obj("TipPanel", canvas, false);
        Btn("HideTip", select.tipPanel, select.HideTip);

        GameObject counter = Obj("GoldCounter", canvas);
        SetGoldValuePos setPos = Add<SetGoldValuePos>(counter);
        // Five positions stepping 20 left at y 600: x 0, -20, -40, -60, -80.
        setPos.pos = Enumerable.Range(0, 5).Select(i => new Vector3(-20 * i, 600, 0)).ToArray();
        ShowGold showGold = Add<ShowGold>(counter);
        showGold.image = Imgs("Gold", 6, counter);
        showGold.sprite = Sprites("");
        showGold.setPos = setPos;
        // One ShowGold and one SetGoldValuePos serve the daily reward, the court picker, the ball
        // grid and the bonus.
        select.showGold = dailyGold.showGold = showGold;
        select.setPos = dailyGold.setPos = setPos;

        SceneOrBall sceneOrBall = Add<SceneOrBall>(Obj("SceneOrBall", canvas));
        // Sprite order is off then on for courts, then the same for balls; the starting sprites
        // pick courts-on (1) and balls-off (2), matching the court picker shown and the ball
        // picker made inactive.
        sceneOrBall.sprite = new[] { Sprite("courts-off"), Sprite("courts-on"), Sprite("balls-off"), Sprite("balls-on") };
        sceneOrBall.scene = courtPicker;
        sceneOrBall.ball = Obj("BallPicker", canvas, false);
        sceneOrBall.sceneButton = Btn("Scene", canvas, sceneOrBall.Scene).GetComponent<Image>();
        sceneOrBall.sceneButton.sprite = sceneOrBall.sprite[1];
        sceneOrBall.ballButton = Btn("Ball", canvas, sceneOrBall.Ball).GetComponent<Image>();
        sceneOrBall.ballButton.sprite = sceneOrBall.sprite[2];

        GameObject grid = Obj("BallGrid", sceneOrBall.ball);
        // One PriceNum prefab and one UnlockTip prefab are shared by all six balls.
        GameObject priceNum = Prefab("PriceNum");
        Add<Image>(priceNum);
        GameObject unlockTip = Prefab("UnlockTip");
        Obj("TipBg", unlockTip);
        Img("TipBall", unlockTip);
        // prices[i] belongs to Ball(i + 1), so Ball1 costs 0 and Ball6 costs 1500.
        int[] prices = { 0, 300, 500, 800, 1000, 1500 };
        for (int i = 0; i < 6; i++)
        {
            // Made with no listener because BallImage, whose BallClick is the listener, is added
            // just after; the tag is set here because Obj left it Untagged.
            GameObject go = Btn("Ball" + (i + 1), grid, null);
            go.tag = "BallImage";
            BallImage ball = Add<BallImage>(go);
            go.GetComponent<Button>().onClick.AddListener(ball.BallClick);
            ball.ballKind = i + 1;
            ball.priceValue = prices[i];
            // Each ball gets its own unselected and selected sprites, and its Select image starts
            // on unselected.
            ball.sprite1 = Sprite("unselected");
            ball.sprite2 = Sprite("selected");
            ball.price = Obj("Price", go);
            ball.select = Img("Select", go, ball.sprite1).gameObject;
            ball.mark = Obj("Mark", go, false);
            ball.sprite = Sprites("");
            ball.priceNum = priceNum;
            ball.showGold = showGold;
            ball.setPos = setPos;
            ball.unLockTip = unlockTip;
            ball.ballSprite = Sprites("ball", 6, 1);
        }

        ShowBonus bonus = Add<ShowBonus>(Obj("ShowBonus", canvas));
        bonus.bonus = Btn("ShowBonusPanel", canvas, bonus.ShowBonusPanel, false);
        bonus.goldAdd = Obj("GoldAdd", canvas, false);
        bonus.ADPanel = Obj("ADPanel", canvas, false);
        bonus.ADBg = Obj("ADBg", bonus.ADPanel);
        Btn("GetBonus", bonus.ADBg, bonus.GetBonus);
        Btn("Exit", bonus.ADBg, bonus.Exit);
        bonus.showGold = showGold;
        bonus.setPos = setPos;

        GameObject notify = Obj("SystemNotify", canvas);
        Add<SystemNotify>(notify).goldGet = Obj("GoldPopup", notify, false);
    }

    static void Load()
    {
        GameObject canvas = Obj("Canvas");
        Loading loading = Add<Loading>(Obj("Loading", canvas));
        loading.image = Img("Bar", loading.gameObject);
        // The bar starts empty.
        loading.image.fillAmount = 0;
        BallAni ball = Add<BallAni>(Img("LoadingBall", canvas, Sprite("spin0")).gameObject);
        // spin0 to spin3; the Image already starts on spin0.
        ball.sprite = Sprites("spin", 4);
        ball.timeInterval = 0.1f;
    }

    /// <summary>A HUD item: the component T over its digit renderers, with the six courts' digit
    /// sets c1-0 ... c6-9.</summary>
    static T Hud<T>(string name, GameObject parent, string digitsField, int digits) where T : Component, new()
    {
        // Fields are filled by reflection, so T needs a public field named by digitsField that
        // takes a SpriteRenderer array, plus public fields spriteScene1 to spriteScene6; a wrong
        // name makes GetField return null and the SetValue call throw. Digits sit 0.06 apart, so
        // three digits land at x 0, 0.06 and 0.12.
        GameObject go = Obj(name, parent, false);
        T item = Add<T>(go);
        SpriteRenderer[] renderers = Enumerable.Range(0, digits).Select(i => Add<SpriteRenderer>(At(Obj("Digit" + i, go), 0.06f * i, 0))).ToArray();
        typeof(T).GetField(digitsField).SetValue(item, renderers);
        // Court n gets ten sprites, cn-0 to cn-9.
        for (int n = 1; n <= 6; n++) typeof(T).GetField("spriteScene" + n).SetValue(item, Sprites("c" + n + "-"));
        return item;
    }

    static void Game()
    {
        Music();
        ValueManager values = Add<ValueManager>(Obj("ValueManager"));
        // The MainCamera tag lets Camera.main find this camera, which Throw in Program needs to
        // place its press.
        GameObject camera = At(Obj("MainCamera", null, true, "MainCamera"), 0, -0.25f, -2.1f);
        Add<Camera>(camera);
        // Six court prefabs, Court1 to Court6, each with a Renderer whose material is court1 to
        // court6.
        Add<BuildScene>(camera).scene = Enumerable.Range(1, 6).Select(n =>
        {
            GameObject court = Prefab("Court" + n);
            Add<Renderer>(court).material = new Material { name = "court" + n };
            return court;
        }).ToArray();

        GameObject basket = At(Obj("Basket"), 0, 0.9f, 1);
        GameObject net = Obj("Net", basket);
        Add<Renderer>(net);
        SetNetPos setNet = Add<SetNetPos>(net);
        setNet.material = Materials("net");
        // BackWall carries the BottomWall tag too, so the hit command in Program rests a body that
        // hits either wall.
        setNet.wallBottom = At(Obj("BottomWall", null, true, "BottomWall"), 0, -1.1f, -1);
        setNet.wallBack = At(Obj("BackWall", null, true, "BottomWall"), 0, 0.2f, -1.3f);
        Add<Collider>(setNet.wallBottom);
        Add<Collider>(setNet.wallBack);
        GameObject frameMove = Obj("FrameMove", basket, true, "FrameMove");
        Add<Collider>(Obj("Frame", frameMove, true, "Frame"));
        GameObject trigger = Obj("PointTrigger", basket, true, "PointTrigger");
        Add<Collider>(trigger);
        PointTrigger point = Add<PointTrigger>(trigger);
        // The Cloth goes on the net object, and the trigger holds it.
        point.cloth = Add<Cloth>(net);
        point.effect1 = Prefab("SmallEffect");
        point.effect2 = Prefab("LargeEffect");

        // The ball starts below and in front of the basket: y -0.8 against 0.9, z -1.5 against 1.
        GameObject ballGo = At(Obj("Ball", null, true, "Ball"), 0, -0.8f, -1.5f);
        ballGo.layer = LayerMask.NameToLayer("Ball");
        Add<Renderer>(ballGo);
        Add<Rigidbody>(ballGo);
        Add<Collider>(ballGo);
        Ball ball = Add<Ball>(ballGo);
        ball.materialPre = Materials("ball");
        ball.camera = camera;
        ball.trial = Obj("Trail", ballGo, false);

        GameObject canvas = Obj("Canvas", null, true, "UI");
        Add<Canvas>(canvas);
        BallController controller = Add<BallController>(Obj("BallController"));
        // The controller starts disabled, and CountDown holds it as ballC.
        controller.enabled = false;
        controller.pos = new Vector3(0, 0, 60);
        // The power bar starts empty.
        controller.powerSlider = Img("PowerBar", canvas);
        controller.powerSlider.fillAmount = 0;
        CountDown count = Add<CountDown>(Img("CountDown", canvas, Sprite("count3")).gameObject);
        count.sprite = Sprites("count", 3, 1);
        count.image = count.GetComponent<Image>();
        count.ballC = controller;

        GameObject holder = At(Obj("CongratulateHolder"), 0, 0.5f, 1);
        // Marked as not UI, with order 10; the pause panel uses 5.
        Add<UIDepth>(holder).isUI = false;
        holder.GetComponent<UIDepth>().order = 10;
        GameObject message = Obj("Congratulate", holder);
        Add<SpriteRenderer>(message);
        Congratulate congratulate = Add<Congratulate>(message);
        congratulate.sprite = new[] { Sprite("good"), Sprite("great"), Sprite("perfect"), Sprite("excellent") };
        congratulate.fireWork = Obj("Fireworks", holder, false);
        congratulate.hitWall = Obj("HitWall", holder, false);
        congratulate.effect = Prefab("ScoreEffect");
        ScoreEffect effect = Add<ScoreEffect>(congratulate.effect);
        effect.image = new[] { Img("Times", congratulate.effect, Sprite("x")), Img("Digit0", congratulate.effect), Img("Digit1", congratulate.effect) };
        effect.sprite = Sprites("");

        GameObject hud = Obj("HUD");
        // Two digits for timer, life, stage and multiplier, three for score and target.
        Timer timer = Hud<Timer>("Timer", hud, "timerValue", 2);
        Score score = Hud<Score>("Score", hud, "scoreValueNum", 3);
        // The third score digit starts hidden.
        score.scoreValueNum[2].gameObject.SetActive(false);
        Life life = Hud<Life>("Life", hud, "lifeValueNum", 2);
        Target target = Hud<Target>("Target", hud, "targetValue", 3);
        Stage stage = Hud<Stage>("Stage", hud, "stageValueNum", 2);
        Rultiplier rultiplier = Hud<Rultiplier>("Rultiplier", hud, "rultiplierValueNum", 2);
        SetValuePos valuePos = Add<SetValuePos>(Obj("SetValuePos", hud));
        // Chained assignments give SetValuePos and ValueManager the same HUD objects; only
        // SetValuePos gets the multiplier.
        valuePos.timer = values.timer = timer.gameObject;
        valuePos.score = values.score = score.gameObject;
        valuePos.life = values.life = life.gameObject;
        valuePos.target = values.target = target.gameObject;
        valuePos.stage = values.stage = stage.gameObject;
        valuePos.rultiplier = rultiplier.gameObject;
        ball.life = life;

        // The listener is added once PauseButton exists, and CountDown is given this same Button.
        GameObject pauseButton = Btn("Pause", canvas, null);
        PauseButton pause = Add<PauseButton>(pauseButton);
        pauseButton.GetComponent<Button>().onClick.AddListener(pause.Pause);
        count.buttonPause = pauseButton.GetComponent<Button>();
        pause.pausePanel = Obj("PausePanel", canvas, false);
        Add<UIDepth>(pause.pausePanel).order = 5;
        pause.pause = Obj("PauseBox", pause.pausePanel);
        // Each off mark is a child of its button and starts hidden.
        pause.soundOffMark = Obj("SoundOffMark", Btn("Sound", pause.pausePanel, pause.Sound), false);
        pause.musicOffMark = Obj("MusicOffMark", Btn("Music", pause.pausePanel, pause.Music), false);
        Btn("Menu", pause.pausePanel, pause.Menu);
        Btn("ReStart", pause.pausePanel, pause.ReStart);
        Btn("GoOn", pause.pausePanel, pause.GoOn);
        PausePanelValue pauseValue = Add<PausePanelValue>(pause.pausePanel);
        pauseValue.score = Imgs("Score", 3, pause.pause);
        pauseValue.rultiplier = Imgs("Multiplier", 2, pause.pause);
        pauseValue.combos = Imgs("Combo", 2, pause.pause);
        pauseValue.timer = Imgs("Time", 2, pause.pause);
        pauseValue.sprite = Sprites("");
        pauseValue.timerSprite = Sprites("t");
        pauseValue.scoreGo = score;
        pauseValue.timerGo = timer;

        values.passNormal = Pass("PassNormal", canvas, score, Sprite("accuracy"));
        values.passChallenge = Pass("PassChallenge", canvas, score, Sprite("next-goal"));
        // Only the challenge panel gets Next, wired to the PassButton that Pass added to it.
        Btn("Next", values.passChallenge, values.passChallenge.GetComponent<PassButton>().Next);

        values.fail = Obj("Fail", canvas, false);
        FailButton fail = Add<FailButton>(values.fail);
        fail.failBg = Obj("FailBg", values.fail);
        fail.failText = Obj("FailText", values.fail, false);
        fail.score = Imgs("Score", 3, fail.failBg);
        fail.record = Imgs("Record", 3, fail.failBg);
        fail.gold = Imgs("Gold", 4, fail.failBg);
        // One 0 to 9 sprite array shared by all three digit sets.
        fail.scoreSprite = fail.recordSprite = fail.goldSprite = Sprites("");
        fail.scoreGo = score;
        Btn("Select", values.fail, fail.Select);
        Btn("Restart", values.fail, fail.Restart);

        values.addTime = Obj("AddTime", canvas, false);
        AddTime addTime = Add<AddTime>(values.addTime);
        addTime.addTime = values.addTime;
        addTime.timer = timer;
        ToggleGroup group = Add<ToggleGroup>(values.addTime);
        // Three toggles, Add10, Add15 and Add20, in one group; the first is turned on after the
        // group is set.
        addTime.toggle = new[] { "Add10", "Add15", "Add20" }.Select(n => Add<Toggle>(Obj(n, values.addTime))).ToArray();
        foreach (Toggle toggle in addTime.toggle) toggle.group = group;
        addTime.toggle[0].isOn = true;
        Btn("Yes", values.addTime, addTime.YesBut);
        // No runs ValueManager.FailChallenge rather than a method of AddTime.
        Btn("No", values.addTime, values.FailChallenge);
    }

    /// <summary>A results panel (PassNormal or PassChallenge) with its digits, Menu and
    /// ReStart.</summary>
    static GameObject Pass(string name, GameObject canvas, Score score, Sprite goalText)
    {
        GameObject panel = Obj(name, canvas, false);
        PassButton pass = Add<PassButton>(panel);
        pass.passBg = Obj("PassBg", panel);
        pass.passText = Obj("PassText", panel, false);
        pass.scoreImage = Imgs("Score", 3, pass.passBg);
        pass.nextGoalImage = Imgs("Goal", 3, pass.passBg);
        pass.stageImage = Imgs("Stage", 2, pass.passBg);
        pass.goldImage = Imgs("Gold", 3, pass.passBg);
        // The four digit sets share one sprite array.
        pass.scoreSprite = pass.nextGoalSprite = pass.stageSprite = pass.goldSprite = Sprites("");
        pass.fgText = Img("GoalText", pass.passBg, goalText);
        pass.highScoreText = Sprite("best");
        pass.scoreGo = score;
        Btn("Menu", panel, pass.Menu);
        Btn("ReStart", panel, pass.ReStart);
        return panel;
    }

    static void Rank()
    {
        GameObject canvas = Obj("Canvas");
        ShowRankList rankList = Add<ShowRankList>(Obj("ShowRankList", canvas));
        rankList.list = Obj("List", canvas);
        // Three lists side by side at x 0, 900 and 1800, each with its own ranking component.
        Add<ChallengeRankValue>(Rows("ChallengeList", rankList.list, 0));
        Add<SaveSuddenDeathRankValue>(Rows("SuddenDeathList", rankList.list, 900));
        Add<SaveTimeAttackRankValue>(Rows("TimeAttackList", rankList.list, 1800));
        ToggleGroup group = Add<ToggleGroup>(canvas);
        // shows[i] pairs with toggle i by position.
        UnityAction[] shows = { rankList.ShowChallenge, rankList.ShowSuddenDeath, rankList.ShowTimeAttack };
        rankList.toggle = new[] { "ShowChallenge", "ShowSuddenDeath", "ShowTimeAttack" }.Select(n => Add<Toggle>(Obj(n, canvas))).ToArray();
        // Turned on before any listener is attached, so no show call comes from this.
        rankList.toggle[0].isOn = true;
        for (int i = 0; i < 3; i++)
        {
            // Copying to a local gives each lambda its own action; capturing i would leave every
            // listener reading the value after the loop, 3, past the end of shows.
            UnityAction show = shows[i];
            rankList.toggle[i].group = group;
            rankList.toggle[i].onValueChanged.AddListener(on =>
            {
                // Only a toggle turning on runs its show; one turning off does nothing.
                if (on) show();
            });
        }
        RankBack back = Add<RankBack>(Obj("RankBack", canvas));
        Btn("Back", canvas, back.Back);
    }

    /// <summary>A ranking list: six ShowRankValue rows of three accuracy and three score
    /// digits.</summary>
    static GameObject Rows(string name, GameObject list, float x)
    {
        // Six rows, Row1 to Row6, each with images Fg0 to Fg2 and Score0 to Score2, both using the
        // same 0 to 9 sprite array.
        GameObject go = At(Obj(name, list), x, 0);
        for (int i = 1; i <= 6; i++)
        {
            ShowRankValue row = Add<ShowRankValue>(Obj("Row" + i, go));
            row.fgImage = Imgs("Fg", 3, row.gameObject);
            row.scoreImage = Imgs("Score", 3, row.gameObject);
            row.fgSprite = row.scoreSprite = Sprites("");
        }
        return go;
    }
}
