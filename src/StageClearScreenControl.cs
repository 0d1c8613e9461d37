/*
 * Runs the stage-clear or game-over panel as a chain of steps, each started from the OnComplete of
 * the one before. PlayAnimation opens the panel by tweening its clip range and background scale,
 * or sets them directly on Xperia devices, and OpenDone then branches. A cleared boss time trial
 * counts up time, life remaining, score and stars through tweened properties whose setters update
 * labels and play ticks. Other stages reveal each collected part in turn and then commit the
 * counts to SharedState. A touch or click jumps the running tweens to their end and shortens every
 * later step.
 */
using System;
using Boo.Lang.Runtime;
using Holoville.HOTween;
using Holoville.HOTween.Core;

[Serializable]
public class StageClearScreenControl : UnityEngine.MonoBehaviour
{
    private UILabel scoreText;
    private UILabel timeText;
    private UILabel levelNameText;
    private float completeTime;
    private int partsAddedCount;
    /// <summary>
    /// Index into binjaPartsTypeArray where the next AddParts call starts searching; it only moves
    /// forward.
    /// </summary>
    private int currentPart;
    private System.Array binjaPartsTypeArray;
    private UnityEngine.Vector3 partListStart;
    private UnityEngine.GameObject continueButton;
    /// <summary>
    /// Multiplies each duration computed after it changes; it is 1 until Update drops it to 0.01,
    /// so a 3 s count then lasts 0.03 s.
    /// </summary>
    private float skipFactor;
    /// <summary>
    /// The tween Update fast-forwards; each step of the chain overwrites it with its own tween.
    /// </summary>
    private Holoville.HOTween.Tweener currentTween;
    private Holoville.HOTween.Tweener currentTween2;
    private Holoville.HOTween.Sequence tweenSeq;

    /// <summary>
    /// When a caller sets this before PlayAnimation, the background tween starts without the 0.15 s
    /// delay used for this panel's own BGSprite.
    /// </summary>
    public UnityEngine.Transform bgSpriteTransform;

    public UIPanel panelScript;

    /// <summary>
    /// Set by the caller before PlayAnimation. In boss mode it ends the sequence after the time
    /// count, and it also picks which labels are hidden.
    /// </summary>
    public bool isGameOver;
    private bool bossBattleMode;
    private int bossBattleScore;
    public UnityEngine.AudioClip pointSound;

    public UnityEngine.AudioClip continueSound;

    private UIFilledSprite lifeRemainingSprite;

    private bool bossTimeTrialMode;

    private float bossBattleTotalTime;

    private float playerHealth;

    private float playerTotalHealth;

    private GameSceneController gameController;

    private UnityEngine.Transform starSprite1;

    private UnityEngine.Transform starSprite2;

    private UnityEngine.Transform starSprite3;

    private int numStars;

    /// <summary>
    /// ShowStar increments this on each call until it passes numStars.
    /// </summary>
    private int starsShown;

    private EffectsManagerControl effectsManager;

    /// <summary>
    /// Each of these "SinceLastSound" values holds the counter value at which the last tick played;
    /// the setters compare against it to space out the sounds.
    /// </summary>
    private float lifeRemainingSinceLastSound;

    private float localLifeRemainingCount;

    private int pointsSinceLastSound;

    private float localScoreCount;

    private float timeCountSinceLastSound;

    private float localTimeCount;

    public StageClearScreenControl()
    {
        // Cached once so AddParts and checkDidEarnParts can walk the part types by index across
        // chained calls.
        binjaPartsTypeArray = System.Enum.GetValues(typeof(BinjaPartsType));
        skipFactor = 1f;
    }

    public virtual void Awake()
    {
        transform.localScale = UnityEngine.Vector3.one;
        scoreText = (UILabel)transform.Find("ScoreText").GetComponent(typeof(UILabel));
        timeText = (UILabel)transform.Find("ClearTimeText").GetComponent(typeof(UILabel));
        levelNameText = (UILabel)transform.Find("LabelBottom").GetComponent(typeof(UILabel));
        continueButton = transform.Find("ContinueButton").gameObject;
        continueButton.SetActive(false);
        levelNameText.text = string.Empty;
        starSprite1 = transform.Find("StarSprite1");
        starSprite2 = transform.Find("StarSprite2");
        starSprite3 = transform.Find("StarSprite3");
        // Only starSprite1 is tested; when it exists, all three stars start hidden and are
        // revealed by ShowStar.
        if (starSprite1)
        {
            starSprite1.gameObject.SetActive(false);
            starSprite2.gameObject.SetActive(false);
            starSprite3.gameObject.SetActive(false);
        }

        // May be null; Init then leaves bossBattleMode false and takes the non-boss path.
        gameController = (GameSceneController)UnityEngine.Object.FindObjectOfType(typeof(GameSceneController));
    }

    /// <summary>
    /// Copies boss-trial state from the controller and hides the widgets the current mode does not
    /// use.
    /// </summary>
    private void Init()
    {
        if (gameController)
        {
            bossBattleMode = gameController.bossTimeTrialMode;
            if (bossBattleMode)
            {
                // The life bar is only looked up and emptied on a clear; the game-over path never
                // touches it.
                if (!isGameOver)
                {
                    lifeRemainingSprite = (UIFilledSprite)transform.Find("LifeRemainingSpriteFill").GetComponent(typeof(UIFilledSprite));
                    lifeRemainingSprite.fillAmount = 0f;
                }

                bossBattleTotalTime = gameController.bossBattleTotalTime;
                playerHealth = gameController.playerHealth;
                playerTotalHealth = gameController.playerTotalHealth;
                bossBattleScore = gameController.bossBattleScore;
            }
            else if (!isGameOver)
            {
                transform.Find("LifeRemainingSpriteFill").gameObject.SetActive(false);
                transform.Find("LifeRemainingSpriteBackground").gameObject.SetActive(false);
            }
        }

        if (!bossBattleMode)
        {
            scoreText.gameObject.SetActive(false);
            timeText.gameObject.SetActive(false);
            UnityEngine.GameObject.Find("ScoreLabel").SetActive(false);
            // GameObject.Find searches the whole scene, not only this panel, for these captions.
            if (isGameOver) UnityEngine.GameObject.Find("TimeLabel").SetActive(false);
            else UnityEngine.GameObject.Find("ClearTimeLabel").SetActive(false);
        }
    }

    public virtual void PlayAnimation()
    {
        // Init must come first because bossBattleMode, which it sets, decides every label below.
        Init();
        if (bossBattleMode)
        {
            if (isGameOver) ((UILabel)transform.Find("PartsCollectedLabel").GetComponent(typeof(UILabel))).text = string.Empty;
            else
            {
                ((UILabel)transform.Find("PartsCollectedLabel").GetComponent(typeof(UILabel))).text = Localization.Localize("Game_StageClear_Life_Remaining");
                ((UILabel)transform.Find("LabelTop").GetComponent(typeof(UILabel))).text = Localization.Localize("Game_StageClear_Boss_Clear");
            }

            completeTime = bossBattleTotalTime;
        }
        else
        {
            if (checkDidEarnParts()) ((UILabel)transform.Find("PartsCollectedLabel").GetComponent(typeof(UILabel))).text = Localization.Localize("Game_StageClear_BinjaPartsCollected");
            else transform.Find("PartsCollectedLabel").gameObject.SetActive(false);
            ((UILabel)transform.Find("LabelTop").GetComponent(typeof(UILabel))).text = Localization.Localize("Game_StageClear_Stage_Clear");
        }

        // Fixed when opening, so a later skip cannot shorten the opening tween; Update jumps it to
        // its end instead.
        float duration = 2f * skipFactor;
        if (panelScript == null) panelScript = (UIPanel)GetComponent(typeof(UIPanel));
        // On Xperia devices the clip and background scale are set directly, and OpenDone is
        // invoked after half the duration instead of from a tween.
        if (!UnityEngine.SystemInfo.deviceModel.Contains("Xperia"))
        {
            // The clip range starts only 0.0001 high, and the tween below grows it to 1536, so the
            // panel opens from a thin strip.
            if ((UIPanel)GetComponent(typeof(UIPanel)) != null) ((UIPanel)GetComponent(typeof(UIPanel))).clipRange = new UnityEngine.Vector4(0f, 0f, 3000f, 0.0001f);
            Holoville.HOTween.TweenParms bgParms = new Holoville.HOTween.TweenParms().Prop("localScale", new UnityEngine.Vector3(3000f, 1536f, 1f));
            if (bgSpriteTransform == null)
            {
                bgParms.Delay(0.15f);
                bgSpriteTransform = transform.Find("BGSprite").transform;
            }

            currentTween2 = Holoville.HOTween.HOTween.To(bgSpriteTransform, duration, bgParms);
            // Only this tween calls OpenDone; the background tween runs alongside without driving
            // the chain.
            currentTween = Holoville.HOTween.HOTween.To(panelScript, duration, new Holoville.HOTween.TweenParms().Prop("clipRange", new UnityEngine.Vector4(0f, 0f, 3000f, 1536f)).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(OpenDone)));
        }
        else
        {
            panelScript.clipping = UIDrawCall.Clipping.None;
            if (bgSpriteTransform == null) bgSpriteTransform = transform.Find("BGSprite").transform;
            bgSpriteTransform.localScale = new UnityEngine.Vector3(3000f, 1536f, 1f);
            Invoke("OpenDone", duration / 2f);
        }

        if (isGameOver) ((MusicControl)UnityEngine.GameObject.Find("Music").GetComponent(typeof(MusicControl))).playTrack("GameOver");
        else ((MusicControl)UnityEngine.GameObject.Find("Music").GetComponent(typeof(MusicControl))).playTrack("StageClear");
    }

    /// <summary>
    /// Boss trials count up the clear time first; other stages go straight to TimeDone and the part
    /// list.
    /// </summary>
    public virtual void OpenDone()
    {
        if (bossBattleMode) TweenTime();
        else TimeDone();
    }

    public virtual void TweenTime()
    {
        audio.PlayOneShot(pointSound);
        // HOTween drives the TimeCount property by name up to completeTime, and its setter
        // reformats the label at each step.
        currentTween = Holoville.HOTween.HOTween.To(this, 3f * skipFactor, new Holoville.HOTween.TweenParms().Prop("TimeCount", completeTime).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(TimeDone)));
    }

    public virtual void TimeDone()
    {
        audio.PlayOneShot(pointSound);
        // AddParts places every part relative to this spot.
        partListStart = transform.Find("PartsCollectedList").localPosition;
        // The boss life count goes up to playerHealth and then chains to TweenScore; a boss game
        // over stops at the continue button.
        if (!bossBattleMode) AddParts();
        else if (!isGameOver) currentTween = Holoville.HOTween.HOTween.To(this, 3f * skipFactor, new Holoville.HOTween.TweenParms().Prop("LifeRemainingCount", playerHealth).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(TweenScore)));
        else DisplayContinue();
    }

    public virtual void TweenScore()
    {
        float duration = 3f * skipFactor;
        // A zero score still gets a tween, a near-instant one, so its OnComplete reaches
        // ShowStars.
        if (bossBattleScore == 0) duration = 0.01f;
        currentTween = Holoville.HOTween.HOTween.To(this, duration, new Holoville.HOTween.TweenParms().Prop("ScoreCount", bossBattleScore).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(ShowStars)));
    }

    public virtual void ShowStars()
    {
        effectsManager = (EffectsManagerControl)UnityEngine.Object.FindObjectOfType(typeof(EffectsManagerControl));
        numStars = BossBattleUI.GetStars(gameController.currentLevel, gameController.bossBattleDifficulty, bossBattleScore);
        ShowStar();
    }

    /// <summary>
    /// Called once by ShowStars and again by each sequence's OnComplete. Each call reveals the next
    /// star until starsShown exceeds numStars, and then the continue button appears. With numStars
    /// 2, the calls show star 1, then star 2, then DisplayContinue.
    /// </summary>
    public virtual void ShowStar()
    {
        UnityEngine.Transform star = null;
        starsShown++;
        if (starsShown > numStars) DisplayContinue();
        else
        {
            if (starsShown == 1) star = starSprite1;
            else if (starsShown == 2) star = starSprite2;
            else if (starsShown == 3) star = starSprite3;
            // Later stars play rarer sounds: the first plays the uncommon pickup sound, the second
            // the rare one, the third the ultra-rare one.
            if (starsShown > 2) effectsManager.PlaySound(effectsManager.partUltraRarePickupSound);
            else if (starsShown > 1) effectsManager.PlaySound(effectsManager.partRarePickupSound);
            else if (starsShown > 0) effectsManager.PlaySound(effectsManager.partUncommonPickupSound);
            star.gameObject.SetActive(true);
            tweenSeq = new Holoville.HOTween.Sequence(new Holoville.HOTween.SequenceParms().OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(ShowStar)));
            // From tweens the star's scale up from 0.01 to its set scale.
            tweenSeq.Append(Holoville.HOTween.HOTween.From(star, 0.3f * skipFactor, "localScale", new UnityEngine.Vector3(0.01f, 0.01f, -997f)));
            // OmitProperty's setter does nothing, so this step only adds a 0.7 s pause before the
            // sequence completes.
            tweenSeq.Append(Holoville.HOTween.HOTween.From(this, 0.7f * skipFactor, "OmitProperty", 0));
            tweenSeq.Play();
        }
    }

    /// <summary>
    /// Tween target with no effect: it always reads 0 and discards writes.
    /// </summary>
    public virtual int OmitProperty
    {
        get => 0;
        set
        {
        }
    }

    /// <summary>
    /// PlayAnimation calls this while currentPart is still 0, so the whole enum is checked for any
    /// positive count.
    /// </summary>
    public virtual bool checkDidEarnParts()
    {
        for (int index = currentPart; index < binjaPartsTypeArray.Length; index++) if (SharedState.partCount[(BinjaPartsType)binjaPartsTypeArray.GetValue(index)] > 0) return true;
        return false;
    }

    /// <summary>
    /// Shows at most one collected part per call and chains itself through that part's scale tween,
    /// so the parts appear one after another.
    /// </summary>
    public virtual void AddParts()
    {
        int index = currentPart;
        for (; index < binjaPartsTypeArray.Length; index++)
        {
            BinjaPartsType partType = (BinjaPartsType)binjaPartsTypeArray.GetValue(index);
            string partName = partType.ToString();
            if (SharedState.partCount[partType] > 0)
            {
                UnityEngine.Transform partParent = transform.Find("BinjaPartParent(" + partName + ")");
                // Parts sit in rows of five, 180 apart. The sixth part (partsAddedCount 5) goes to
                // column 0 of the second row, 180 below the start.
                partParent.localPosition = partListStart + new UnityEngine.Vector3(partsAddedCount % 5 * 180, partsAddedCount <= 4 ? 0 : -180, -10);
                currentTween = Holoville.HOTween.HOTween.From(partParent.Find("BinjaPart(" + partName + ")").transform, 0.3f * skipFactor, new Holoville.HOTween.TweenParms().Prop("localScale", new UnityEngine.Vector3(0.01f, 0.01f, -10f)).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(AddParts)));
                ((UILabel)partParent.FindChild("Label").GetComponent(typeof(UILabel))).text = "x" + SharedState.partCount[partType].ToString("000");
                partsAddedCount++;
                // The next call starts past the part shown; index stays on it, so the final check
                // below commits only in the chained call that finds no part left.
                currentPart = index + 1;
                audio.PlayOneShot(pointSound);
                break;
            }
        }

        // This holds only when the loop runs out without a break, including a call made after the
        // last part type was shown.
        if (index >= binjaPartsTypeArray.Length)
        {
            // Committing adds the counts to stored totals and zeroes partCount, so it has to wait
            // until every part has been displayed.
            SharedState.CommitParts();
            DisplayContinue();
        }
    }

    public virtual void DisplayContinue()
    {
        audio.PlayOneShot(continueSound);
        continueButton.SetActive(true);
    }

    public virtual float LifeRemainingCount
    {
        get => localLifeRemainingCount;
        set
        {
            // A tick plays once the value has risen more than a tenth of playerHealth since the
            // last tick.
            if (!(value - lifeRemainingSinceLastSound <= playerHealth / 10))
            {
                audio.PlayOneShot(pointSound);
                lifeRemainingSinceLastSound = value;
            }

            localLifeRemainingCount = value;
            // The fill is the share of total health: 30 of 120 fills a quarter.
            lifeRemainingSprite.fillAmount = localLifeRemainingCount / playerTotalHealth;
        }
    }

    public virtual int ScoreCount
    {
        get => (int)localScoreCount;
        set
        {
            // With bossBattleScore under 30, integer division makes the threshold 0, so every rise
            // plays a tick.
            if (value - pointsSinceLastSound > bossBattleScore / 30)
            {
                audio.PlayOneShot(pointSound);
                pointsSinceLastSound = value;
            }

            localScoreCount = value;
            scoreText.text = localScoreCount.ToString();
        }
    }

    public virtual float TimeCount
    {
        get => localTimeCount;
        set
        {
            if (!(value - timeCountSinceLastSound <= completeTime / 30))
            {
                audio.PlayOneShot(pointSound);
                timeCountSinceLastSound = value;
            }

            localTimeCount = value;
            // The seconds are split into minutes, seconds and hundredths, so 75.5 shows as
            // 01:15:50.
            int minutes = (int)(localTimeCount / 60);
            int seconds = (int)(localTimeCount % 60);
            int hundredths = (int)(localTimeCount * 100 % 100);
            timeText.text = string.Format("{0}:{1}:{2}", minutes.ToString("00"), seconds.ToString("00"), hundredths.ToString("00"));
        }
    }

    public virtual void Update()
    {
        // A skip is taken only after the current tween has run more than 0.25 s, and it also
        // fast-forwards the background tween and the star sequence.
        if (UnityEngine.Input.touchCount > 0 || UnityEngine.Input.GetMouseButton(0)) if (currentTween != null && !(currentTween.elapsed <= 0.25f))
        {
            // Every tween started later in the chain now takes a hundredth of its normal length.
            skipFactor = 0.01f;
            if (currentTween != null) currentTween.GoTo(100000f, true);
            if (currentTween2 != null) currentTween2.GoTo(100000f, true);
            if (tweenSeq != null) tweenSeq.GoTo(100000f, true);
        }
    }
}
