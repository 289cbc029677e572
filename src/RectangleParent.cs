/*
 * Runs a four-column falling-tile game: Awake sizes the grid from the orthographic camera and
 * pools a fixed set of tile objects, and Start lays out 1000 row descriptors with random columns,
 * placing tiles for the first six. Each frame Update scrolls the parent transform down by `speed`,
 * hit-tests presses against the lowest untapped tiles, and ends the game on a press in the wrong
 * column. reuseRectangleAndPosition recycles a tile that has left the screen into the row six
 * ahead and ends the game if that tile was never tapped. When the audio ends and no tiles remain,
 * reset() replays the rows from above the screen 15% faster and awards stars, then crowns. The
 * static isGameStart and isGameOver flags gate both input and scrolling, and Awake must finish
 * before Start because Start depends on the pools, sizes and defaultRecY that Awake sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using AssemblyCSharp;
using Assets.PianoTiles.Scripts.Model;

public class RectangleParent : MonoBehaviour
{
    /// <summary>
    /// Shows the running score; its Animator gets the "Score" trigger at most once every 0.5
    /// seconds from initScore.
    /// </summary>
    public Text mScoreText;
    private SpriteRenderer rectangleSr, rectangleBlueL, rectangleBlackL, rectangleEffect,
   rectangleOverlay;
    /*
	* 四个位置
	*/
    private float[] positionsVp = new float[] { 0, 0.25f, 0.5f, 0.75f };
    /*
	 * 指定了 第一行 矩形块出现的位置 0.25 
	 */
    private float defaultRecY = 0.25f;
    /// <summary>
    /// Overwritten in Awake with defaultHeight / worldHeight, which is 0.25 because rows are a
    /// quarter of the world height.
    /// </summary>
    private float defaultHeightInVp = 0.25f;
    private float defaultPadding = 0.01f;
    private int size;
    /// <summary>
    /// Number of rows the whole field is lifted in Start before play begins; each row step is one
    /// row height plus padding.
    /// </summary>
    public int startPoint;
    public GameObject rectanglePrefabs;
    public GameObject longRectanglePrefabs, transparentRecPrefabs;
    public SpriteRenderer background;
    public Animator circleScale;
    public SpriteRenderer btnStart;
    public Animator endlessTextAnim;
    public GameObject errorRecsPrefab;
    public GameObject circleGlow, emptyGlowCircle;
    public RectTransform footer;
    private GameObject[] transparentRecs;
    /*
     * 最多的数量 刷新出 Vd矩形块
     */
    private int maximumObjRecs = 7;
    /// <summary>
    /// Also the index of the first row in rectangleList that still has no tile object, so it seeds
    /// lastRectanglePos.
    /// </summary>
    private int maximumRecAttachParent = 6; //最多的 数量的矩形块 从 screen viewport 出来

    /*
     * the default speed of box
     */
    private float defaultSpeed = 9;
    private bool shouldAnimatedEndlessText = true;
    /// <summary>
    /// Never read in the code shown.
    /// </summary>
    private float timeSinceLastAnimation = -1;
    // the speed of box
    private float speed = 9;
    /// <summary>
    /// Maps a touch fingerId to the tile that finger pressed; filled by captureTouch and cleared by
    /// touchUp.
    /// </summary>
    private Dictionary<int, Rectangle> dictionary = new Dictionary<int, Rectangle>();
    /// <summary>
    /// Tiles currently placed, in row order from lowest to highest, because rows are appended as
    /// they are generated or recycled upward; tapped tiles stay here until they scroll off.
    /// </summary>
    private List<GameObject> rectangles;
    /// <summary>
    /// Static, so every RectangleParent and any other script read the same game state; while false,
    /// Update only watches for a press on the start button.
    /// </summary>
    public static bool isGameStart = false;
    public static bool isGameOver = false;
    public RectTransform starsHighScore;
    public RectTransform crownsHighScore;
    public RectTransform starsHighScoreTwo;
    public RectTransform crownsHighScoreTwo;
    /// <summary>
    /// Counts 0–3 for stars and 4–7 once crowns are added on later loops; animateStars and
    /// animateCrowns read it to choose how many icons to trigger.
    /// </summary>
    private int numberStarsReach;
    private int score;
    /// <summary>
    /// reuseRectangleAndPosition skips this many frames between checks, so it runs once every
    /// fourth frame.
    /// </summary>
    private int desireUseNextFrame = 3;
    /// <summary>
    /// Column (viewport x) of the most recent row; consecutive rows exclude it so two rows in a row
    /// never share a column.
    /// </summary>
    private float savedLastPos;
    /// <summary>
    /// Next slot in the four-element transparentRecs ring buffer; wraps to 0 after 3.
    /// </summary>
    private int currentTransparentPos;
    /// <summary>
    /// Hit-test list: starts as a copy of rectangles, loses each tile as it is tapped and gains
    /// each recycled tile, so its front entries are the lowest untapped tiles.
    /// </summary>
    private List<GameObject> rectanglesCheck = new List<GameObject>();
    private float defaultRecYInWorldPoint, defaultHeight, endPoint, defaultWidth;
    private Bounds orginalBoundOverlay, orginalBoundTransparentRec, orginalBoundRecEffect;
    private GameObject errorRec;
    /// <summary>
    /// selectedPosRec and selectedPosLongRec are slot indices into the seven-object pools and wrap
    /// to 0 on reaching maximumObjRecs; runningPosRectangleSoundList is the row of rectangles[0],
    /// and lastRectanglePos is the next row to spawn.
    /// </summary>
    private int selectedPosLongRec, selectedPosRec, runningPosRectangleSoundList, lastRectanglePos;
    /// <summary>
    /// startY accumulates each row's viewport height plus padding in generatePositions, so after
    /// layout it holds the total stacked height.
    /// </summary>
    private float scaleX, scaleY, scaleBlackXY, scaleDefault1Y, scaleBlueX, startY;
    private float deviceDensity, worldWidth, worldHeight;
    private int countAddObj;
    private Animator animEmptyGlowCircle;
    private SongInfo playingSong;
    private Vector2 positionBtnStart;
    /// <summary>
    /// flagShouldIncreaseCrown counts completed loops; from the second loop on, reset awards a
    /// crown.
    /// </summary>
    private int rectangleListSize, flagShouldIncreaseCrown;

    private AdsHelper adsHelper;
    private float heightRecEffect, deltaWidthRecEffect;
    private Animator animScoreText;
    private Vector3 start;
    private float orginalPosY;

    //list bieu thi chuoi amthanh
    private List<RectangleSound> rectangleList = new List<RectangleSound>();
    private DatabaseHelper dbHelper;
    /// <summary>
    /// Lookup from the text between square brackets of a note or beat token to an integer count;
    /// computeVal and getSoundInfo index it directly, so a token whose bracket text is not a key
    /// throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, int> map = new Dictionary<string, int>();
    /// <summary>
    /// Matches any of the four separator characters that turn a token into a timed sequence of
    /// sounds in getSoundInfo.
    /// </summary>
    private Regex regexItem = new Regex("[%@\\~\\^]");
    private FMODUnity.StudioEventEmitter studioEvent;
    private List<GameObject> longRecPrefabs = new List<GameObject>();
    private List<GameObject> recPrefabs = new List<GameObject>();
    private const float constSpeed = 9f;
    /// <summary>
    /// Set when the last placed tile scrolls off; together with mAudio.isEnd() it triggers reset()
    /// in Update, and while set it stops reuseRectangleAndPosition from reading rectangles[0].
    /// </summary>
    private bool isEndSong;
    /// <summary>
    /// Number of tapped tiles at the front of rectangles; each tap increments it and each tile
    /// leaving the screen decrements it, floored at 0, so it indexes the first tile that may still
    /// be untapped.
    /// </summary>
    private int posCheckTouch;
    private bool isAlreadyAnimatedStar;
    public AudioClipController mAudio;
    private int countFrame;

    /// <summary>
    /// The row descriptor that matches rectangles[0]; isHidden uses its row height to decide when
    /// that tile has left the screen.
    /// </summary>
    private RectangleSound compareRectangleSound;
    private int maximumScore; //diem dat duoc
    private float timeLastTriggerScore = 0;



    // Use this for initialization
    void Awake()
    {
        // The first six rows already get tile objects in generatePositions, so recycling continues
        // from row 6.
        lastRectanglePos = maximumRecAttachParent;
        map.Add("L", 1); map.Add("M", 1); map.Add("N", 1); map.Add("MN", 2);
        map.Add("K", 2); map.Add("J", 4); map.Add("JM", 5); map.Add("JJ", 8);
        map.Add("IJ", 12); map.Add("I", 8); map.Add("LM", 1); map.Add("JK", 6);
        map.Add("JKL", 7); map.Add("JL", 5); map.Add("JLM", 6); map.Add("MK", 3);
        map.Add("KM", 3); map.Add("KKM", 5); map.Add("KL", 3); map.Add("KK", 4);
        rectangles = new List<GameObject>();
        // For an orthographic camera the visible height is twice orthographicSize; for example, a
        // size of 5 with a 0.5625 aspect ratio gives a 10 by 5.625 world.
        worldHeight = Camera.main.orthographicSize * 2.0f;
        worldWidth = worldHeight * Camera.main.aspect;
        animEmptyGlowCircle = emptyGlowCircle.GetComponent<Animator>();
        // Children are matched by exact name; if any of the four is missing, its field stays null
        // and the bounds reads below throw.
        foreach (Transform t in transform)
        {
            if (t.name == "blue_line")
            {
                rectangleBlueL = t.GetComponent<SpriteRenderer>();
            }
            else if (t.name == "cyan_gradient_overlay")
            {
                rectangleEffect = t.GetComponent<SpriteRenderer>();
            }
            else if (t.name == "cyan_gradient_bg")
            {
                rectangleOverlay = t.GetComponent<SpriteRenderer>();
            }
            else if (t.name == "black_line")
            {
                rectangleBlackL = t.GetComponent<SpriteRenderer>();
            }
        }
        // Bounds are captured before any rescaling so the scale math in Start divides by the
        // unscaled sprite sizes.
        orginalBoundOverlay = rectangleOverlay.bounds;
        orginalBoundRecEffect = rectangleEffect.bounds;
        /*
         *initData prefabs
         */
        SpriteRenderer srT = transparentRecPrefabs.GetComponent<SpriteRenderer>();
        orginalBoundTransparentRec = srT.bounds;
        float w = srT.bounds.size.x, h = srT.bounds.size.y;
        // Screen density relative to 160 dpi, never below 2; for example, 480 dpi gives 3. It is
        // only read by parseJsonSong.
        deviceDensity = Math.Max(Screen.dpi / 160, 2);
        // The board is a 4 by 4 grid: each column is a quarter of the world width and each row a
        // quarter of the world height.
        defaultWidth = worldWidth / 4.0f;
        defaultHeight = worldHeight / 4.0f;
        defaultHeightInVp = defaultHeight / worldHeight;
        // Factors that stretch the transparent prefab's sprite to exactly one cell; tiles and
        // markers reuse them.
        scaleX = defaultWidth / w;
        scaleY = defaultHeight / h;


        // Must run after defaultWidth and defaultHeight are set, since it scales the button to one
        // cell, and before defaultRecY, which reads the button's position and size.
        setupPositionButtonStart();
        playingSong = GameStats.getCurrentPlayingSong();
        // Converts the button's top edge from centred world units to a 0–1 viewport fraction, then
        // adds padding and the song's start delay. For example, with height 10, button y -2.5 and
        // button height 2.5: (-2.5 + 2.5 + 5) / 10 = 0.5, plus 0.01 plus delayStart.
        defaultRecY = (btnStart.transform.localPosition.y + btnStart.bounds.size.y + worldHeight / 2.0f) / worldHeight + defaultPadding + playingSong.delayStart;
        scaleBlackXY = (defaultWidth / rectangleBlackL.bounds.size.x);
        scaleBlueX = defaultWidth / rectangleBlueL.bounds.size.x;
        scaleDefault1Y = (defaultHeight / rectangleBlueL.bounds.size.y);
        /*
         * spawn trashman,use for reuse the object
         */
        TrashManRecycleBin recBin = new TrashManRecycleBin { prefab = rectanglePrefabs };
        TrashMan.manageRecycleBin(recBin);
        TrashManRecycleBin longRecBin = new TrashManRecycleBin { prefab = longRectanglePrefabs };
        TrashMan.manageRecycleBin(longRecBin);
        TrashManRecycleBin recTransBin = new TrashManRecycleBin { prefab = transparentRecPrefabs };
        TrashMan.manageRecycleBin(recTransBin);
        TrashManRecycleBin errorBin = new TrashManRecycleBin { prefab = errorRecsPrefab };
        TrashMan.manageRecycleBin(errorBin);

        // Seven long and seven normal tiles are parked off-screen at x = -15, -30, -45 …
        // alternating between kinds so none overlap; these fourteen objects are the only tiles
        // reused for the whole game.
        int position = 1;
        for (int t = 0; t < maximumObjRecs; t++)
        {
            GameObject obj = TrashMan.spawn(longRectanglePrefabs, new Vector3(-15 * position, -15, -15), Quaternion.identity);
            obj.transform.SetParent(transform, false);
            position++;
            GameObject objD = TrashMan.spawn(rectanglePrefabs, new Vector3(-15 * position, -15, -15), Quaternion.identity);
            objD.transform.SetParent(transform, false);
            position++;
            longRecPrefabs.Add(obj);
            recPrefabs.Add(objD);
        }
        endlessTextAnim.gameObject.SetActive(false);
        speed = playingSong.getDefaultSpeed();
        // Custom-speed mode resumes at the stored score and speed with all three stars, and bumps
        // the loop counter so the first reset already awards a crown.
        if (playingSong.isPlayCustomSpeedMode && playingSong.speed != -1)
        {
            score = playingSong.scoreAtSpeed;
            speed = playingSong.speed;
            numberStarsReach = 3;
            animateTextEndlessChallenge();
            flagShouldIncreaseCrown++;
        }
        initFooter(playingSong, true);
        // Four markers left where tapped tiles were; Update cycles through them as a ring buffer.
        transparentRecs = new GameObject[4];
        for (int t = 0; t < 4; t++)
        {
            GameObject recTranParent = TrashMan.spawn(transparentRecPrefabs, new Vector3(-15, -25), Quaternion.identity);
            recTranParent.transform.parent = transform;
            transparentRecs[t] = recTranParent;
        }
        // A single error tile, parked off-screen until a miss moves it over the offending cell.
        errorRec = TrashMan.spawn(errorRecsPrefab, new Vector3(15, 25), Quaternion.identity);
        errorRec.transform.SetParent(transform, false);
        adsHelper = new AdsHelper(transform.gameObject);
        hideStarsAndCrowns();
    }

    /// <summary>
    /// On the first call, scales the start button to one cell and puts it in a random column at the
    /// second row's height (viewport y 0.25). Later calls only restore that stored position, with
    /// Vector2.zero meaning none stored yet. The chosen column is left in savedLastPos, so the
    /// first generated row avoids the button's column. Example: column 0.75 with world width 5.625
    /// gives x = 4.22 - 2.81 = 1.41.
    /// </summary>
    private void setupPositionButtonStart()
    {
        if (positionBtnStart == Vector2.zero)
        {
            float scaleX = defaultWidth / btnStart.bounds.size.x;
            btnStart.transform.localScale = new Vector2(scaleX, defaultHeight / btnStart.bounds.size.y);
            int rand = UnityEngine.Random.Range(0, 4);
            savedLastPos = positionsVp[rand];
            btnStart.transform.localPosition = new Vector2(savedLastPos * worldWidth - worldWidth / 2.0f, 0.25f * worldHeight - worldHeight / 2f);
            positionBtnStart = btnStart.transform.localPosition;
        }
        else
        {
            btnStart.transform.localPosition = positionBtnStart;
        }
    }

    /*
	 * tao ra vi tri cho tung hang
	 */
    private void generatePositions()
    {
        int sizeArray = 0;
        rectangleList.Clear();
        for (int t = 0; t < 1000; t++)
        {
            RectangleSound rs = new RectangleSound(1, defaultHeight, new List<SoundInfo>(), new List<SoundInfo>());
            List<float> tempList = new List<float>(positionsVp);
            tempList.Remove(savedLastPos);
            int rand = UnityEngine.Random.Range(0, 3);
            float position = tempList[rand];
            savedLastPos = position;
            GameObject myNewRec;
            // The world position is recorded before Start shifts the parent, and later placement
            // code offsets from these stored positions.
            Vector3 posRecCheck = Camera.main.ViewportToWorldPoint(new Vector3(position, defaultRecY + startY, 1f));
            /*
             * t < maximumRecAttachParent
             * 6 rectangle block attach parent
             */
            bool shouldAttachParent = t < maximumRecAttachParent;
            if (shouldAttachParent)
            {
                myNewRec = recPrefabs[selectedPosRec];
                myNewRec.transform.SetParent(transform, false);
                selectedPosRec++;
                myNewRec.transform.localScale = new Vector2(scaleX, scaleY);
                myNewRec.transform.position = posRecCheck;
                Rectangle checkComp = myNewRec.GetComponent<Rectangle>();
                checkComp.init(defaultHeight);
                rectangles.Add(myNewRec);
                countAddObj++;
            }
            rs.position = posRecCheck;
            startY += defaultHeightInVp + defaultPadding;
            sizeArray += rs.maxSoundCount;
            rectangleList.Add(rs);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Must run before the parent is moved and before rectangleList is indexed at the end of
        // Start.
        generatePositions();
        start = transform.position;
        // Lifts the whole field by startPoint rows: each row step in viewport units times the
        // world height.
        transform.position = transform.position + new Vector3(0, startPoint * (defaultHeightInVp + defaultPadding) * Camera.main.orthographicSize * 2, 0);
        defaultRecYInWorldPoint = defaultRecY * Camera.main.orthographicSize * 2;
        // Converts the total stacked height and the first-row offset to world units; the result is
        // negative, below the bottom of the board.
        endPoint = -startY * Camera.main.orthographicSize * 2 - defaultRecYInWorldPoint * 1.5f;

        // The overlay and effect sprites are scaled uniformly to column width, so their height
        // keeps the sprite's aspect ratio.
        float scaleX = defaultWidth / orginalBoundRecEffect.size.x;
        rectangleEffect.transform.localScale = new Vector2(scaleX, scaleX);
        heightRecEffect = orginalBoundRecEffect.size.y * scaleX;
        float scaleOverlay = defaultWidth / orginalBoundOverlay.size.x;
        rectangleOverlay.transform.localScale = new Vector2(scaleOverlay, scaleOverlay);
        animScoreText = mScoreText.GetComponent<Animator>();
        // Three quarters of the world height above the starting y; reset moves the parent here so
        // the next loop's rows begin above the screen.
        orginalPosY = start.y + Camera.main.orthographicSize * 2 * 0.75f;
        dbHelper = DatabaseHelper.getInstance();

        //score
        mScoreText.text = score.ToString();
        studioEvent = GetComponent<FMODUnity.StudioEventEmitter>();
        // Row 0 is the row of rectangles[0] at the start.
        compareRectangleSound = rectangleList[runningPosRectangleSoundList];
        copyRectangle();
    }

    /// <summary>
    /// Rebuilds the hit-test list from the placed tiles, undoing any removals made by taps.
    /// </summary>
    private void copyRectangle()
    {
        rectanglesCheck.Clear();
        rectanglesCheck.AddRange(rectangles);
    }

    /// <summary>
    /// Fills the footer with the song title and best score and animates its star row; the second
    /// parameter is not read here.
    /// </summary>
    private void initFooter(SongInfo info, bool shouldRandomPosButtonStart)
    {
        Text txtTitle = footer.Find("Title").GetComponent<Text>();
        Text txtBestScore = footer.Find("BestScore").GetComponent<Text>();
        txtTitle.text = info.songName;
        txtBestScore.text = "Best score: " + info.bestScore;
        StartCoroutine(animateStars(info.numberStarsReach, footer.Find("Stars").GetComponent<RectTransform>()));
    }

    /*
	 * numberStars :1 2 3,
	 */

    IEnumerator animateStars(int numberStars, RectTransform obj)
    {
        Animator[] animator = obj.GetComponentsInChildren<Animator>();
        if (numberStars <= 3)
        {
            for (int t = 0; t < numberStars; t++)
            {
                yield return new WaitForSeconds(0.1f);
                Animator anim = animator[t];
                anim.SetTrigger("Highlight");

            }
        }
        else
        {
            int temp = numberStars - 3;
            animator[0].SetTrigger("CrownNormal");
            animator[1].SetTrigger("CrownNormal");
            animator[2].SetTrigger("CrownNormal");
            for (int t = 0; t < temp; t++)
            {
                yield return new WaitForSeconds(0.1f);
                Animator anim = animator[t];
                anim.SetTrigger("CrownHighlight");
            }

        }
    }

    /// <summary>
    /// Places the tile for one row from the matching pool at the row's recorded world position
    /// shifted up by deltaY, initialises it from the descriptor and appends it to rectangles. Rows
    /// taller than 1 use a long tile whose vertical scale is multiplied by the row height; for
    /// example, height 2 gives twice scaleDefault1Y. Pool slots wrap after seven, so at most seven
    /// tiles of each kind can be on screen at once.
    /// </summary>
    private void resetRectanglePosition(RectangleSound rs, float deltaY)
    {
        GameObject newObj;
        if (rs.heightRectangleInRow > 1)
        {
            if (selectedPosLongRec >= maximumObjRecs)
            {
                selectedPosLongRec = 0;
            }
            newObj = longRecPrefabs[selectedPosLongRec];
            newObj.transform.position = new Vector3(rs.position.x, rs.position.y + deltaY, rs.position.z);
            LongRectangleControl longRectangle = newObj.GetComponent<LongRectangleControl>();
            longRectangle.initScale(scaleBlueX, rs.heightRectangleInRow * scaleDefault1Y, scaleBlackXY);
            LongRectangle[] b = newObj.GetComponentsInChildren<LongRectangle>();
            foreach (LongRectangle comSpa in b)
            {
                comSpa.init(rs);
            }
            rectangles.Add(newObj);
            selectedPosLongRec++;
        }
        else
        {
            if (selectedPosRec >= maximumObjRecs)
            {
                selectedPosRec = 0;
            }
            newObj = recPrefabs[selectedPosRec];
            newObj.transform.position = new Vector3(rs.position.x, rs.position.y + deltaY, rs.position.z);
            newObj.transform.localScale = new Vector2(scaleX, scaleY);
            Rectangle rec = newObj.GetComponent<Rectangle>();
            rec.init(rs);
            rectangles.Add(newObj);
            selectedPosRec++;

        }
    }

    /// <summary>
    /// Full restart for a new attempt: parks all fourteen pooled tiles, puts the parent back to its
    /// position before the startPoint lift, re-places rows 0–5 at their recorded positions,
    /// restores score and speed for the mode, and resets the markers, the error tile, the footer,
    /// the start button and the audio speed. The list and slot counters are cleared first so rows
    /// 0–5 take pool slots 0–5.
    /// </summary>
    public void resetEverything()
    {
        transform.position = new Vector3(start.x, start.y, start.z);
        rectangles.Clear();
        selectedPosLongRec = 0; selectedPosRec = 0;
        isEndSong = false;
        int position = 1;
        for (int t = 0; t < maximumObjRecs; t++)
        {
            GameObject objL = longRecPrefabs[t];
            objL.transform.position = new Vector3(-15 * position, -15, -15);
            position++;
            GameObject objR = recPrefabs[t];
            objR.transform.position = new Vector3(-15 * position, -15, -15);
            position++;
            objL.GetComponentInChildren<Rectangle>().reset();
            objR.GetComponentInChildren<Rectangle>().reset();
        }
        //====Reattach parent
        for (int t = 0; t < maximumRecAttachParent; t++)
        {
            RectangleSound rs = rectangleList[t];
            resetRectanglePosition(rs, 0);
        }
        rectangleEffect.transform.position = new Vector2(-20, -20);
        rectangleOverlay.transform.position = new Vector2(-25, -25);
        background.GetComponent<Animator>().Rebind();
        runningPosRectangleSoundList = 0;
        compareRectangleSound = rectangleList[runningPosRectangleSoundList];
        lastRectanglePos = maximumRecAttachParent;
        for (int t = 0; t < 4; t++)
        {
            transparentRecs[t].transform.position = new Vector2(-15, -25);
        }
        // Custom-speed mode restarts at its stored score and speed with three stars; otherwise
        // everything goes back to zero and the endless-challenge banner can show again.
        if (playingSong.isPlayCustomSpeedMode && playingSong.speed != -1)
        {
            score = playingSong.scoreAtSpeed;
            speed = playingSong.speed;
            numberStarsReach = 3;
            flagShouldIncreaseCrown = 1;
        }
        else
        {
            speed = playingSong.getDefaultSpeed();
            score = 0;
            shouldAnimatedEndlessText = true;
            numberStarsReach = 0;
            flagShouldIncreaseCrown = 0;
        }
        mScoreText.text = score.ToString();
        posCheckTouch = 0;
        errorRec.transform.position = new Vector2(15, 25);
        circleScale.transform.position = new Vector2(-15, -15);
        footer.gameObject.GetComponent<Animator>().Rebind();
        btnStart.gameObject.SetActive(true);
        btnStart.GetComponent<Animator>().Rebind();
        initFooter(playingSong, false);
        isAlreadyAnimatedStar = false;
        setupPositionButtonStart();
        mAudio.resetToOrginalSpeed();
        copyRectangle();

    }

    /// <summary>
    /// Starts the next loop after the song ends: from the second loop on it adds a crown, moves the
    /// parent above the screen, places rows 0–5 one world height above their recorded positions,
    /// and clears the tile states. The first loop end forces three stars. Speed and audio both rise
    /// by 15% per loop; for example, 9 becomes 10.35, then 11.90.
    /// </summary>
    public void reset()
    {
        if (flagShouldIncreaseCrown >= 1)
        {
            checkAndIncreaseCrowns();
        }
        flagShouldIncreaseCrown++;
        transform.position = new Vector3(start.x, orginalPosY, start.z);
        rectangles.Clear();
        // One full world height, so the replayed rows start just above the visible board.
        float heightR = Camera.main.orthographicSize * 2.0f * 1f;
        isEndSong = false;
        //phai tu sau hang cuoi
        for (int t = 0; t < maximumRecAttachParent; t++)
        {
            RectangleSound rs = rectangleList[t];
            resetRectanglePosition(rs, heightR);
        }
        // Runs after the rows are placed, so every pooled tile is reset after
        // resetRectanglePosition has initialised it.
        for (int t = 0; t < maximumObjRecs; t++)
        {
            GameObject objL = longRecPrefabs[t];
            GameObject objR = recPrefabs[t];
            objL.GetComponentInChildren<Rectangle>().reset();
            objR.GetComponentInChildren<Rectangle>().reset();
        }
        runningPosRectangleSoundList = 0;
        compareRectangleSound = rectangleList[runningPosRectangleSoundList];
        lastRectanglePos = maximumRecAttachParent;
        for (int t = 0; t < 4; t++)
        {
            transparentRecs[t].transform.position = new Vector2(-15, -25);
        }


        if (!isAlreadyAnimatedStar)
        {
            forceAnimateStars();
            isAlreadyAnimatedStar = true;
        }
        circleScale.transform.position = new Vector2(-15, -15);
        posCheckTouch = 0;
        animateTextEndlessChallenge();
        speed *= 1.15f;
        mAudio.reset(1.15f);
        copyRectangle();
    }
    // Update is called once per frame
    void Update()
    {
        if (RectangleParent.isGameStart)
        {
            if (!RectangleParent.isGameOver)
            {
                // Mouse input counts as a touch: without a real touch, the loop below reads the
                // mouse press as one.
                bool isTouch = Input.GetMouseButton(0) || Input.touchCount > 0;
                // Distance for this frame; for example, speed 9 at 60 fps moves about 0.15 units.
                float updateSpeed = speed * Time.smoothDeltaTime;
                // Looping waits for both the audio to finish and the recycler to have removed the
                // last placed tile.
                bool isEnd = mAudio.isEnd() && isEndSong;
                if (!isEnd)
                {
                    Vector3 deltaMove = Vector3.up * updateSpeed;
                    transform.position -= deltaMove;
                }
                else
                {
                    reset();
                }
                // Zeroed before the miss test, so the updateSpeed tolerances there add nothing.
                updateSpeed = 0;

                // day la thao tac click vao line
                if (isTouch)
                {
                    // At least one pass, so mouse input with no touches still runs the loop.
                    int touchCount = Math.Max(Input.touchCount, 1);
                    for (int a = 0; a < touchCount; a++)
                {
                    // The synthetic mouse touch has phase Began only on the press frame, so a held
                    // button does not tap again.
                    Touch touch = Input.touchCount > 0 ? Input.touches[a] : new Touch { position = Input.mousePosition, phase = Input.GetMouseButtonDown(0) ? TouchPhase.Began : TouchPhase.Moved };
                    if (touch.phase != TouchPhase.Began)
                        continue;
                    GameObject touchedObject = null;
                    Rectangle rectangleScript = null;
                    Vector2 mouseCache = new Vector2(touch.position.x, touch.position.y);
                    Vector2 touchPointBaseCamera = Camera.main.ScreenToWorldPoint(mouseCache);
                    // Only the three lowest untapped tiles are tested.
                    int range = Math.Min(rectanglesCheck.Count, 3);
                    // One eighth of a row; isCollisionExtraSpace extends the hit box five times
                    // this above the tile. For example, a 2.5-unit row gives 0.3125 and 1.5625 of
                    // extra reach.
                    float delta = defaultHeight / 8;
                    for (int i = 0; i < range; i++)
                    {
                        GameObject rect = rectanglesCheck[i];
                        Vector2 tempPostion = rect.transform.position;
                        Rectangle rectangleScrip = rect.GetComponentInChildren<Rectangle>();

                        if (isCollisionExtraSpace(touchPointBaseCamera, tempPostion, delta, rectangleScrip.heightRecInWorld))
                        {
                            touchedObject = rect;
                            rectangleScript = rectangleScrip;
                            break;
                        }
                    }
                    if (rectangleScript != null)
                    {
                        // Any tile found resumes the audio, undoing the pause that
                        // reuseRectangleAndPosition applies when a tile passes untapped.
                        mAudio.resume();
                        if (!rectangleScript.isHit)
                        {
                            Vector3 lastTouchPos = touchedObject.transform.position;
                            rectangleScript.isHit = true;
                            // A marker takes the tapped tile's place on screen; with four markers,
                            // the fifth tap reuses marker 0.
                            transparentRecs[currentTransparentPos].transform.position = lastTouchPos;
                            transparentRecs[currentTransparentPos].transform.localScale = new Vector2(scaleX, scaleY);
                            currentTransparentPos++;

                            // The tile is moved 40 units left rather than deactivated, so it keeps
                            // its place in rectangles until it scrolls out and is recycled.
                            touchedObject.transform.position = new Vector3(rectangleScript.transform.position.x - 40, rectangleScript.transform.position.y, rectangleScript.transform.position.z);
                            rectanglesCheck.Remove(touchedObject);
                            initScore(1);
                            rectangleScript.play(studioEvent, 1);
                            // Moves the untapped-tile scan in reuseRectangleAndPosition one tile
                            // further along.
                            posCheckTouch++;
                            if (currentTransparentPos >= 4)
                            {
                                currentTransparentPos = 0;
                            }
                            continue;
                        }
                    }
                    else if (Input.GetMouseButtonDown(0))
                    {
                        /*Klick auf nicht sichtbare Kachel!*/
                        GameObject actualRectangle = null;
                        // Tile i is paired with marker i for the first four indices; a press on
                        // that marker ends the scan with no error.
                        int lengthParent = rectangles.Count;
                        int length = Math.Min(lengthParent, transparentRecs.Length);
                        for (int i = 0; i < lengthParent; i++)
                        {
                            GameObject obj = rectangles[i];
                            if (i < length)
                            {
                                GameObject trans = transparentRecs[i];
                                Vector2 mouseCachex = new Vector2(trans.transform.position.x, trans.transform.position.y);
                                float heighRec = orginalBoundTransparentRec.size.y * trans.transform.localScale.y;

                                if (isCollision(touchPointBaseCamera, mouseCachex, updateSpeed, heighRec))
                                {
                                    break;
                                }

                            }
                            rectangleScript = obj.transform.gameObject.GetComponentInChildren<Rectangle>();
                            Vector2 rectanglePos = new Vector2(obj.transform.position.x, obj.transform.position.y);
                            float value = touchPointBaseCamera.y;
                            float realMinY = rectanglePos.y + rectangleScript.heightRecInWorld;
                            // The press falls inside this tile's vertical band, from its bottom to
                            // its bottom plus its height.
                            if (value > obj.transform.position.y + updateSpeed && value < realMinY + updateSpeed)
                            {
                                // A press inside the tile's own column is on the tile itself; any
                                // other tile in the band counts as the wrong-tap tile.
                                if (touchPointBaseCamera.x >= obj.transform.position.x && touchPointBaseCamera.x < obj.transform.position.x + defaultWidth)
                                {
                                    /*
							 * valid rec in the end
							 **/
                                }
                                else
                                {
                                    actualRectangle = obj;
                                }
                            }
                            // The error fires only once the index reaches the marker count, using
                            // the last wrong-column tile recorded so far; with four or fewer
                            // placed tiles the scan ends without one.
                            if (i >= length)
                            {
                                if (actualRectangle != null)
                                {
                                    rectangleScript = actualRectangle.transform.gameObject.GetComponentInChildren<Rectangle>();
                                    // Snaps the press to the left edge of its column. For example,
                                    // with width 5.625 and column 1.406, x = 0.5 gives (0.5 +
                                    // 2.8125) / 1.406 = 2.36, which truncates to 2, and 2 × 1.406
                                    // - 2.8125 = 0.
                                    float posRecX = (int)((touchPointBaseCamera.x + worldWidth / 2) / defaultWidth) * defaultWidth - worldWidth / 2;
                                    errorRec.transform.position = new Vector2(posRecX, actualRectangle.transform.position.y);
                                    // Scales the error tile to one column wide and as tall as the
                                    // wrong-column tile.
                                    errorRec.transform.localScale = new Vector2(defaultWidth / orginalBoundTransparentRec.size.x, rectangleScript.heightRecInWorld / orginalBoundTransparentRec.size.y);
                                    gameover(true);
                                    break;
                                }
                            }
                        }
                    }
                    }
                }
            }

            // Runs every frame while the game is started, including the 0.5-second window after a
            // missed tile, when isGameOver is still false.
            reuseRectangleAndPosition();
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (!RectangleParent.isGameOver)
            {
                Vector2 touchPointBaseCamera = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector2 tempPostion = btnStart.transform.position;
                // The start button is tested with no vertical tolerance.
                if (isCollision(touchPointBaseCamera, tempPostion, 0, btnStart.bounds.size.y))
                {
                    startGame();
                }
            }
        }
    }

    /// <summary>
    /// Triggers the footer and button animations and primes the audio with a play and an immediate
    /// pause; coroutineGameStart plays it again and lets scrolling begin 0.2 seconds later.
    /// </summary>
    private void startGame()
    {
        mAudio.play();
        footer.gameObject.GetComponent<Animator>().SetTrigger("SlideOut");
        btnStart.gameObject.GetComponent<Animator>().SetTrigger("Pressed");
        mAudio.pause();
        StartCoroutine(coroutineGameStart());
    }

    IEnumerator coroutineGameStart()
    {
        yield return new WaitForSeconds(0.2f);
        mAudio.play();
        RectangleParent.isGameStart = true;
    }

    /// <summary>
    /// Treats position as the cell's bottom-left corner: a half-open box one column wide, from
    /// bottom - delta to top + delta.
    /// </summary>
    private bool isCollision(Vector2 mouseCache, Vector2 position, float delta, float heightRec)
    {
        return mouseCache.x >= position.x && mouseCache.x < position.x + defaultWidth && mouseCache.y >= position.y - delta && mouseCache.y < position.y + heightRec + delta;
    }

    /// <summary>
    /// Like isCollision but with no tolerance below and five times delta above the tile.
    /// </summary>
    private bool isCollisionExtraSpace(Vector2 mouseCache, Vector2 position, float delta, float heightRec)
    {
        return mouseCache.x >= position.x && mouseCache.x < position.x + defaultWidth && mouseCache.y >= position.y && mouseCache.y < position.y + heightRec + 5 * delta;
    }

    private bool isCollisionX(Vector2 mouseCache, Vector2 position)
    {
        return mouseCache.x >= position.x && mouseCache.x < position.x;
    }

    /// <summary>
    /// Shifts the vertical window up by delta rather than widening it.
    /// </summary>
    private bool isCollisionY(Vector2 mouseCache, Vector2 position, float delta, float heightRec)
    {
        return mouseCache.y >= position.y + delta && mouseCache.y < position.y + heightRec + delta;
    }

    /// <summary>
    /// Every fourth frame, checks whether the lowest tile has left the screen. If so, it removes
    /// the tile and reuses a normal-pool slot for the row six ahead, keeping the current scroll
    /// offset. It then pauses the audio while the first possibly untapped tile sits below y = -0.5
    /// untapped at default audio speed.
    /// </summary>
    private void reuseRectangleAndPosition()
    {
        // When isEndSong is set, this returns before reading rectangles[0], which may be empty.
        if (isEndSong || countFrame < desireUseNextFrame)
        {
            countFrame++;
            return;
        }
        countFrame = 0;
        GameObject oldObj = rectangles[0];
        if (isHidden(oldObj, compareRectangleSound))
        {
            rectangles.Remove(oldObj);
            isEndSong = rectangles.Count == 0;
            // How far the field has scrolled since the row was recorded; the new row is placed at
            // its own recorded y minus the same amount. For example, recorded 3.0 now at -6.5
            // gives 9.5, so a row recorded at 18 lands at 8.5.
            float deltaValueRealWorld = compareRectangleSound.position.y - oldObj.transform.position.y;
            posCheckTouch = Math.Max(posCheckTouch - 1, 0);
            RectangleSound nextRectangleComp;
            nextRectangleComp = rectangleList[lastRectanglePos];
            if (btnStart.gameObject.activeSelf)
            {
                btnStart.gameObject.SetActive(false);
            }
            // Near the end of the song, leaving tiles are removed without replacement, so
            // rectangles drains until isEndSong is set.
            if (mAudio.isGoingEndSong())
            {
                // no more recs, here is the empyt time;
                return;
            }
            // Recycled rows always use the normal pool with a one-row height; long tiles are
            // placed only by resetRectanglePosition.
            if (selectedPosRec >= maximumObjRecs)
            {
                selectedPosRec = 0;
            }
            GameObject recObj = recPrefabs[selectedPosRec];
            recObj.transform.position = new Vector3(nextRectangleComp.position.x, nextRectangleComp.position.y - deltaValueRealWorld, nextRectangleComp.position.z);
            recObj.transform.localScale = new Vector2(scaleX, scaleY);
            Rectangle rec = recObj.GetComponent<Rectangle>();
            rec.init(defaultHeight);
            rectangles.Add(recObj);
            rectanglesCheck.Add(recObj);
            selectedPosRec++;
            // Both indexes move one row per recycled tile and read rectangleList, which holds 1000
            // rows from generatePositions.
            runningPosRectangleSoundList++;
            lastRectanglePos++;
            compareRectangleSound = rectangleList[runningPosRectangleSoundList];
            maximumScore += 1;
            Debug.Log("maximum score " + maximumScore);
        }
        // Inspects only rectangles[posCheckTouch]: a tapped tile there is skipped, and an untapped
        // one is kept for the check below.
        int maxValue = Math.Min(posCheckTouch + 1, rectangles.Count);
        GameObject firstObjError = null;
        Rectangle rectDetect = null;
        for (int i = posCheckTouch; i < maxValue; i++)
        {
            firstObjError = rectangles[i];
            rectDetect = firstObjError.GetComponent<Rectangle>();
            if(rectDetect.isHit)
            {
                continue;
            }
            break;
        }

        if (rectDetect != null && !rectDetect.isHit)
        {
            // The tile's top edge is below -0.5 in world y, so the music waits until the player
            // taps.
            if (firstObjError.transform.position.y + defaultHeight < -0.5f)
            {
                if (mAudio.isDefaultSpeed())
                {
                    mAudio.pause();
                }
            }
        }
    }

    private void resetPositionCircleGlow()
    {
        // Parks both glow circles off-screen.
        circleGlow.transform.position = new Vector2(-10, -25);
        emptyGlowCircle.transform.position = new Vector2(-10, -25);
    }

    private void setPositionCircleGlow(Vector3 vector)
    {
        circleGlow.transform.position = vector;
        emptyGlowCircle.transform.position = vector;
    }

    /// <summary>
    /// A row counts as hidden once its top edge, y plus height times defaultHeight, is below the
    /// bottom of the camera. An untapped row there triggers game over in checkGameOver instead of a
    /// reset.
    /// </summary>
    private bool isHidden(GameObject obj, RectangleSound rs)
    {
        // height rectangle = 2 height 1 block in one row ,so we multiple by heightRectangleInRow
        if (obj.transform.position.y + rs.heightRectangleInRow * defaultHeight < -Camera.main.orthographicSize)
        {
            // Single-row tiles carry Rectangle on the root; long tiles keep it on a child, hence
            // GetComponentInChildren below. In both cases the row counts as hidden and is removed
            // even if checkGameOver starts the game over.
            Rectangle rec = obj.GetComponent<Rectangle>();

            if (rs.heightRectangleInRow == 1)
            {
                if (rec != null && !checkGameOver(rec))
                {
                    rec.reset();
                }
            }
            else
            {
                rec = obj.GetComponentInChildren<Rectangle>();
                if (rec != null && !checkGameOver(rec))
                {
                    rec.reset();
                }
            }
            return true;

        }
        return false;
    }

    /*
     * check game over
     */
    private bool checkGameOver(Rectangle rec)
    {
        if (!rec.isHit)
        {
            errorRec.transform.position = rec.transform.position;
            errorRec.transform.localScale = new Vector2(defaultWidth / orginalBoundTransparentRec.size.x, rec.heightRecInWorld / orginalBoundTransparentRec.size.y);
            speed = -8;
            StartCoroutine(delayGameOver());
            return true;
        }
        return false; ;
    }

    /// <summary>
    /// Plays the game-over sound itself, so it calls gameover(false) to avoid playing it twice.
    /// </summary>
    IEnumerator delayGameOver()
    {
        studioEvent.playOneShot("event:/Sound/MainNotes/gameover");
        yield return new WaitForSeconds(0.5f);
        gameover(false);
    }


    /// <summary>
    /// Stops play at once by clearing isGameStart, saves the star count and final score text, stops
    /// the audio, and after 0.8 seconds stores the score and switches state.
    /// </summary>
    private void gameover(bool shoudPlaySound)
    {
        RectangleParent.isGameOver = true;
        RectangleParent.isGameStart = false;
        GameStats.updateNumberStarReach(numberStarsReach);
        showScore();
        if (shoudPlaySound)
        {
            studioEvent.playOneShot("event:/Sound/MainNotes/gameover");
        }
        mAudio.stop();
        StartCoroutine(waitingfor(0.8f));

    }

    IEnumerator waitingfor(float second)
    {
        yield return new WaitForSeconds(second);
        // The score is stored only if isGameOver is still set after the wait.
        if (RectangleParent.isGameOver)
        {
            GameStats.setCurrentScore(score);
        }
        adsHelper.showAds();
        TestScript testScript = GetComponentInParent<TestScript>();
        testScript.starGameOverState();
        btnStart.gameObject.SetActive(false);
    }



    /// <summary>
    /// Adds to the score every time, but refreshes the text, triggers the animation and checks
    /// stars at most once every 0.5 seconds. For example, taps at 0.0, 0.2 and 0.4 s show only the
    /// first score until the next tap after 0.5 s; showScore writes the final value at game over.
    /// </summary>
    public void initScore(int deltaScore)
    {
        score += deltaScore;
        if (Time.time - timeLastTriggerScore > 0.5f) //score
        {
            timeLastTriggerScore = Time.time;
            animScoreText.SetTrigger("Score");
            mScoreText.text = score.ToString();
            doAnimateStars();
        }
    }

    private void showScore()
    {
        mScoreText.text = score.ToString();
    }

    /*
     * number of stars animated = number of current stars reach - number reach before
     */
    private void doAnimateStars()
    {
        if (isAlreadyAnimatedStar)
        {
            return;
        }
        if (!playingSong.isPlayCustomSpeedMode)
        {
            int numberStars = playingSong.getNumberStarCollectedBaseCurrentScore(score); //1,2 hoac 3
            if (numberStars > numberStarsReach)
            {
                numberStarsReach = numberStars;
                StartCoroutine(animateStars());
            }
        }
    }

    /// <summary>
    /// Completing the first loop grants all three stars.
    /// </summary>
    private void forceAnimateStars()
    {
        if (numberStarsReach < 3)
        {
            numberStarsReach = 3;
            StartCoroutine(animateStars());
        }
    }

    /// <summary>
    /// Adds one crown per loop while the count is 3 to 6, so it stops at 7, which is four crowns;
    /// GameStats is updated at each step.
    /// </summary>
    private void checkAndIncreaseCrowns()
    {
        if (numberStarsReach >= 3 && numberStarsReach <= 6)
        {
            numberStarsReach += 1;
            GameStats.updateNumberStarReach(numberStarsReach);
            StartCoroutine(animateCrowns());
        }
    }

    private void animateTextEndlessChallenge()
    {
        // this code run if loop 2 and more times
        if (shouldAnimatedEndlessText && !endlessTextAnim.gameObject.activeSelf)
        {
            endlessTextAnim.gameObject.SetActive(true);
            endlessTextAnim.SetTrigger("Display");
            StartCoroutine(disableEndlessText());
            shouldAnimatedEndlessText = false;
        }
    }

    IEnumerator disableEndlessText()
    {
        yield return new WaitForSeconds(2f);
        endlessTextAnim.gameObject.SetActive(false);
    }
    /*
	 * animator
	 */
    IEnumerator animateStars()
    {
        // With one star, animation starts at icon index 1; two stars use the separate two-icon
        // layout; three start at 0. Icons light 0.2 seconds apart, a sound plays, and all icons
        // hide after 4 seconds.
        int posStart = numberStarsReach == 1 ? 1 : 0;
        if (numberStarsReach != 2)
        {
            starsHighScore.gameObject.SetActive(true);
            Animator[] anims = starsHighScore.GetComponentsInChildren<Animator>();
            for (int t = posStart; t < posStart + numberStarsReach; t++)
            {
                Animator anim = anims[t];
                anim.SetTrigger("Pressed");
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            starsHighScoreTwo.gameObject.SetActive(true);
            Animator[] animsTwo = starsHighScoreTwo.GetComponentsInChildren<Animator>();
            for (int t = posStart; t < posStart + numberStarsReach; t++)
            {
                Animator anim = animsTwo[t];
                anim.SetTrigger("Pressed");
                yield return new WaitForSeconds(0.2f);
            }
        }
        if (numberStarsReach > 0)
        {
            playOneshotSound(numberStarsReach);
        }
        StartCoroutine(coroutineHideStarsAndCrowns());
    }

    IEnumerator animateCrowns()
    {
        // Same layout choice as animateStars, applied to crowns, which are numberStarsReach - 3.
        int posStart = (numberStarsReach - 3) == 1 ? 1 : 0;
        int currentCrowns = numberStarsReach - 3;
        if (currentCrowns != 2)
        {
            crownsHighScore.gameObject.SetActive(true);
            Animator[] anims = crownsHighScore.GetComponentsInChildren<Animator>();
            for (int t = posStart; t < posStart + currentCrowns; t++)
            {
                Animator anim = anims[t];
                anim.SetTrigger("Pressed");
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            crownsHighScoreTwo.gameObject.SetActive(true);
            Animator[] animsTwo = crownsHighScoreTwo.GetComponentsInChildren<Animator>();
            for (int t = posStart; t < posStart + currentCrowns; t++)
            {
                Animator anim = animsTwo[t];
                anim.SetTrigger("Pressed");
                yield return new WaitForSeconds(0.2f);
            }
        }
        if (numberStarsReach > 0)
        {
            playOneshotSound(numberStarsReach);
        }
        StartCoroutine(coroutineHideStarsAndCrowns());
    }

    /// <summary>
    /// Hides every star and crown layout after 4 seconds; a later animation can start while an
    /// earlier timer is still pending.
    /// </summary>
    IEnumerator coroutineHideStarsAndCrowns()
    {
        yield return new WaitForSeconds(4f);
        hideStarsAndCrowns();
    }

    private void hideStarsAndCrowns()
    {
        starsHighScore.gameObject.SetActive(false);
        crownsHighScore.gameObject.SetActive(false);
        starsHighScoreTwo.gameObject.SetActive(false);
        crownsHighScoreTwo.gameObject.SetActive(false);
    }

    private void playOneshotSound(int numberStars)
    {
        string one = "event:/Sound/MainNotes/PassPageOne";
        string two = "event:/Sound/MainNotes/PassPageTwo";
        string three = "event:/Sound/MainNotes/PassPageThree";

        string sound;
        // Cycles the three sounds by count: 1, 4 and 7 play the first; 2 and 5 the second; 3 and 6
        // the third.
        if (numberStars % 3 == 1)
        {
            sound = one;
        }
        else if (numberStars % 3 == 2)
        {
            sound = two;
        }
        else
        {
            sound = three;
        }
        studioEvent.playOneShot(sound);
    }

    /// <summary>
    /// Records the tile a finger pressed, but only on that finger's Began phase.
    /// </summary>
    private bool captureTouch(Rectangle rec, Touch touch, bool isLongRect)
    {
        if (touch.phase == TouchPhase.Began)
        {
            dictionary[touch.fingerId] = rec;
            return true;
        }
        return false;
    }

    /// <summary>
    /// True unless this finger is recorded as pressing exactly recScript.
    /// </summary>
    private bool shouldIgnoreThisTouch(Rectangle recScript, Touch touch)
    {
        Rectangle pairValOnScreen = getRectangleBaseFingerId(touch.fingerId);
        if (pairValOnScreen == null || pairValOnScreen != recScript)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// On Ended or Canceled, drops the finger's record and parks the glow if it held a long tile;
    /// returns true whenever the finger was recorded, even with a null tile.
    /// </summary>
    private bool touchUp(Touch touch)
    {
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            if (dictionary.ContainsKey(touch.fingerId))
            {
                Rectangle rec = dictionary[touch.fingerId];
                if (rec != null)
                {
                    if (rec is LongRectangle)
                    {
                        resetPositionCircleGlow();
                    }
                    dictionary.Remove(touch.fingerId);
                }
                return true;
            }
        }
        return false;
    }

    public Rectangle getRectangleBaseFingerId(int fingerId)
    {
        if (dictionary.ContainsKey(fingerId))
        {
            return dictionary[fingerId];
        }
        return null;
    }

    /*
	* parse json file to string
	*/
    private void parseJsonSong(SongInfo songInfo)
    {
        // Strips the listed wrapper substrings before JsonUtility parsing. Items with an empty
        // scores list are skipped; otherwise scores[0] holds the notes and scores[1] the beats.
        double deviceScreenRatio = 1;
        NoteInfos noteBeat = JsonUtility.FromJson<NoteInfos>(songInfo.json.Replace("6<", string.Empty).Replace("5<", string.Empty).Replace(">", string.Empty).Replace("3<", string.Empty));
        foreach (MusicItem item in noteBeat.musics)
        {
            int size = item.scores.Count;
            if (size == 0)
            {
                continue;
            }
            string notes = item.scores[0];
            string beats = item.scores[1];
            double beatTypeValue = item.baseBeats * deviceScreenRatio;
            defaultSpeed = (float)(1 - beatTypeValue) * deviceDensity * 5;
            // This replaces the value just computed; for example, baseBeats 0.125 gives 9 + 0.125
            // × 9 = 10.125.
            defaultSpeed = (float)(9 + (0.25 - beatTypeValue) * 9);
            Debug.Log("speed default " + item.baseBeats + " id " + item.id + " device density " + deviceDensity);
            // Segments separated by ';' are paired by index between notes and beats, so the beats
            // need at least as many segments as the notes.
            string[] dataNotes = notes.Split(';');
            string[] dataBeats = beats.Split(';');
            for (int i = 0; i < dataNotes.Length; i++)
            {
                string[] notesArr = dataNotes[i].Split(',');
                string[] beatsArr = dataBeats[i].Split(',');
                string noteDebug = dataNotes[i];
                string beatDebug = dataBeats[i];
                Debug.Log("comapre " + dataNotes[i] + " 222 " + dataBeats[i] + "size array notes " + dataNotes.Length + " array beat " + dataBeats.Length + " kkk " + i);
                parseData(notesArr, beatsArr, noteDebug, beatDebug);
            }
        }
    }

    /// <summary>
    /// Turns one segment of comma-separated note tokens and beat tokens into RectangleSound rows
    /// appended to rectangleList. Both tracks are walked in step: each step takes one token from
    /// each, and whichever is longer opens a row that the inner loop fills from the other track
    /// until their durations match. Every row gets one note entry and one beat entry per unit, with
    /// empty SoundInfo padding. maxValue, the larger track total, bounds the walk, and the shared
    /// prevent counter caps it.
    /// </summary>
    public void parseData(string[] notes, string[] beats, string noteDebug, string beatDebug)
    {
        int noteArrSize = 0;
        int beatArrSize = 0;
        foreach (string note in notes)
        {
            noteArrSize += computeVal(note, 0);
        }
        foreach (string beat in beats)
        {
            beatArrSize += computeVal(beat, 0);
        }
        int sizeArrBeat = beats.Length;
        int sizeArrNote = notes.Length;
        int maxValue = Math.Max(noteArrSize, beatArrSize);
        int count = 0, posArrNotes = 0, posArrBeat = 0, remainder = 0;
        List<SoundInfo> childSoundNote = new List<SoundInfo>(), childSoundBeat = new List<SoundInfo>();
        int prevent = 0;
        while (count < maxValue && prevent <= 50)
        {
            string noteVal;
            if (posArrNotes >= sizeArrNote)
            {
                // A placeholder of length 1, so getSoundInfo returns it empty with a duration of
                // -1.
                noteVal = "U";
            }
            else
            {
                noteVal = notes[posArrNotes];
            }
            string beatVal;
            if (posArrBeat >= sizeArrBeat)
            {
                beatVal = "U";
            }
            else
            {
                beatVal = beats[posArrBeat];
            }
            SoundInfo soundInfoNotes = getSoundInfo(noteVal, -1, noteDebug);
            SoundInfo soundInfoBeats = getSoundInfo(beatVal, -1, beatDebug);
            int valNote = soundInfoNotes.computeValue;
            int valBeat = soundInfoBeats.computeValue;
            // A missing side takes the other's duration; if both are missing the step counts as 1.
            if (valNote == -1)
            {
                valNote = valBeat;
            }
            if (valBeat == -1)
            {
                valBeat = valNote;
            }
            int temp = Math.Max(valNote, valBeat);
            if (temp == -1)
            {
                valNote = 1;
                valBeat = 1;
                temp = 1;
            }
            // Positive when the note outlasts the beat and negative in the other case. For
            // example, note 2 and beat 1 give 1: one unit is counted now and the remaining unit
            // comes from the next beat below.
            int arr = valNote - valBeat;
            int valTillTime = 0;
            posArrBeat++;
            posArrNotes++;
            if (arr == 0)
            {
                count += temp;
            }
            else if (arr > 0)
            {
                count += valBeat;
                valTillTime = valBeat;
            }
            else if (arr < 0)
            {
                count += valNote;
                valTillTime = valNote;
            }
            childSoundNote.Add(new SoundInfo(soundInfoNotes.sounds, 0, noteDebug));
            childSoundBeat.Add(new SoundInfo(soundInfoBeats.sounds, 0, beatDebug));
            remainder = Math.Abs(arr);
            // Pads both lists to one entry per unit of the shorter token's duration.
            for (int k = 1; k < valTillTime; k++)
            {
                childSoundNote.Add(new SoundInfo(new string[] { }, -1, noteDebug));
                childSoundBeat.Add(new SoundInfo(new string[] { }, -1, beatDebug));
            }
            int firstArr = arr;
            // When the note is not longer, the row is closed at once with the note's duration.
            if (firstArr <= 0)
            {
                rectangleList.Add(new RectangleSound(valNote, defaultHeight, childSoundNote, childSoundBeat));
                childSoundNote.Clear();
                childSoundBeat.Clear();
            }

            // Keeps consuming tokens from the shorter track until arr reaches 0, and stops early
            // once count passes maxValue or prevent passes 20.
            while (arr != 0 && !(count > maxValue || prevent > 20))
            {
                int comutValue = 0;
                bool hasNew = false;
                if (arr > 0)
                {
                    if (posArrBeat >= sizeArrBeat)
                    {
                        /*
                         * Khong the xay ra  
                         */
                        Debug.Log("parse data 55  beat empty pos " + posArrNotes + " notes debug " + noteDebug + " beat " + beatDebug + " sound left length " + childSoundNote.Count + " sound right length " + childSoundBeat.Count);
                        if (childSoundNote.Count != 0 && childSoundBeat.Count != 0)
                        {
                            rectangleList.Add(new RectangleSound(valNote, defaultHeight, childSoundNote, childSoundBeat));
                            childSoundNote.Clear();
                            childSoundBeat.Clear();
                            /*
                             * instead remainning value is zero 
                             */
                            count += valNote;
                        }
                        break;
                    }
                    string beatValSecond = beats[posArrBeat];
                    SoundInfo soundInfoBeat = getSoundInfo(beatValSecond, 1, beatDebug);
                    comutValue = soundInfoBeat.computeValue;
                    // Counts at least 1 and never more than the units still owed.
                    count += Math.Max(Math.Min(comutValue, arr), 1);
                    arr -= comutValue;
                    childSoundBeat.Add(new SoundInfo(soundInfoBeat.sounds, 0, beatDebug));
                    childSoundNote.Add(new SoundInfo(new string[] { }, -1, noteDebug));
                    hasNew = true;
                    posArrBeat++;
                }
                else
                {
                    if (posArrNotes >= sizeArrNote)
                    {
                        break;
                    }
                    string noteValNext = notes[posArrNotes];
                    SoundInfo soundInfonote = getSoundInfo(noteValNext, 1, noteDebug);
                    comutValue = soundInfonote.computeValue;
                    int count_add = Math.Max(Math.Min(comutValue, -arr), 1);
                    arr += comutValue;
                    childSoundNote.Add(new SoundInfo(soundInfonote.sounds, 0, noteDebug));
                    childSoundBeat.Add(new SoundInfo(new string[] { }, -1, beatDebug));
                    if (arr <= 0)
                    {
                        Debug.Log("parse data 11 " + noteValNext + " beat empty pos " + posArrNotes + " notes debug " + noteDebug +
                            " beat " + beatDebug + " sound length " + soundInfonote.sounds.Length + " count length " + count
                            + " total length " + maxValue + " pos array note " + posArrNotes + " pos array beat " + posArrBeat);
                        // The note track caught up: that note closes its own row with its own
                        // duration.
                        rectangleList.Add(new RectangleSound(comutValue, defaultHeight, childSoundNote, childSoundBeat));
                        childSoundNote.Clear();
                        childSoundBeat.Clear();
                        count += comutValue;

                    }
                    else
                    {
                        temp = comutValue;
                        remainder = arr;
                        count += count_add;
                        comutValue = 0;
                        hasNew = true;
                    }
                    posArrNotes++;
                }
                if (arr == 0)
                {
                    for (int k = 1; k < comutValue; k++)
                    {
                        childSoundNote.Add(new SoundInfo(new string[] { }, -1, noteDebug));
                        childSoundBeat.Add(new SoundInfo(new string[] { }, -1, beatDebug));
                    }
                }
                if (remainder > 0)
                {
                    remainder -= comutValue;
                }
                // The gap is filled. Tracing note 2, beat 1, beat 1: the note list is [note,
                // empty], the beat list is [beat1, beat2], and one row of height temp = 2 is
                // added.
                if (remainder <= 0 && hasNew)
                {
                     if (childSoundNote.Count != 0 && childSoundBeat.Count != 0)
                    {
                       remainder += comutValue;
                        Debug.Log("parse data 33 " + noteVal + " beat " + beatVal + " length note " + childSoundNote.Count + " length beat " + childSoundBeat.Count
                           + " count length " + count + " total length " + maxValue);
                        rectangleList.Add(new RectangleSound(temp, defaultHeight, childSoundNote, childSoundBeat));
                        childSoundNote.Clear();
                        childSoundBeat.Clear();
                    }
                   
                }
                prevent++;
            }
            // Adds whatever remains if the longer note's gap closed without a row being emitted in
            // the loop.
            if (firstArr > 0 && arr == 0)
            {
                if (childSoundNote.Count != 0 && childSoundBeat.Count != 0)
                {
                    Debug.Log("parse data 44 " + noteVal + " beat " + beatVal + " length note " + childSoundNote.Count + " length beat " + childSoundBeat.Count
                              + " count length " + count + " total length " + maxValue + " pos array note " + posArrNotes + " pos array beat " + posArrBeat);
                    rectangleList.Add(new RectangleSound(temp, defaultHeight, childSoundNote, childSoundBeat));
                }
            }
            childSoundNote.Clear();
            childSoundBeat.Clear();
            // The same counter caps the outer loop at 50 steps, inner steps included.
            prevent++;
            Debug.Log("temp " + prevent);
        }
    }


    /// <summary>
    /// Parses a token of the form sound[duration]; tokens of two characters or fewer return empty
    /// with defaultEmptyVal. The duration is map's value for the bracket text. Plain sounds lose
    /// any parentheses, and a '.' splits them into simultaneous sounds. A separator character
    /// splits them into a sequence spaced by its time step, so "(A~B)[J]" gives A at 0 and B at
    /// 0.5, with duration map["J"].
    /// </summary>
    private SoundInfo getSoundInfo(string val, int defaultEmptyVal, string debug)
    {
        if (val.Length <= 2)
        {
            return new SoundInfo(new string[] { }, defaultEmptyVal, debug);
        }
        int indexStart = val.IndexOf('[') + 1;
        string valTime = val.Substring(indexStart, (val.LastIndexOf(']') - indexStart));
        string valSound = val.Substring(0, (indexStart - 1));
        float time = 0.5f;
        char bracket = '~';
        bool sound = false;
        // If several separators appear, the first match in the order ~, %, @, ^ wins.
        if (regexItem.IsMatch(valSound))
        {
            if (valSound.Contains("~"))
            {
                time = 0.5f;
                bracket = '~';
            }
            else if (valSound.Contains("%"))
            {
                time = 0.3f;
                bracket = '%';
            }
            else if (valSound.Contains("@"))
            {
                time = 0.6f;
                bracket = '@';
            }
            else if (valSound.Contains("^"))
            {
                time = 0.8f;
                bracket = '^';
            }
            sound = true;
        }
        if (!sound)
        {
            if (valSound.IndexOf('.') == -1)
            {
                indexStart = valSound.IndexOf('(') + 1;
                if (indexStart == 0)
                {
                    return new SoundInfo(new string[] { valSound }, map[valTime], debug);
                }
                else
                {
                    valSound = valSound.Substring(indexStart, valSound.LastIndexOf(')') - indexStart);
                    return new SoundInfo(new string[] { valSound }, map[valTime], debug);
                }
            }
            else
            {
                indexStart = valSound.IndexOf('(') + 1;
                valSound = valSound.Substring(indexStart, valSound.LastIndexOf(')') - indexStart);
                return new SoundInfo(valSound.Split('.'), map[valTime], debug);
            }
        }
        // Each separator-delimited part is offset by its position times the step; dotted parts
        // share that offset.
        string[] infos = valSound.Replace("(", string.Empty).Replace(")", string.Empty).Split(bracket);
        float timeOrdinal = 0;
        List<SoundMinimal> items = new List<SoundMinimal>();
        foreach (string str in infos)
        {
            if (str.IndexOf('.') == -1)
            {
                items.Add(new SoundMinimal(str, timeOrdinal * time));
            }
            else
            {
                string[] add = str.Split('.');
                int length = add.Length;
                SoundMinimal[] temp = new SoundMinimal[length];
                for (int t=0; t < length;t++)
                {
                    string child = add[t];
                    float timeValue = timeOrdinal * time;
                    items.Add(new SoundMinimal(child, timeValue));
                }
            }
            timeOrdinal++;
        }
        SoundMinimal[] ofIsndtances = new SoundMinimal[items.Count];
        items.CopyTo(ofIsndtances);
        return new SoundInfo(ofIsndtances, map[valTime], debug);
    }

    /// <summary>
    /// Returns map's value for the text between the first '[' and the last ']', or defaultEmptyVal
    /// for null or tokens of two characters or fewer.
    /// </summary>
    private int computeVal(string val, int defaultEmptyVal)
    {
        if (val == null || val.Length <= 2)
        {
            return defaultEmptyVal;
        }
        int indexStart = val.IndexOf('[') + 1;
        string valTime = val.Substring(indexStart, (val.LastIndexOf(']') - indexStart));
        return map[valTime];
    }

}
