/*
 * Drives the continue button on the KO screen. A click spends a life, disables the button, and 0.1
 * s later resumes the level through whichever controller the "GameSceneManager" object carries.
 * Each frame, Update turns the collider on and tints the label only when no continue is pending,
 * the player has lives or boss time-trial mode is on, and the KO screen is open or absent. In
 * every other case the button is disabled and grey.
 */
using System;

[Serializable]
public class InGameContinueButton : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Looked up once in Awake. Either field may be null in scenes without that object, and Update
    /// allows for both.
    /// </summary>
    private KOScreenControl KOControl;
    private GameSceneController gameControl;
    private bool levelStarting;
    public InGameContinueButton() : base()
    {
    }
    public virtual void Awake()
    {
        this.KOControl =
            ((KOScreenControl)(UnityEngine.Object.FindObjectOfType(typeof(KOScreenControl))));
        this.gameControl =
            ((GameSceneController)(UnityEngine.Object.FindObjectOfType(
                typeof(GameSceneController))));
    }
    public virtual void OnClick()
    {
        LifeManager.spendLife();
        // Set before the delayed call so that Update keeps the collider off while the continue is
        // pending.
        this.levelStarting = true;
        ((UIButton)(((UnityEngine.Component)this).GetComponent(typeof(UIButton)))).isEnabled = false;
        this.Invoke("continueLevel", 0.1f);
    }
    /// <summary>
    /// GameSceneController is used when present, otherwise SpaceGameControl. Only the first path
    /// clears levelStarting and marks the KO screen closed.
    /// </summary>
    public virtual void continueLevel()
    {
        GameSceneController GameControl =
            ((GameSceneController)(UnityEngine.GameObject.Find("GameSceneManager").GetComponent(
                typeof(GameSceneController))));
        if ((bool)GameControl)
        {
            GameControl.continueLevel();
            this.levelStarting = false;
            this.KOControl.screenOpen = false;
        }
        else
        {
            ((SpaceGameControl)(UnityEngine.GameObject.Find("GameSceneManager").GetComponent(
                typeof(SpaceGameControl)))).continueLevel();
        }
    }
    public virtual void Update()
    {
        if ((this.levelStarting == false)
                    && ((LifeManager.getLivesRemaining() > 0)
                    || ((bool)this.gameControl
                    && (this.gameControl.bossTimeTrialMode == true)))
                    && (!(bool)this.KOControl || (this.KOControl.screenOpen == true)))
        {
            // The Color components are divided by 255 to reach Unity's 0 to 1 range; for example,
            // 254/255 is about 0.996.
            if ((bool)((UnityEngine.Collider)(((UnityEngine.Component)this).GetComponent(
                typeof(UnityEngine.Collider)))))
            {
                ((UnityEngine.Collider)(((UnityEngine.Component)this).GetComponent(typeof(UnityEngine.Collider)))).
                    enabled = true;
                ((UIWidget)((UILabel)(((UnityEngine.Component)this).GetComponentInChildren(
                    typeof(UILabel))))).color = new UnityEngine.Color(254, 246, 152, 255) / 255;
            }
        }
        else
        {
            if ((bool)((UnityEngine.Collider)(((UnityEngine.Component)this).GetComponent(
                typeof(UnityEngine.Collider)))))
            {
                ((UnityEngine.Collider)(((UnityEngine.Component)this).GetComponent(typeof(UnityEngine.Collider)))).enabled =
                    false;
                ((UIWidget)((UILabel)(((UnityEngine.Component)this).GetComponentInChildren(typeof(UILabel))))).
                    color = UnityEngine.Color.gray;
            }
        }
    }
    public virtual void Main()
    {
    }
}
