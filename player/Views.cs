// The start's part of Unity: scene 0 and scene 1, and the prefabs (views) as plain code that creates
// GameObjects and components and wires their buttons to the game's own methods. Art is blank placeholder sprites.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Views
{
    /// <summary>
    /// Levels.Read looks up each level line's first field here, so a line naming a piece that isn't
    /// registered throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Pieces = new Dictionary<string, GameObject>();

    public static void RegisterAll()
    {
        // Every prefab and level asset is created within the scope from Engine.BuildAssets, which
        // is disposed before the scenes are registered.
        using (Engine.BuildAssets())
        {
            Resources.Register("RemaindEffect", Prefab("RemaindEffect", typeof(Image), typeof(MyRemaindEffect)));
            Resources.Register("HintBadge", Prefab("HintBadge", typeof(Image)));
            Resources.Register("SuiLie", Prefab("SuiLie"));
            Piece("Square", SideType.Center);
            Piece("Diamond", SideType.Center_Rotate45);
            // Piece has already stored the prefab in Pieces, so the lookup returns the object just
            // created, and the triangle's _info points at its own UIDragCommon.
            Piece("TriangleLeftTop", SideType.LeftTop).AddComponent<三角形>()._info = Pieces["TriangleLeftTop"].GetComponent<UIDragCommon>();
            Piece("TriangleRightBotton", SideType.RightBotton).AddComponent<三角形>()._info = Pieces["TriangleRightBotton"].GetComponent<UIDragCommon>();
            // The canvases come after RemaindEffect, HintBadge and SuiLie are registered, because
            // Canvas loads those three by name.
            Resources.Register("Canvas", Canvas());
            Resources.Register("Canvas_model", CanvasModel());
            // Levels go last because reading them needs all four pieces in Pieces.
            Levels.RegisterAll();
        }
        // Scenes are registered as builder callbacks; Program then loads scene 0.
        SceneManager.Register(0, Scene0);
        SceneManager.Register(1, Scene1);
    }

    static void Scene0()
    {
        Camera();
        GameObject audio = Node("Audio", null);
        audio.tag = "Audio";
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioSourceManager>();
        // Each named sound gets its own AudioSource on a child of the Audio object.
        foreach (string name in new[] { "ButtonSound", "MoveEndSound", "VictorySound", "ErrorSound", "BackSound", "ChapterSound" })
            Node(name, audio.transform).AddComponent<AudioSource>();
        UnityCallSDK sdk = Node("UnityCallSDK", null).AddComponent<UnityCallSDK>();
        sdk.Package = 1;
        sdk.Version = "Version 1.0";
        StartGame start = Node("StartGame", null).AddComponent<StartGame>();
        start.HealthPage = Node("HealthPage", start.transform, active: false);
        start.HealthJK = Label(start.HealthPage.transform, "HealthJK", 1050, active: false);
        // The health page and both of its labels start inactive.
        start.HealthLoad = Label(start.HealthPage.transform, "HealthLoad", 1026, active: false);
    }

    static void Scene1()
    {
        Camera();
        GameObject map = Node("MapObjects", null);
        // CreatePlayMap is handed MapObjects as its parent, which is created first.
        Node("Level", null).AddComponent<CreatePlayMap>()._mapParent = map;
    }

    static void Camera()
    {
        GameObject camera = Node("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    #region 工具
    /// <summary>
    /// Creation order sets child order, and that is the order show and Find walk. Defaults give a
    /// 100x100 node at the origin.
    /// </summary>
    static GameObject Node(string name, Transform parent, float x = 0, float y = 0, float w = 100, float h = 100, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the local position and size set below instead of keeping world
        // values.
        if (parent != null)
            go.transform.SetParent(parent, false);
        // Relies on a new GameObject already having a RectTransform; no RectTransform is added
        // here.
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(w, h);
        // Activation comes last, after position and size are set.
        go.SetActive(active);
        return go;
    }

    static GameObject Prefab(string name, params System.Type[] components)
    {
        GameObject go = Node(name, null);
        foreach (System.Type type in components)
            go.AddComponent(type);
        return go;
    }

    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// Names run from 1, e.g. Blanks("difficulty", 3) gives difficulty1, difficulty2 and
    /// difficulty3.
    /// </summary>
    static Sprite[] Blanks(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Blank(name + (i + 1));
        return sprites;
    }

    static Image Img(Transform parent, string name, float x = 0, float y = 0, bool active = true)
    {
        Image image = Node(name, parent, x, y, active: active).AddComponent<Image>();
        image.sprite = Blank(name);
        return image;
    }

    static Text Txt(Transform parent, string name, string text = "", float x = 0, float y = 0, bool active = true)
    {
        Text t = Node(name, parent, x, y, active: active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    //MyText 标签，文字来自 Language.xml
    static GameObject Label(Transform parent, string name, int id, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Txt(parent, name, "", x, y, active).gameObject;
        go.AddComponent<MyText>().language_id = id;
        return go;
    }

    /// <summary>
    /// A label id of 0 means no child label; otherwise the child is named "Label".
    /// </summary>
    static Button Btn(Transform parent, string name, float x, float y, UnityAction click = null, int label = 0)
    {
        Button button = Img(parent, name, x, y).gameObject.AddComponent<Button>();
        if (click != null)
            button.onClick.AddListener(click);
        if (label != 0)
            Label(button.transform, "Label", label);
        return button;
    }

    static UnityAction Hide(GameObject go)
    {
        return () => go.SetActive(false);
    }

    //弹窗：标题 + 关闭按钮
    static GameObject Popup(Transform parent, string name, int title, string close = "Button_OK")
    {
        // Popups start inactive, with a title at y 200 and, unless close is null, a close button
        // at y -300 labelled 1032 that hides the popup.
        GameObject popup = Img(parent, name, active: false).gameObject;
        Label(popup.transform, name + "Title", title, 0, 200);
        if (close != null)
            Btn(popup.transform, close, 0, -300, Hide(popup), 1032);
        return popup;
    }
    #endregion

    #region Canvas
    static GameObject Canvas()
    {
        // The canvas is 1080x1920 and placed at half its size.
        GameObject canvas = Node("Canvas", null, 540, 960, 1080, 1920);
        Transform root = canvas.transform;
        UIRoot ui = canvas.AddComponent<UIRoot>();

        //主界面
        GameObject main = Node("MainPanel", root, 0, 0, 1080, 1920);
        UIMainPanel mainPanel = main.AddComponent<UIMainPanel>();
        ui.mainPanel = mainPanel;
        MyImage title = Img(main.transform, "Title", 0, 600).gameObject.AddComponent<MyImage>();
        title._china = Blank("title_cn");
        title._en = Blank("title_en");
        RandomDropDown drop = Node("FallingShapes", main.transform, 0, -960, 1080, 1920).AddComponent<RandomDropDown>();
        drop.基础图形 = new[] { Falling("FallingTriangle"), Falling("FallingSquare"), Falling("FallingCircle") };
        // Start and About get no listener here.
        mainPanel.start = Btn(main.transform, "Button_Start", 0, 0, null, 1001);
        mainPanel.about = Btn(main.transform, "Button_About", 0, -200, null, 1002);
        mainPanel.m_More = Btn(main.transform, "Button_More", 0, -400, mainPanel.MoreGame, 1003).gameObject;
        // Both sound buttons share position -400,800; SoundOn calls VoiceCloseOnclick and SoundOff
        // calls VoiceOpenOnclick.
        mainPanel._voiceOpen = Btn(main.transform, "Button_SoundOn", -400, 800, mainPanel.VoiceCloseOnclick).gameObject;
        mainPanel._voiceClose = Btn(main.transform, "Button_SoundOff", -400, 800, mainPanel.VoiceOpenOnclick).gameObject;
        Btn(main.transform, "Button_Language", -250, 800, mainPanel.ChangeLangua, 1027);
        Btn(main.transform, "Button_Exit", 400, 800, ui.ExitFunc, 1029);
        Button menu = Btn(main.transform, "Button_Menu", 400, 650);
        XialaController xiala = menu.gameObject.AddComponent<XialaController>();
        xiala._out = Blank("plus");
        xiala._in = Blank("minus");
        xiala.buttonImage = menu.GetComponent<Image>();
        // The menu group holds the four menu buttons at y 150, 50, -50 and -150.
        Transform group = Node("MenuGroup", menu.transform, 0, -300, 120, 480).transform;
        xiala.groupButton = group;
        Btn(group, "Button_RemoveADs", 0, 150, mainPanel.RemoveADs, 1004);
        Btn(group, "Button_Restore", 0, 50, mainPanel.RebackBuy, 1005);
        Btn(group, "Button_Share", 0, -50, mainPanel.ShareFunc, 1006);
        Btn(group, "Button_Rate", 0, -150, mainPanel.PingJia, 1008);

        //关于
        GameObject about = Img(root, "About", active: false).gameObject;
        mainPanel._about = about;
        Label(about.transform, "AboutTitle", 1002, 0, 800);
        Btn(about.transform, "Button_CloseAbout", 400, 800, mainPanel.CloseAbout);
        Btn(about.transform, "Button_Terms", -200, -700, () => mainPanel.FuwuTiaokuan(), 1033);
        Btn(about.transform, "Button_Rights", 200, -700, () => mainPanel.YonghuQuanyi(), 1034);
        Txt(about.transform, "Version", "", 0, -850).gameObject.AddComponent<Version>();
        UI_Control faq = Node("Faq", about.transform, 0, 200, 1000, 1000).AddComponent<UI_Control>();
        UnityAction[] toggles = { faq.ToggleOne, faq.ToggleTwo, faq.ToggleThree, faq.ToggleFour, faq.ToggleFive };
        for (int i = 0; i < 5; i++)
        {
            // The five toggles sit at y 400, 200, 0, -200 and -400, with questions 1041 to 1045.
            Toggle toggle = Node("Toggle" + (i + 1), faq.transform, 0, 400 - 200 * i).AddComponent<Toggle>();
            Label(toggle.transform, "Question", 1041 + i);
            // Copies the action before the lambda, since the lambda would otherwise capture the
            // shared loop variable i and read it as 5 when it runs. The isOn value is ignored.
            UnityAction toggled = toggles[i];
            toggle.onValueChanged.AddListener(isOn => toggled());
            // Answers 1051 to 1055 sit 80 below their toggle and start with zero height scale.
            // Toggles and Btns are filled in the same order, so index i pairs them.
            GameObject answer = Label(faq.transform, "Answer" + (i + 1), 1051 + i, 0, 320 - 200 * i);
            answer.transform.localScale = new Vector3(1, 0, 1);
            faq.Toggles.Add(toggle.gameObject);
            faq.Btns.Add(answer);
        }

        // The select panel is built here so that it precedes the guide and popups in child order.
        SelectPanel(ui, root);

        //新手引导
        xinshouTest guide = Node("SelectGuide", root, active: false).AddComponent<xinshouTest>();
        ui.xinshouSelect = guide.gameObject;
        GameObject guideBackground = Img(guide.transform, "GuideBackground", active: false).gameObject;
        xinshou1 page = Node("xinshou1", guide.transform).AddComponent<xinshou1>();
        page.beijing = guideBackground;
        // Only the first of the three guide messages starts active.
        guide.message = new[]
        {
            Label(page.transform, "GuideMessage1", 1061, 0, 300),
            Label(page.transform, "GuideMessage2", 1062, 0, 300, false),
            Label(page.transform, "GuideMessage3", 1063, 0, 300, false),
        };
        Btn(page.transform, "Button_GuideNext", 0, -300, guide.ButtonClickEvent, 1016);
        guide.tiliParent = Node("GuideTili", page.transform, 300, 800);
        // The second stamina message starts inactive.
        guide.tili = new[] { Label(guide.tiliParent.transform, "GuideTili1", 1064), Label(guide.tiliParent.transform, "GuideTili2", 1065, 0, 0, false) };
        Btn(guide.tiliParent.transform, "Button_GuideTili", 0, -100, guide.TiliButtonClick, 1016);
        guide.nanduParent = Label(page.transform, "GuideNandu", 1066, -300, 300, false);
        Img(page.transform, "SwipeHint").gameObject.AddComponent<新手滑动教程>();

        //关卡中的计时
        ui._levelTime = Node("LevelTime", root, 0, 850, active: false);
        // The level timer starts at "00:00" under an inactive parent.
        ui._timeText = Txt(ui._levelTime.transform, "LevelTimeText", "00:00");

        //胜利
        GameObject victory = Img(root, "Victory", active: false).gameObject;
        ui.vectoryObj = victory;
        OpenBanner banner = victory.AddComponent<OpenBanner>();
        VictoryButtton victoryButtons = victory.AddComponent<VictoryButtton>();
        CanvasButtonEvent victoryEvents = victory.AddComponent<CanvasButtonEvent>();
        Label(victory.transform, "VictoryTitle", 1028, 0, 500);
        ui.vectoryTime = Txt(victory.transform, "VictoryTime", "", 0, 300);
        // One Text serves both UIRoot and OpenBanner and starts as "+10".
        ui.addCoins_new = banner.addCoinNum = Txt(victory.transform, "VictoryCoins", "+10", 0, 150);
        // Listeners run in the order added: the ad call runs first, then ClickNext.
        Btn(victory.transform, "Button_Next", 0, -100, banner.VectoryInsertADs, 1011).onClick.AddListener(victoryButtons.ClickNext);
        Btn(victory.transform, "Button_Restart", -300, -300, victoryButtons.ClickRestart, 1012);
        // SaveData runs before ClickBack.
        Btn(victory.transform, "Button_Home", 300, -300, victoryButtons.SaveData, 1013).onClick.AddListener(victoryButtons.ClickBack);
        ui.doubleButton = Btn(victory.transform, "Button_Double", 0, -500, banner.DoubeCoinsButton, 1014).gameObject;
        // CloseVectoryFunc runs first, then the victory panel is hidden.
        Btn(victory.transform, "Button_CloseVictory", 400, 700, victoryEvents.CloseVectoryFunc).onClick.AddListener(Hide(victory));

        //提示后的尝试
        GameObject tryUI = Popup(root, "TryUI", 1030, null);
        ui.changshiUI = tryUI;
        Btn(tryUI.transform, "Button_TryContinue", -200, -300, victoryButtons.ClickTryFunc, 1016).onClick.AddListener(Hide(tryUI));
        Btn(tryUI.transform, "Button_Skip", 200, -300, victoryButtons.ClickPassLevel, 1017).onClick.AddListener(Hide(tryUI));

        //提示
        GameObject hint = Popup(root, "HintOffer", 1015, "Button_CloseHint");
        ui.UI_Remaind = hint;
        ui.remain_ShowCoin = Txt(hint.transform, "HintOfferCoins", "", 0, 100);
        // The hint costs a fixed 3, passed through the lambda.
        Btn(hint.transform, "Button_HintCoins", -200, -100, () => victoryButtons.UseCoinRemaind(3), 1035);
        Btn(hint.transform, "Button_HintAd", 200, -100, victoryButtons.ClickRemainSecond, 1036);

        //免费金币
        GameObject freeCoins = Popup(root, "FreeCoins", 1018, "Button_CloseFreeCoins");
        ui.freeCoinUI = freeCoins;
        // The close button is found by name to add CloseFreeCoins after the Hide that Popup
        // attached.
        freeCoins.transform.Find("Button_CloseFreeCoins").GetComponent<Button>().onClick.AddListener(victoryButtons.CloseFreeCoins);
        Btn(freeCoins.transform, "Button_FreeCoins", 0, -100, victoryButtons.GetFreeCoins, 1036);

        //一级二级弹窗
        ui.体力不足 = Label(root, "NoStamina", 1025, 0, 0, false);
        ui.体力不足.AddComponent<Tilibuzu>();
        ui._getADsDefault = Popup(root, "AdFailed", 1024);
        ui.payDefault = Popup(root, "PayFailed", 1021);
        ui.buySuccess = Popup(root, "BuySuccess", 1022);
        ui.resumeSuccess = Popup(root, "RestoreSuccess", 1023);
        ui.loading_new = Img(root, "Waiting", active: false).gameObject;
        ui.loading_new.AddComponent<RotatoSelf>();
        ui.loading = Label(root, "Loading", 1026, 0, 0, false);
        ui.loading.AddComponent<LoadingEnd>();
        ui._rateUs = Popup(root, "RateUs", 1008);
        ui._exitUI = Popup(root, "ExitUI", 1029);
        ui._ADBreak = Popup(root, "AdBreak", 1037);
        ui.removeAD_UI = Popup(root, "RemoveAdOffer", 1004);
        ui.moneyNum = Txt(ui.removeAD_UI.transform, "RemoveAdPrice");
        ui.moneyNum.gameObject.AddComponent<RemoveADs>();
        ui._showMessage = Txt(root, "Toast", "", 0, -600, false).gameObject.AddComponent<ShowMessageController>();
        Txt(root, "Fps", "", 480, 900).gameObject.AddComponent<LevelTest>();
        ui._remaindEffect = (GameObject)Resources.Load("RemaindEffect");
        ui._remaind_jiaobiao = (GameObject)Resources.Load("HintBadge");
        ui.SuiLie = (GameObject)Resources.Load("SuiLie");
        // Fade is the canvas's last child and starts opaque black.
        ui.donghua = Img(root, "Fade");
        ui.donghua.color = Color.black;
        return canvas;
    }

    static GameObject Falling(string name)
    {
        GameObject shape = Prefab(name, typeof(Image), typeof(Rotate));
        // Low gravity makes the falling shapes drop slowly.
        shape.AddComponent<Rigidbody2D>().gravityScale = 0.1f;
        return shape;
    }

    static void SelectPanel(UIRoot ui, Transform root)
    {
        // The select panel starts hidden, inside the canvas frame.
        GameObject select = Node("SelectPanel", root, 0, 0, 1080, 1920, false);
        Transform panel = select.transform;
        UISelectPanel selectPanel = select.AddComponent<UISelectPanel>();
        ui.selectPanel = selectPanel;
        selectPanel.back = Btn(panel, "Button_Back", -450, 850, null, 1009);
        selectPanel._coinController = Txt(panel, "Coins", "", 400, 850).gameObject.AddComponent<CoinsController>();
        TiliTime tili = Txt(panel, "Tili", "", 100, 850).gameObject.AddComponent<TiliTime>();
        tili._time = Txt(tili.transform, "TiliTimeText");

        //章节
        SliderController chapters = Node("Chapters", panel, 0, 600, 1080, 300).AddComponent<SliderController>();
        selectPanel._sliderContro = chapters;
        chapters.leftButtonGo = Btn(chapters.transform, "Button_Left", -450, 0, chapters.LeftButton).gameObject;
        chapters.rightButtonGo = Btn(chapters.transform, "Button_Right", 450, 0, chapters.RightButton).gameObject;
        chapters.正在施工 = Label(chapters.transform, "UnderConstruction", 1038, 0, -700, false);
        chapters.m_Scrollbar = Node("ChapterScrollbar", chapters.transform, 0, -150).AddComponent<Scrollbar>();
        chapters.m_ScrollRect = Node("ChapterScroll", chapters.transform).AddComponent<ScrollRect>();
        chapters.BgImageList = new Image[6];
        for (int i = 0; i < 6; i++)
        {
            chapters.BgImageList[i] = Img(chapters.m_ScrollRect.transform, "Chapter" + (i + 1));
            // Only the first chapter background is opaque; the other five start fully transparent.
            chapters.BgImageList[i].color = new Color(1, 1, 1, i == 0 ? 1 : 0);
        }

        //圆盘
        GameObject frame = Node("WheelFrame", panel, 0, 0, 1080, 1000);
        CircleButtonMenu wheel = Node("Wheel", frame.transform, 0, -700).AddComponent<CircleButtonMenu>();
        selectPanel._circleMenu = chapters._circleMenu = wheel;
        for (int i = 0; i < 7; i++)
        {
            Button item = Btn(wheel.transform, "Wheel" + (i + 1), 0, 0);
            // Wheel items are built non-interactable.
            item.interactable = false;
            // Levels run 88, 89, 90, 1, 2, 3, 4 for i = 0..6, so the middle item, which
            // CircleButtonMenu selects first, holds level 1.
            item.gameObject.AddComponent<SelectLevelItem>()._currentLevel = (i + 87) % 90 + 1;
            Txt(item.transform, "Number");
        }
        // This text is also a wheel child but has no SelectLevelItem, so the wheel doesn't place
        // it.
        wheel.currentText = Txt(wheel.transform, "WheelProgress", "", 0, 300);
        ui.LevelItemSprite = new[] { Blank("level_pass"), Blank("level_normal") };
        Btn(panel, "Button_Play", 0, -550, selectPanel.LoadLevel, 1010);
        selectPanel._lockImage = Img(panel, "LockImage", 0, 100, false).gameObject;
        ui.selectTimeLevel = Txt(panel, "BestTime", "", 0, -400);
        ui.suoluo = Img(panel, "Thumbnail", 0, 100);
        ui.guanqianNandu = Img(panel, "Difficulty", -350, 350);
        ui.sprites_nandu = Blanks("difficulty", 3);
        ui.guanqianLight = Img(panel, "DifficultyLight", -350, 350).gameObject;
        ui.guanqianLightList = Blanks("light", 2);
        GameObject stars = Node("Stars", Node("StarsFrame", panel, 0, 350).transform);
        ui.StarObjParent = stars;
        for (int i = 0; i < 5; i++)
            Img(stars.transform, "Star" + (i + 1), -120 + 60 * i, 0);

        //旧的关卡列表
        GameObject list = Node("LevelList", panel, 0, -800, 1080, 150);
        for (int i = 0; i < 3; i++)
        {
            GameObject cell = Node("Cell" + (i + 1), list.transform, -300 + 300 * i, 0);
            // The three cells hold levels 1 to 3 at x -300, 0 and 300, each with unlock, pass and
            // locked labels.
            cell.AddComponent<LevelItem>().Level = i + 1;
            Label(cell.transform, "Unlock", 1070);
            Label(cell.transform, "Pass", 1071);
            Label(cell.transform, "Locked", 1072);
        }

        //解锁关卡
        GameObject unlockLevel = Popup(panel, "UnlockLevel", 1019, "Button_CloseUnlockLevel");
        selectPanel._解锁关卡 = unlockLevel;
        selectPanel.coinNum = Txt(unlockLevel.transform, "UnlockLevelCoins", "", 0, 100);
        // Unlocking a level costs a fixed 30, passed through the lambda.
        Btn(unlockLevel.transform, "Button_UnlockCoins", -200, -100, () => selectPanel.UseCoins(30), 1039);
        Btn(unlockLevel.transform, "Button_UnlockAd", 200, -100, selectPanel.ClickADsOpenLevel, 1036);
        // ContinuePassLevel runs, then the popup hides.
        Btn(unlockLevel.transform, "Button_ContinueLevel", 0, -200, selectPanel.ContinuePassLevel, 1016).onClick.AddListener(Hide(unlockLevel));

        //解锁章节
        GameObject unlockChapter = Popup(panel, "UnlockChapter", 1020, "Button_CloseUnlockChapter");
        selectPanel._章节解锁 = unlockChapter;
        selectPanel._lockPrograss = Txt(unlockChapter.transform, "UnlockChapterProgress", "", 0, 100);
        Txt(unlockChapter.transform, "ChapterPrice", "", 0, 0).gameObject.AddComponent<ZhangjiePrice>();
        Btn(unlockChapter.transform, "Button_UnlockChapterAd", 200, -100, selectPanel.ClickFufeiZhangjie, 1036);
        // ContinueZhangjie runs, then the chapter popup hides.
        Btn(unlockChapter.transform, "Button_PrevChapter", -200, -100, selectPanel.ContinueZhangjie, 1040).onClick.AddListener(Hide(unlockChapter));
    }
    #endregion

    #region Canvas_model 关卡界面
    static GameObject CanvasModel()
    {
        GameObject canvas = Node("Canvas_model", null, 540, 960, 1080, 1920);
        Transform root = canvas.transform;
        TutorialManager tutorial = canvas.AddComponent<TutorialManager>();
        CanvasButtonEvent events = canvas.AddComponent<CanvasButtonEvent>();
        Img(root, "Background");
        GameObject target = Node("TargetArea", root, 0, 770, 600, 600);
        // The target area is shown at half size.
        target.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Node("RawImage", target.transform, 0, -420, 600, 600).AddComponent<RawImage>().raycastTarget = false;
        GameObject operate = Node("OperationArea", root, 0, 0, 1080, 1920);
        Img(operate.transform, "PlayCircle", 0, -420);
        // The limit area is fully transparent.
        Node("Limit", operate.transform, 0, -420, 930, 930).AddComponent<RawImage>().color = new Color(1, 1, 1, 0);
        Btn(root, "Button_Remind", 400, -850, events.RemaindFunc, 1015);
        // ReLoadFunc runs before ClickRestartADsInsert.
        Btn(root, "Button_ReLoad", 0, -850, events.ReLoadFunc).onClick.AddListener(events.ClickRestartADsInsert);
        Btn(root, "Button_Back2Main", -400, -850, events.BackFunc);
        Transform pages = Node("Tutorial", root).transform;
        // The first tutorial step is itself a button calling TutorialManager, and it starts
        // hidden.
        Button page = Btn(pages, "TutorialStep1", 0, 0, tutorial.ButtonClickEvent);
        GameObject step1 = page.gameObject;
        step1.SetActive(false);
        tutorial.tutorial = step1;
        tutorial._sprites = Blanks("tutorial_cn", 3);
        tutorial._spritesEnglish = Blanks("tutorial_en", 3);
        GameObject step2 = Node("TutorialStep2", pages, active: false);
        GameObject step3 = Node("TutorialStep3", pages, active: false);
        // Each step's component holds the next step's object (_2, _3), chaining step1 to step2 to
        // step3.
        操作新手教程1_zip tutorial1 = step1.AddComponent<操作新手教程1_zip>();
        tutorial1._2 = step2;
        操作新手教程2_zip tutorial2 = step2.AddComponent<操作新手教程2_zip>();
        tutorial2._3 = step3;
        操作新手教程3_zip tutorial3 = step3.AddComponent<操作新手教程3_zip>();
        Btn(step1.transform, "Button_Step1", 0, -100, tutorial1.ButtonClick, 1073);
        Btn(step2.transform, "Button_Step2", 0, -100, tutorial2.ButtonOnClick, 1074);
        Btn(step3.transform, "Button_Step3", 0, -100, tutorial3.ButtonOnClick, 1075);
        return canvas;
    }

    static GameObject Piece(string name, SideType side)
    {
        GameObject piece = Prefab(name, typeof(Image));
        piece.GetComponent<Image>().sprite = Blank(name);
        piece.AddComponent<UIDragCommon>()._sideType = side;
        // A second piece with the same name would replace the first in Pieces.
        Pieces[name] = piece;
        return piece;
    }
    #endregion
}
