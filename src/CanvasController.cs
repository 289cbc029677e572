/*
 * Drives the main menu canvas of a Unity scene. On Awake it seeds or upgrades the song database
 * through DatabaseHelper and loads the song list, and on Start it hides purchase buttons for
 * purchases that GameStats already records. Three tab methods switch between the home, music and
 * settings panels: each changes which panel, sticky song bar and scrollbar are active, fires
 * triggers on the tab toggles' animators and reports the switch to GameStats. The songs field is
 * shared state that the tab methods replace with either the full or the unlocked catalogue.
 * Private receive methods write purchase rewards to GameStats and the labels, and startPlayScene
 * loads PlayScene asynchronously while drawing a progress ring.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

//this is a sample script shows how to access and modify database
public class CanvasController : MonoBehaviour
{

    /// <summary>
    /// Labels rewritten by the diamond and score reward methods, each from the total read back from
    /// GameStats rather than from the amount passed in.
    /// </summary>
    public Text diamonds;
    public Text score;

    /// <summary>
    /// Purchase buttons hidden in Start when GameStats already records the purchase, and hidden
    /// again by the matching purchase handler.
    /// </summary>
    public Button removeAds;
    public Button btnUnlockAllSong;

    /// <summary>
    /// Animators that only receive the "SlideOut" trigger from slideOutNotes and slideOutDiamond.
    /// </summary>
    public Animator notesAnim;
    public Animator diamondsAnim;

    /// <summary>
    /// Loading overlay shown by startGameScene; it must have the children "Circle" (an Image) and
    /// "Center/Progress" (a Text), or the lookups there throw.
    /// </summary>
    public RectTransform progressBar;

    /// <summary>
    /// Shared song list, replaced wholesale by Awake, initData, reinitAllSong and the home and
    /// music tabs; after showMusic it holds only the unlocked songs.
    /// </summary>
    public List<SongInfo> songs;

    /// <summary>
    /// Scroll view whose cells are redrawn by reinitAllSong after the song list is reloaded.
    /// </summary>
    public LoopScrollRect scrollRect;

    /// <summary>
    /// Scrollbar shown on the home and music tabs and hidden on the settings tab.
    /// </summary>
    public Scrollbar scrollbar;

    /// <summary>
    /// Shown by checkVersionAndUpdate when an update is detected from certain stored version codes.
    /// </summary>
    public GameObject dialogChangelog;
    public GameObject panelSetting;
    public GameObject panelHome;
    public GameObject panelMusic;
    /// <summary>
    /// Bar that is visible only on the home tab; its RectTransform edges decide where the home
    /// panel's top edge sits.
    /// </summary>
    public GameObject stickySong;

    /// <summary>
    /// Tab toggles; the tab methods give the chosen toggle's Animator "Pressed" and the other two
    /// "Normal".
    /// </summary>
    public Image toggleHome, toggleMusic, toggleSetting;

    /// <summary>
    /// Stays null until Awake assigns it, after initData has run, so initData fetches its own local
    /// instance instead of using this field.
    /// </summary>
    private DatabaseHelper helper = null;
    private void Awake()
    {

        // Runs before the song list is read below, so a first launch or an upgrade has already
        // written its songs to the database.
        initData();

        helper = DatabaseHelper.getInstance();

        // get all songs
        songs = helper.getAllSongs();

        SongInfo currentSong = GameStats.getCurrentPlayingSong();

        if (currentSong == null)
        {
            // songs[0] needs at least one song in the list; an empty catalogue makes this index
            // throw ArgumentOutOfRangeException.
            currentSong = songs[0];
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Each purchase button stays visible only while GameStats reports that its purchase has
        // not been made.
        removeAds.gameObject.SetActive(!GameStats.isRemoveAds());

        btnUnlockAllSong.gameObject.SetActive(!GameStats.isAllSongsUnlocked());

        // Only the home toggle gets its trigger here, matching the home panel being the one in
        // front on entry.
        Animator animator = toggleHome.GetComponent<Animator>();
        animator.SetTrigger("Pressed");
    }

    /// <summary>
    /// Reloads the full catalogue and redraws the scroll cells, for example after songs change
    /// state outside the tab methods.
    /// </summary>
    public void reinitAllSong()
    {
        songs = helper.getAllSongs();
        scrollRect.RefreshCells();
    }

    public void showHome()
    {

        // Returning early when the home panel is already active avoids reloading the list and
        // re-firing the animator triggers on a repeated tap.
        if (panelHome.activeSelf) return;

        // Replaces the unlocked-only list that showMusic may have left in songs with the whole
        // catalogue.
        songs = helper.getAllSongs();

        panelHome.SetActive(true);
        panelMusic.SetActive(false);
        panelSetting.SetActive(false);
        stickySong.SetActive(true);
        scrollbar.gameObject.SetActive(true);

        RectTransform rect = panelHome.GetComponent<RectTransform>();

        // Moves the home panel's top edge down to the bottom edge of the sticky bar, so the two do
        // not overlap while both are visible; showMusic moves it back up to the bar's top edge.
        rect.offsetMax = new Vector2(rect.offsetMax.x, stickySong.GetComponent<RectTransform>().offsetMin.y);

        Animator animatorHome = toggleHome.GetComponent<Animator>();
        animatorHome.SetTrigger("Pressed");

        Animator animatorMusic = toggleMusic.GetComponent<Animator>();
        animatorMusic.SetTrigger("Normal");

        Animator animatorSetting = toggleSetting.GetComponent<Animator>();
        animatorSetting.SetTrigger("Normal");

        GameStats.showHome();

    }

    public void showMusic()
    {
        // Guard against re-entering the music tab, which would otherwise reload songs and replay
        // the toggle animations.
        if (panelMusic.activeSelf) return;

        // From here the shared songs list holds only unlocked songs until showHome or
        // reinitAllSong reloads the full catalogue.
        songs = helper.getUnlockSongs();

        Animator animatorMusic = toggleMusic.GetComponent<Animator>();
        animatorMusic.SetTrigger("Pressed");

        Animator animatorHome = toggleHome.GetComponent<Animator>();
        animatorHome.SetTrigger("Normal");

        Animator animatorSetting = toggleSetting.GetComponent<Animator>();
        animatorSetting.SetTrigger("Normal");

        // The home panel is turned on only for the moment its RectTransform is edited below, then
        // turned off again.
        panelHome.SetActive(true);

        RectTransform rect = panelHome.GetComponent<RectTransform>();
        // Stretches the home panel up to the sticky bar's top edge, into the space the hidden bar
        // frees; showHome later pulls it back to the bar's bottom edge.
        rect.offsetMax = new Vector2(rect.offsetMax.x, stickySong.GetComponent<RectTransform>().offsetMax.y);
        panelHome.SetActive(false);
        panelMusic.SetActive(true);
        panelSetting.SetActive(false);
        stickySong.SetActive(false);
        scrollbar.gameObject.SetActive(true);

        GameStats.showMusic();

    }

    public void showSetting()
    {
        // Like the other tabs, a tap on the tab that is already open does nothing.
        if (panelSetting.activeSelf) return;

        Animator animatorSetting = toggleSetting.GetComponent<Animator>();
        animatorSetting.SetTrigger("Pressed");

        Animator animatorHome = toggleHome.GetComponent<Animator>();
        animatorHome.SetTrigger("Normal");

        Animator animatorMusic = toggleMusic.GetComponent<Animator>();
        animatorMusic.SetTrigger("Normal");

        panelHome.SetActive(false);
        panelMusic.SetActive(false);
        panelSetting.SetActive(true);
        stickySong.SetActive(false);
        // The settings tab is the only one that hides the scrollbar; it does not touch the songs
        // list.
        scrollbar.gameObject.SetActive(false);

        GameStats.showSettings();

    }

    private void IAPUnlockAllSongs()
    {
        // The whole catalogue is read again, since songs holds only the unlocked songs after
        // showMusic.
        helper.unlockAllSongs(helper.getAllSongs());

        // The GameStats flag is what Start checks on the next launch to keep the unlock button
        // hidden.
        GameStats.toggleUnLockAllSong();

        // The button is hidden at once, so it does not wait for Start to run again.
        btnUnlockAllSong.gameObject.SetActive(false);

        Debug.Log("CanvasController - unlock all songs");

    }

    /// <summary>
    /// Hides the button at once and records the purchase, so Start keeps the button hidden on later
    /// launches.
    /// </summary>
    private void receiveIAPRemoveAds()
    {
        removeAds.gameObject.SetActive(false);
        GameStats.RemoveAds();
    }

    /// <summary>
    /// The label shows the total read back from GameStats, so it matches whatever GameStats stores
    /// for the call with 20.
    /// </summary>
    private void receive20Diamonds()
    {
        GameStats.setTotalDiamonds(20);

        diamonds.text = GameStats.getTotalDiamonds().ToString();
    }


    /// <summary>
    /// Same pattern as receive2000Score: the value goes to GameStats, and the label shows the
    /// stored total read back.
    /// </summary>
    private void receive1000Score()
    {
        GameStats.setTotalScore(1000);
        score.text = GameStats.getTotalScore().ToString();
    }

    private void receive2000Score()
    {
        GameStats.setTotalScore(2000);
        score.text = GameStats.getTotalScore().ToString();
    }

    /// <summary>
    /// Only fires the animator trigger; what the slide does is defined by the animator controller.
    /// </summary>
    public void slideOutNotes()
    {
        notesAnim.SetTrigger("SlideOut");
    }

    public void slideOutDiamond()
    {
        diamondsAnim.SetTrigger("SlideOut");
    }

    /// <summary>
    /// Starts the coroutine, because the short wait and the per-frame progress updates cannot run
    /// inside a plain method call.
    /// </summary>
    public void startPlayScene()
    {
        StartCoroutine(startGameScene());
    }

    IEnumerator startGameScene()
    {
        // Waits one tenth of a second before loading starts.
        yield return new WaitForSeconds(0.1f);

        // Scene activation is left at its default, so the scene switches as soon as loading
        // completes and isDone then turns true.
        AsyncOperation async = SceneManager.LoadSceneAsync("PlayScene");

        // The overlay may start hidden; it is switched on before its child lookups, because
        // Transform.Find still finds inactive children.
        if (!progressBar.gameObject.activeSelf)
        {
            progressBar.gameObject.SetActive(true);
        }

        // Find returns null for a missing child, so a renamed "Circle" or "Center/Progress" child
        // makes GetComponent throw here.
        Image cirlce = progressBar.Find("Circle").GetComponent<Image>();
        Text text = progressBar.Find("Center/Progress").GetComponent<Text>();

        while (!async.isDone)
        {
            // Unity reports load progress from 0 up to 0.9, and the last tenth covers activation,
            // so dividing by 0.9 maps the loading part to the full ring; for example progress 0.45
            // gives fill 0.5 and the text "50%".
            cirlce.fillAmount = async.progress / 0.9f;
            Debug.Log(async.progress);
            text.text = (int)(cirlce.fillAmount * 100) + "%";

            yield return null;
        }

        // Writes the last fill value once more after the loop ends, truncated to a whole percent
        // like inside the loop.
        text.text = (int)(cirlce.fillAmount * 100) + "%";

    }

    /// <summary>
    /// Decides from persisted flags which songs to write to the database before Awake reads them
    /// back.
    /// </summary>
    private void initData()
    {
        DatabaseHelper helper = DatabaseHelper.getInstance();

        // The version check runs first; on a fresh install it adds no songs when the stored code
        // is 0, and the full seed list below then covers every song.
        checkVersionAndUpdate();

        // The first-time flag is cleared only after the insert, so a launch that stops before it
        // would seed again.
        if (GameStats.isFirstTimeInit())
        {
            songs = CanvasController.getListSong1();

            helper.insertListSongs(songs);

            // Reads the songs back from the database rather than keeping the built list, so songs
            // reflects what was stored.
            songs = helper.getAllSongs();

            GameStats.toggleFirstTimeInit();
        }
    }

    /// <summary>
    /// Compares the installed build's version code with the one saved by the previous launch, and
    /// on an upgrade may add songs and show the changelog.
    /// </summary>
    void checkVersionAndUpdate()
    {
        // Skipped off mobile, so in the editor or on desktop neither the changelog nor the upgrade
        // songs ever appear.
        if (Application.isMobilePlatform)
        {
            int version = AndroidUtils.GetVersionCode();

            int currentVersionCode = GameStats.getCurrentVersionCode();

            // Nothing happens unless the installed code is greater than the stored one, so a
            // launch on the same build or after a downgrade changes nothing.
            if (currentVersionCode < version)
            {
                // A stored code of 0 skips every branch, so only the new version is recorded; each
                // branch is keyed on the previous code, and a code that matches none (for example
                // 3) also records the version with no dialog.
                if (currentVersionCode != 0)
                {
                    //Show changlog dialog :
                    if (currentVersionCode == 1 || currentVersionCode == 2)
                    {
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 5 || currentVersionCode == 6)
                    {
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 7 || currentVersionCode == 8)
                    {
                        // Upgrading from stored code 7 or 8 (for example to 9) inserts these eight
                        // songs, shows the changelog and then saves 9, so the same songs are not
                        // added again on the next launch.
                        List<SongInfo> songInfos = new List<SongInfo>();

                        songInfos.Add(new SongInfo(1, "Morning In Paris", SongInfo.TYPE_SCORE, 0, 0, true, 280, 0, string.Empty, 11, 0.2f, "https://media.example/songs/morning_in_paris.mp3", string.Empty, true, 5f));
                        songInfos.Add(new SongInfo(1, "Be Happy", SongInfo.TYPE_SCORE, 0, 0, true, 480, 0, string.Empty, 11, 0.9f, "https://media.example/songs/be_happy_mood.mp3", string.Empty, true, 3f));
                        songInfos.Add(new SongInfo(1, "Despacito Remix", SongInfo.TYPE_SCORE, 0, 0, true, 470, 0, string.Empty, 11, 0.1f, "https://media.example/songs/despacito_remix.mp3", string.Empty, true, 2f));
                        songInfos.Add(new SongInfo(1, "Shape Of You", SongInfo.TYPE_SCORE, 0, 0, true, 500, 0, string.Empty, 9.2f, 0.1f, "https://media.example/songs/shape_of_you_violin.mp3", string.Empty, true, 3f));
                        songInfos.Add(new SongInfo(1, "A Thousand Year", SongInfo.TYPE_SCORE, 5000, 0, false, 530, 0, string.Empty, 8.2f, 0.1f, "https://media.example/songs/a_thousand_year.mp3", string.Empty, true, 3f));
                        songInfos.Add(new SongInfo(1, "Despacito (Moon Lute)", SongInfo.TYPE_SCORE, 5000, 0, false, 390, 0, string.Empty, 12, 0.1f, "https://media.example/songs/despacito_moon_lute.mp3", string.Empty, true, 4f));
                        songInfos.Add(new SongInfo(1, "Despacito (Saxophone)", SongInfo.TYPE_SCORE, 5000, 0, false, 318, 0, string.Empty, 10, 0.2f, "https://media.example/songs/despacito_saxophone.mp3", string.Empty, true, 3f));
                        songInfos.Add(new SongInfo(1, "We Don't Talk Anymore", SongInfo.TYPE_SCORE, 5000, 0, false, 500, 0, string.Empty, 9, 0.3f, "https://media.example/songs/we_dont_talk_anymore_violin.mp3", string.Empty, true, 4f));

                        DatabaseHelper.getInstance().insertListSongs(songInfos);

                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 13 || currentVersionCode == 14)
                    {
                        List<SongInfo> songInfos = new List<SongInfo>();

                        songInfos.Add(new SongInfo(1, "Christmas Uplift", SongInfo.TYPE_SCORE, 4000, 0, false, 480, 0, string.Empty, 11, 1.1f, "https://media.example/songs/christmas_uplift.mp3", string.Empty, true, 6f));
                        songInfos.Add(new SongInfo(1, "New Year Mood", SongInfo.TYPE_SCORE, 4000, 0, false, 450, 0, string.Empty, 9.6f, 1f, "https://media.example/songs/new_year_mood.mp3", string.Empty, true, 3f));
                        songInfos.Add(new SongInfo(1, "Happy Whistle", SongInfo.TYPE_SCORE, 6000, 0, false, 490, 0, string.Empty, 11, 1.2f, "https://media.example/songs/happy_whistle.mp3", string.Empty, true, 2.8f));

                        DatabaseHelper.getInstance().insertListSongs(songInfos);
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 15 || currentVersionCode == 16)
                    {
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 21 || currentVersionCode == 22)
                    {
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 23 || currentVersionCode == 24)
                    {
                        dialogChangelog.SetActive(true);
                    }
                    else if (currentVersionCode == 27 || currentVersionCode == 28)
                    {
                        List<SongInfo> songInfos = new List<SongInfo>();

                        songInfos.Add(new SongInfo(1, "Old Love", SongInfo.TYPE_SCORE, 0, 0, true, 520, 0, string.Empty, 7.2f, 0.1f, "https://media.example/songs/old_love.mp3", string.Empty, true, 4f));
                        songInfos.Add(new SongInfo(1, "Numb", SongInfo.TYPE_SCORE, 0, 0, true, 520, 0, string.Empty, 8, 0.6f, "https://media.example/songs/numb.mp3", string.Empty, true, 7f));
                        songInfos.Add(new SongInfo(1, "Despacito (Violin)", SongInfo.TYPE_SCORE, 5000, 0, false, 860, 0, string.Empty, 11, 0.8f, "https://media.example/songs/despacito_violin_cover.mp3", string.Empty, true, 2f));
                        songInfos.Add(new SongInfo(1, "Despacito (Guitar)", SongInfo.TYPE_SCORE, 5000, 0, false, 520, 0, string.Empty, 10, 0.8f, "https://media.example/songs/despacito_guitar_cover.mp3", string.Empty, true, 2f));

                        DatabaseHelper.getInstance().insertListSongs(songInfos);

                        dialogChangelog.SetActive(true);
                    }
                }

                // Saved for every upgrade, whichever branch ran, so each branch runs at most once
                // per version step.
                GameStats.setCurrentVersionCode(version);
            }
        }
    }

    /// <summary>
    /// Static builder of the seed catalogue that initData writes to the database on first launch;
    /// the entries go in the order listed, 63 songs in all.
    /// </summary>
    public static List<SongInfo> getListSong1()
    {
        SongData data = new SongData();
        List<SongInfo> songInfos = new List<SongInfo>();

        // Only this first entry fills the later string argument instead of the earlier one and
        // passes false after them; every other entry fills the earlier one and passes true. The
        // list mixes SongInfo.TYPE_SCORE and SongInfo.TYPE_DIAMOND entries.
        songInfos.Add(new SongInfo(1, "First Snow", SongInfo.TYPE_SCORE, 0, 0, true, 327, 0, string.Empty, 8f, 0.5f, string.Empty, "AudioClips/Firstsnow", false, 2.5f));
        songInfos.Add(new SongInfo(1, "Despacito", SongInfo.TYPE_SCORE, 0, 0, true, 470, 0, string.Empty, 11, 0.1f, "https://media.example/songs/despacito_remix.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Whistle", SongInfo.TYPE_SCORE, 0, 0, true, 300, 0, string.Empty, 11, 0.0f, "https://media.example/songs/whistle.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "The Autumn", SongInfo.TYPE_SCORE, 0, 0, true, 426, 0, string.Empty, 10.5f, 0.0f, "https://media.example/songs/the_autumn.mp3", string.Empty, true, 4f));
        songInfos.Add(new SongInfo(1, "Nang Am Xa Dan", SongInfo.TYPE_SCORE, 0, 0, true, 313, 0, string.Empty, 9f, 0.4f, "https://media.example/songs/nang_am_xa_dan.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Jingle Bell", SongInfo.TYPE_SCORE, 0, 0, true, 379, 0, string.Empty, 10f, 1.1f, "https://media.example/songs/jingle_bell.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "We Wish You A Merry Christmas", SongInfo.TYPE_SCORE, 0, 0, true, 249, 0, string.Empty, 10.5f, 0.6f, "https://media.example/songs/we_wish_you_merry_christmas.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Mr Bean", SongInfo.TYPE_SCORE, 0, 0, true, 350, 0, string.Empty, 12f, 0.7f, "https://media.example/songs/mr_brean.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Clear Day", SongInfo.TYPE_SCORE, 0, 0, true, 285, 0, string.Empty, 10f, 0.4f, "https://media.example/songs/clear_day.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Christmas Now", SongInfo.TYPE_SCORE, 0, 0, true, 235, 0, string.Empty, 8f, 0.9f, "https://media.example/songs/christmas_now.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Happy Piano", SongInfo.TYPE_SCORE, 0, 0, true, 190, 0, string.Empty, 11, 0.1f, "https://media.example/songs/happy_piano_solo.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Morning In Paris", SongInfo.TYPE_SCORE, 0, 0, true, 280, 0, string.Empty, 11, 0.2f, "https://media.example/songs/morning_in_paris.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Be Happy", SongInfo.TYPE_SCORE, 0, 0, true, 480, 0, string.Empty, 11, 0.9f, "https://media.example/songs/be_happy_mood.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Despacito (Flute)", SongInfo.TYPE_SCORE, 0, 0, true, 590, 0, string.Empty, 11, 0.2f, "https://media.example/songs/despacito.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Shape Of You", SongInfo.TYPE_SCORE, 0, 0, true, 500, 0, string.Empty, 9.2f, 0.1f, "https://media.example/songs/shape_of_you_violin.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Numb", SongInfo.TYPE_SCORE, 5000, 0, false, 520, 0, string.Empty, 8, 0.6f, "https://media.example/songs/numb.mp3", string.Empty, true, 7f));
        songInfos.Add(new SongInfo(1, "Happy Whistle", SongInfo.TYPE_SCORE, 6000, 0, false, 490, 0, string.Empty, 11, 1.2f, "https://media.example/songs/happy_whistle.mp3", string.Empty, true, 2.8f));
        songInfos.Add(new SongInfo(1, "Feel Good Day", SongInfo.TYPE_SCORE, 5000, 0, false, 390, 0, string.Empty, 11.5f, 0.7f, "https://media.example/songs/feel_good_days.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Christmas Uplift", SongInfo.TYPE_SCORE, 4000, 0, false, 480, 0, string.Empty, 11, 1.1f, "https://media.example/songs/christmas_uplift.mp3", string.Empty, true, 6f));
        songInfos.Add(new SongInfo(1, "New Year Mood", SongInfo.TYPE_SCORE, 4000, 0, false, 450, 0, string.Empty, 9.6f, 1f, "https://media.example/songs/new_year_mood.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "A Thousand Year", SongInfo.TYPE_SCORE, 5000, 0, false, 530, 0, string.Empty, 8.2f, 0.1f, "https://media.example/songs/a_thousand_year.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Despacito (Moon Lute)", SongInfo.TYPE_SCORE, 5000, 0, false, 390, 0, string.Empty, 12, 0.1f, "https://media.example/songs/despacito_moon_lute.mp3", string.Empty, true, 4f));
        songInfos.Add(new SongInfo(1, "Despacito (Saxophone)", SongInfo.TYPE_SCORE, 5000, 0, false, 318, 0, string.Empty, 10, 0.2f, "https://media.example/songs/despacito_saxophone.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Despacito (Violin)", SongInfo.TYPE_SCORE, 5000, 0, false, 860, 0, string.Empty, 11, 0.8f, "https://media.example/songs/despacito_violin_cover.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Despacito (Guitar)", SongInfo.TYPE_SCORE, 5000, 0, false, 520, 0, string.Empty, 10, 0.8f, "https://media.example/songs/despacito_guitar_cover.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "We Don't Talk Anymore", SongInfo.TYPE_SCORE, 5000, 0, false, 500, 0, string.Empty, 9, 0.3f, "https://media.example/songs/we_dont_talk_anymore_violin.mp3", string.Empty, true, 4f));
        songInfos.Add(new SongInfo(1, "Attention", SongInfo.TYPE_SCORE, 5000, 0, false, 140, 0, string.Empty, 10, 0f, "https://media.example/songs/attention.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Life Begin", SongInfo.TYPE_SCORE, 5000, 0, false, 310, 0, string.Empty, 9, 0.6f, "https://media.example/songs/life_begin.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Old Love", SongInfo.TYPE_SCORE, 4000, 0, false, 520, 0, string.Empty, 7.2f, 0.1f, "https://media.example/songs/old_love.mp3", string.Empty, true, 4f));
        songInfos.Add(new SongInfo(1, "Spring Sonata", SongInfo.TYPE_SCORE, 5000, 0, false, 310, 0, string.Empty, 8, 0.5f, "https://media.example/songs/spring_sonata.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Rush Columnals", SongInfo.TYPE_SCORE, 5000, 0, false, 240, 0, string.Empty, 10, 0.1f, "https://media.example/songs/rush_columnals.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Soledad", SongInfo.TYPE_SCORE, 5000, 0, false, 300, 0, string.Empty, 9, 0f, "https://media.example/songs/soledad.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Someone is leaving", SongInfo.TYPE_SCORE, 5000, 0, false, 1000, 0, string.Empty, 9, 0.4f, "https://media.example/songs/someone_is_leaving.mp3", string.Empty, true, 5f));
        songInfos.Add(new SongInfo(1, "Love", SongInfo.TYPE_SCORE, 5000, 0, false, 515, 0, string.Empty, 11, 0.8f, "https://media.example/songs/love.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Happy Fun", SongInfo.TYPE_SCORE, 5000, 0, false, 340, 0, string.Empty, 12, 0.7f, "https://media.example/songs/happy_fun.mp3", string.Empty, true, 4f));
        songInfos.Add(new SongInfo(1, "Fly With Me", SongInfo.TYPE_SCORE, 5000, 0, false, 450, 0, string.Empty, 11, 0.7f, "https://media.example/songs/fly_with_me.mp3", string.Empty, true, 6f));
        songInfos.Add(new SongInfo(1, "Inspiring Piano", SongInfo.TYPE_SCORE, 5000, 0, false, 370, 0, string.Empty, 9, 0.5f, "https://media.example/songs/inspiring_piano_and_strings.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "The Positive", SongInfo.TYPE_SCORE, 5000, 0, false, 375, 0, string.Empty, 9, 0.4f, "https://media.example/songs/the_positive.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Little Idea", SongInfo.TYPE_SCORE, 5000, 0, false, 340, 0, string.Empty, 9, 0.2f, "https://media.example/songs/little_idea.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "The Joy", SongInfo.TYPE_SCORE, 5000, 0, false, 265, 0, string.Empty, 9, 0.4f, "https://media.example/songs/the_joy.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Buddy", SongInfo.TYPE_SCORE, 5000, 0, false, 368, 0, string.Empty, 9, 0.0f, "https://media.example/songs/buddy.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Love Story", SongInfo.TYPE_SCORE, 5000, 0, false, 403, 0, string.Empty, 7.5f, 0.4f, "https://media.example/songs/love_story.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Fur Elise", SongInfo.TYPE_SCORE, 5000, 0, false, 290, 0, string.Empty, 10, 0.4f, "https://media.example/songs/fur_elise.mp3", string.Empty, true, 9f));
        songInfos.Add(new SongInfo(1, "Silent Wind", SongInfo.TYPE_SCORE, 5000, 0, false, 281, 0, string.Empty, 8, 0.4f, "https://media.example/songs/silent_wind.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Happy Everyday", SongInfo.TYPE_SCORE, 5000, 0, false, 279, 0, string.Empty, 9.5f, 0.4f, "https://media.example/songs/happy_everyday.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Winter Holiday", SongInfo.TYPE_SCORE, 5000, 0, false, 290, 0, string.Empty, 9, 0.4f, "https://media.example/songs/winter_holiday.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "A New Beginning", SongInfo.TYPE_SCORE, 5000, 0, false, 265, 0, string.Empty, 9, 0.4f, "https://media.example/songs/a_new_beginning.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Flying To Sydney", SongInfo.TYPE_SCORE, 5000, 0, false, 350, 0, string.Empty, 10, 0.5f, "https://media.example/songs/flying_to_sydney.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Strawberry Cupcakes", SongInfo.TYPE_SCORE, 5000, 0, false, 340, 0, string.Empty, 11, 0.5f, "https://media.example/songs/strawberry_cupcakes.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Classic Guitar", SongInfo.TYPE_SCORE, 5000, 0, false, 410, 0, string.Empty, 10.5f, 0.6f, "https://media.example/songs/classic_guitar.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Hopeful Piano", SongInfo.TYPE_SCORE, 5000, 0, false, 480, 0, string.Empty, 8, 0.7f, "https://media.example/songs/hopeful_piano.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Memory Lane", SongInfo.TYPE_SCORE, 5000, 0, false, 540, 0, string.Empty, 10, 0.6f, "https://media.example/songs/memory_lane.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Love Myself", SongInfo.TYPE_DIAMOND, 10, 0, false, 420, 0, string.Empty, 10, 0.9f, "https://media.example/songs/love_myself.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Summit", SongInfo.TYPE_DIAMOND, 10, 0, false, 400, 0, string.Empty, 8.5f, 0.5f, "https://media.example/songs/summit.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Time To Grow", SongInfo.TYPE_SCORE, 4000, 0, false, 350, 0, string.Empty, 7.5f, 0.5f, "https://media.example/songs/time_to_grow.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "In Love", SongInfo.TYPE_DIAMOND, 10, 0, false, 300, 0, string.Empty, 8f, 0.0f, "https://media.example/songs/in_love.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "The Christmas", SongInfo.TYPE_SCORE, 5000, 0, false, 274, 0, string.Empty, 9, 0.4f, "https://media.example/songs/the_christmas.mp3", string.Empty, true, 2f));
        songInfos.Add(new SongInfo(1, "Funny Winter Holiday", SongInfo.TYPE_SCORE, 5000, 0, false, 420, 0, string.Empty, 8.5f, 0.5f, "https://media.example/songs/funny_winter_holiday.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "River Flows In You", SongInfo.TYPE_SCORE, 5000, 0, false, 300, 0, string.Empty, 9.6f, 0.2f, "https://media.example/songs/river_flow_in_you.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Kiss The Rain", SongInfo.TYPE_DIAMOND, 10, 0, false, 299, 0, string.Empty, 7, 0.4f, "https://media.example/songs/kiss_the_rain.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Gentle Love", SongInfo.TYPE_DIAMOND, 10, 0, false, 340, 0, string.Empty, 9, 0, "https://media.example/songs/gentle_love.mp3", string.Empty, true, 9f));
        songInfos.Add(new SongInfo(1, "Aspiring Piano", SongInfo.TYPE_SCORE, 5000, 0, false, 504, 0, string.Empty, 9, 0.4f, "https://media.example/songs/aspiring_piano.mp3", string.Empty, true, 3f));
        songInfos.Add(new SongInfo(1, "Spectre", SongInfo.TYPE_SCORE, 5000, 0, false, 370, 0, string.Empty, 11, 0f, "https://media.example/songs/spectre.mp3", string.Empty, true, 3f));

        return songInfos;
    }
}
