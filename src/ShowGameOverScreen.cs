/*
 * Turns the KO screen into the game-over screen when it is clicked. OnClick saves achievements and
 * removes the colliders from every button. When a GameSceneController exists, it fades to black
 * and waits. It then fades out the existing labels and sprites and builds the game-over panel
 * under the KO panel, handing it to StageClearScreenControl. Every fade it starts goes into
 * tweenList, and after a short delay Update lets a touch or left click jump them all to their end.
 */
using System;
using Holoville.HOTween;

[Serializable]
public class ShowGameOverScreen : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform gameOverPanelPrefab;

    /// <summary>
    /// Filled by OnClick; Update empties it once the fades have been skipped, so a second press
    /// does nothing.
    /// </summary>
    private System.Collections.Generic.List<Holoville.HOTween.Tweener> tweenList;

    /// <summary>
    /// Stays false until DelaySkipable runs, 0.25 s after OnClick has started its tweens.
    /// </summary>
    private bool canSkip;
    private GameSceneController gameControl;

    public ShowGameOverScreen() => tweenList = new System.Collections.Generic.List<Holoville.HOTween.Tweener>();

    public virtual void Awake() => gameControl = (GameSceneController)UnityEngine.Object.FindObjectOfType(typeof(GameSceneController));

    public virtual System.Collections.IEnumerator OnClick()
    {
        Achievements.saveAchievements();
        UIButton[] buttons = (UIButton[])UnityEngine.Object.FindObjectsOfType(typeof(UIButton));
        // Only each button's BoxCollider is destroyed; the button objects themselves remain in the
        // scene.
        for (int i = 0; i < buttons.Length; i++) UnityEngine.Object.Destroy(buttons[i].gameObject.GetComponent(typeof(UnityEngine.BoxCollider)));
        if (gameControl != null)
        {
            gameControl.FadeToBlackShowingPlayer();
            // The one-second wait happens only when Awake found a GameSceneController.
            yield return new UnityEngine.WaitForSeconds(1f);
        }

        ((KOScreenControl)UnityEngine.Object.FindObjectOfType(typeof(KOScreenControl))).screenOpen = false;
        UILabel[] labels = (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel));
        for (int i = 0; i < labels.Length; i++) tweenList.Add(Holoville.HOTween.HOTween.To(labels[i], 2f, "color", new UnityEngine.Color(labels[i].color.r, labels[i].color.g, labels[i].color.b, 0f)));
        UISprite[] sprites = (UISprite[])UnityEngine.Object.FindObjectsOfType(typeof(UISprite));
        // BGSprite and BlackTranSprite keep their alpha; every other sprite fades to transparent
        // over 2 s.
        for (int i = 0; i < sprites.Length; i++) if (sprites[i].name != "BGSprite" && sprites[i].name != "BlackTranSprite") tweenList.Add(Holoville.HOTween.HOTween.To(sprites[i], 2f, "color", new UnityEngine.Color(sprites[i].color.r, sprites[i].color.g, sprites[i].color.b, 0f)));
        UnityEngine.Transform panel = (UnityEngine.Transform)UnityEngine.Object.Instantiate(gameOverPanelPrefab);
        // If no KOPanel(Clone) exists, GameObject.Find returns null and reading its transform
        // throws here.
        panel.parent = UnityEngine.GameObject.Find("KOPanel(Clone)").transform;
        panel.localPosition = UnityEngine.Vector3.zero;
        panel.localScale = UnityEngine.Vector3.one;
        ((StageClearScreenControl)panel.GetComponent(typeof(StageClearScreenControl))).bgSpriteTransform = panel.parent.Find("BGSprite");
        ((StageClearScreenControl)panel.GetComponent(typeof(StageClearScreenControl))).panelScript = (UIPanel)panel.parent.GetComponent(typeof(UIPanel));
        ((StageClearScreenControl)panel.GetComponent(typeof(StageClearScreenControl))).isGameOver = true;
        ((StageClearScreenControl)panel.GetComponent(typeof(StageClearScreenControl))).PlayAnimation();
        // These are the new panel's labels, found after PlayAnimation has run; each is made
        // transparent and then faded back to full alpha.
        UnityEngine.Component[] panelLabels = UnityEngine.GameObject.Find("GameOverPanel(Clone)").GetComponentsInChildren(typeof(UILabel));
        for (int i = 0; i < panelLabels.Length; i++)
        {
            UILabel label = (UILabel)panelLabels[i];
            UnityEngine.Color color = label.color;
            color.a = 0f;
            label.color = color;
            tweenList.Add(Holoville.HOTween.HOTween.To(label, 2f, "color", new UnityEngine.Color(label.color.r, label.color.g, label.color.b, 1f)));
        }

        // With no controller, or on level 4, the title sprite is switched to GAMEOVER_Zulu before
        // the next line fades it to opaque white.
        if (gameControl == null || gameControl.currentLevel == 4) ((UISprite)UnityEngine.GameObject.Find("GameoverSprite").GetComponent(typeof(UISprite))).spriteName = "GAMEOVER_Zulu";
        tweenList.Add(Holoville.HOTween.HOTween.To((UISprite)UnityEngine.GameObject.Find("GameoverSprite").GetComponent(typeof(UISprite)), 2f, "color", new UnityEngine.Color(1f, 1f, 1f, 1f)));
        Invoke("DelaySkipable", 0.25f);
    }

    public virtual void DelaySkipable() => canSkip = true;

    public virtual void Update()
    {
        if (canSkip) if (UnityEngine.Input.touchCount > 0 || UnityEngine.Input.GetMouseButton(0)) if (tweenList.Count > 0)
        {
            // A target time far beyond any 2 s duration makes GoTo jump each tween to its end
            // state.
            foreach (Holoville.HOTween.Tweener tween in tweenList) tween.GoTo(100000f, true);
            tweenList.Clear();
        }
    }

    public virtual void Main()
    {
    }
}
