/*
 * build picks a builder by scene name, and any other name yields just an empty object of that
 * name. Each builder creates its root inactive and hangs objects and scripts on it through the
 * small helpers. It then fills the scripts' fields and activates the root last, so every script
 * wakes once with its references already set. The menu's two song lists share one row template and
 * one not-enough dialog. The play scene keeps its tile prefabs under an inactive Templates object.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The scenes, as the editor would lay them out: objects with the scripts of src/, their inspector
// fields, and buttons wired to the scripts' public methods. Sprites and textures are blank.
public static class Scenes
{
    public static void build(string name)
    {
        if (name == "MenuScene") menu();
        else if (name == "PlayScene") play();
        else new GameObject(name);
    }

    private static GameObject make(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    private static Text text(string name, Transform parent, string value = "")
    {
        Text t = make(name, parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    private static GameObject button(string name, Transform parent, params UnityAction[] calls)
    {
        GameObject go = make(name, parent);
        Button b = go.AddComponent<Button>();
        // Listeners are added in argument order, so for button(name, parent, action, note) the
        // action runs before the click note.
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        return go;
    }

    private static SpriteRenderer sprite(string name, Transform parent, float width = 1, float height = 1)
    {
        SpriteRenderer sr = make(name, parent).AddComponent<SpriteRenderer>();
        sr.sprite = new Sprite(width, height);
        return sr;
    }

    // A hidden dialog with its message and a button that closes it.
    private static GameObject dialog(string name, Transform parent, string message)
    {
        GameObject go = make(name, parent, false);
        text("Message", go.transform, message);
        // The lambda captures this dialog's object, so each Close hides only the dialog it sits
        // in.
        button("Close", go.transform, () => go.SetActive(false));
        return go;
    }

    private static RectTransform animators(string name, Transform parent, int count)
    {
        GameObject group = make(name, parent);
        // Children are named after the group plus their index, e.g. Stars0 to Stars3 for a count
        // of 4, and each gets its own Animator.
        for (int t = 0; t < count; t++) make(name + t, group.transform).AddComponent<Animator>();
        return (RectTransform)group.transform;
    }

    private static void menu()
    {
        // The root stays inactive while it is filled, so no script wakes with its fields unset.
        // AddComponent wakes a script at once only on an object already active in the hierarchy.
        GameObject root = make("Menu", null, false);
        Transform menu = root.transform;
        CanvasController canvas = root.AddComponent<CanvasController>();
        root.AddComponent<MenuWrapper>();
        IAPController iap = root.AddComponent<IAPController>();
        ButtonMenuController buttons = root.AddComponent<ButtonMenuController>();
        root.AddComponent<StudioEventEmitter>();
        // One delegate for the click note, added after each menu button's own action.
        UnityAction note = buttons.playNotesClick;

        canvas.score = text("Score", menu);
        canvas.notesAnim = canvas.score.gameObject.AddComponent<Animator>();
        canvas.diamonds = text("Diamonds", menu);
        canvas.diamondsAnim = canvas.diamonds.gameObject.AddComponent<Animator>();
        canvas.stickySong = make("StickySong", menu);
        ((RectTransform)canvas.stickySong.transform).offsetMin = new Vector2(0, -260);
        ((RectTransform)canvas.stickySong.transform).offsetMax = new Vector2(0, -140);

        // A song row, the template that each list copies.
        GameObject template = make("Row", make("Templates", menu, false).transform);
        // The row template lives under the inactive Templates object, so its own scripts never
        // wake; only copies made from it run.
        SongRow row = template.AddComponent<SongRow>();
        row.title = text("Title", template.transform);
        row.btnBuy = rowButton("Buy", template.transform, b => b.buy);
        // Cost is a child of the Buy button, so SongRow hides the price together with the button
        // once a song is unlocked.
        row.cost = text("Cost", row.btnBuy.transform);
        row.btnPlay = rowButton("Play", template.transform, b => b.startPlayingSong);
        row.btnPlayCustomSpeed = rowButton("Speed", template.transform, b => b.startPlayingAtCustomSpeed);

        // One hidden dialog serves both song lists; each list's MenuController gets the same
        // object.
        GameObject notEnough = dialog("NotEnough", menu, "Not enough to unlock this song");

        canvas.panelHome = songList("Home", menu, template, notEnough, true);
        canvas.scrollRect = canvas.panelHome.GetComponent<LoopScrollRect>();
        canvas.panelMusic = songList("Music", menu, template, notEnough, false);
        canvas.panelSetting = make("Settings", menu, false);
        Transform settings = canvas.panelSetting.transform;
        // Host.screen prints a button's RawImage texture name in brackets, so naming these
        // textures makes the sound button's current texture readable in the screen output.
        buttons.toggleSound = button("Sound", settings, buttons.toggleSoundBtn, note).AddComponent<RawImage>();
        buttons.soundOnTexture = new Texture { name = "sound on" };
        buttons.soundOffTexture = new Texture { name = "sound off" };
        button("RateUs", settings, buttons.rateUs, note);
        // Each lambda captures iap and a fixed product id, which IAPController.buy looks up in its
        // table of grant messages.
        canvas.removeAds = button("RemoveAds", settings, () => iap.buy("remove_ads"), note).GetComponent<Button>();
        canvas.btnUnlockAllSong = button("UnlockAllSongs", settings, () => iap.buy("unlock_all_songs"), note).GetComponent<Button>();
        button("Buy20Diamonds", settings, () => iap.buy("20_diamonds"), note);
        button("Buy1000Score", settings, () => iap.buy("1000_score"), note);
        button("Buy2000Score", settings, () => iap.buy("2000_score"), note);
        canvas.scrollbar = make("Scrollbar", menu).AddComponent<Scrollbar>();

        canvas.toggleHome = tab("HomeTab", menu, canvas.showHome, note);
        canvas.toggleMusic = tab("MusicTab", menu, canvas.showMusic, note);
        canvas.toggleSetting = tab("SettingsTab", menu, canvas.showSetting, note);
        button("Battle", menu, buttons.showBattleScene, note);
        button("Profile", menu, buttons.updateProfile, note);

        canvas.dialogChangelog = dialog("Changelog", menu, "What's new: more songs");

        canvas.progressBar = (RectTransform)make("ProgressBar", menu, false).transform;
        make("Circle", canvas.progressBar).AddComponent<Image>();
        text("Progress", make("Center", canvas.progressBar).transform);

        // Activation wakes the root's scripts in the order they were added, then each active child
        // in turn. Music, Settings, Templates, both dialogs and ProgressBar stay asleep until
        // shown.
        root.SetActive(true);
    }

    private static GameObject songList(string name, Transform menu, GameObject template, GameObject notEnough, bool active)
    {
        // The panel starts inactive so MenuController's OnEnable cannot run before scrollRect and
        // the dialog are set. Under menu()'s still inactive root, the later SetActive only records
        // whether the list is shown.
        GameObject panel = make(name, menu, false);
        LoopScrollRect list = panel.AddComponent<LoopScrollRect>();
        list.prefab = template;
        list.content = make("List", panel.transform).transform;
        MenuController controller = panel.AddComponent<MenuController>();
        controller.scrollRect = list;
        controller.dialogNotEnough = notEnough;
        panel.SetActive(active);
        return panel;
    }

    /// <summary>
    /// Each row button gets its own ButtonController. The click note goes in first, then the method
    /// that call picks from that controller, e.g. b =&gt; b.buy gives its buy.
    /// </summary>
    private static GameObject rowButton(string name, Transform row, System.Func<ButtonController, UnityAction> call)
    {
        GameObject go = make(name, row);
        ButtonController controller = go.AddComponent<ButtonController>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(controller.playNotesClick);
        b.onClick.AddListener(call(controller));
        return go;
    }

    private static Image tab(string name, Transform parent, params UnityAction[] calls)
    {
        GameObject go = button(name, parent, calls);
        go.AddComponent<Animator>();
        return go.AddComponent<Image>();
    }

    private static void play()
    {
        GameObject root = make("PlayScene", null, false);
        Transform scene = root.transform;
        TestScript testScript = root.AddComponent<TestScript>();
        GameObject camera = make("Main Camera", scene);
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        SpriteRenderer background = sprite("Background", scene, 5.625f, 10);
        // The 5.625 by 10 background is placed at minus half its width and height, (-2.8125, -5).
        background.transform.position = new Vector3(-2.8125f, -5, 1);
        background.gameObject.AddComponent<Animator>();
        BackgroundController backgrounds = background.gameObject.AddComponent<BackgroundController>();
        backgrounds.background1 = new Sprite(5.625f, 10);
        backgrounds.background2 = new Sprite(5.625f, 10);
        backgrounds.background3 = new Sprite(5.625f, 10);

        GameObject audio = make("Audio", scene);
        audio.AddComponent<AudioSource>();
        AudioClipController audioController = audio.AddComponent<AudioClipController>();

        RectTransform footer = (RectTransform)make("Footer", scene).transform;
        Animator footerAnim = footer.gameObject.AddComponent<Animator>();
        text("Title", footer);
        text("BestScore", footer);
        animators("Stars", footer, 4);

        GameObject boardObject = make("Board", scene);
        RectangleParent board = boardObject.AddComponent<RectangleParent>();
        boardObject.AddComponent<StudioEventEmitter>();
        foreach (string part in new[] { "blue_line", "cyan_gradient_overlay", "cyan_gradient_bg", "black_line" })
        {
            sprite(part, boardObject.transform).transform.position = new Vector3(-20, -20);
        }
        board.btnStart = sprite("Start", boardObject.transform);
        board.btnStart.gameObject.AddComponent<Animator>();
        board.btnStart.gameObject.AddComponent<ButtonStartController>().footer = footerAnim;

        // Templates is inactive, so the tile prefabs' own scripts never run; copies made with
        // Object.Instantiate are activated as new roots.
        Transform templates = make("Templates", scene, false).transform;
        board.rectanglePrefabs = sprite("Tile", templates).gameObject;
        board.rectanglePrefabs.AddComponent<Rectangle>();
        board.longRectanglePrefabs = make("LongTile", templates);
        board.longRectanglePrefabs.AddComponent<LongRectangleControl>();
        // LongRectangleControl.initScale finds these children by the names blue_line and
        // black_line, so the names must not change.
        sprite("blue_line", board.longRectanglePrefabs.transform).gameObject.AddComponent<LongRectangle>();
        sprite("black_line", board.longRectanglePrefabs.transform);
        board.transparentRecPrefabs = sprite("Tapped", templates).gameObject;
        board.errorRecsPrefab = sprite("Wrong", templates).gameObject;

        board.mScoreText = text("Score", scene, "0");
        board.mScoreText.gameObject.AddComponent<Animator>();
        board.background = background;
        board.circleScale = make("CircleScale", scene).AddComponent<Animator>();
        board.endlessTextAnim = text("Endless", scene, "Endless challenge").gameObject.AddComponent<Animator>();
        board.circleGlow = make("CircleGlow", scene);
        board.emptyGlowCircle = make("EmptyGlowCircle", scene);
        board.emptyGlowCircle.AddComponent<Animator>();
        board.footer = footer;
        board.starsHighScore = animators("StarsHighScore", scene, 3);
        board.crownsHighScore = animators("CrownsHighScore", scene, 4);
        board.starsHighScoreTwo = animators("StarsHighScoreTwo", scene, 3);
        board.crownsHighScoreTwo = animators("CrownsHighScoreTwo", scene, 3);
        board.mAudio = audioController;

        testScript.board = board;
        testScript.gameOverPanel = make("GameOver", scene, false);
        text("Message", testScript.gameOverPanel.transform, "Game over");
        // Replay calls TestScript.restart, which clears RectangleParent.isGameOver, hides this
        // panel and resets the board.
        button("Replay", testScript.gameOverPanel.transform, testScript.restart);

        // Activation wakes TestScript first, then the scripts of the children in the order they
        // were made: background, audio, footer, board and the rest.
        root.SetActive(true);
    }
}
