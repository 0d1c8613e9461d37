/*
 * Scrolls three two-tile background layers vertically so they appear endless. Each frame picks a
 * speed factor from the player's state and recycles, per layer, one tile that has passed its limit
 * by placing it 5 units beyond its partner. It then moves every tile by its layer's rate times
 * delta time times that factor. Ripple and light tiles move down and wrap below -10, while dark
 * tiles move up and wrap above 0. Only indices 0 and 1 of each list are used, so each list needs
 * at least two transforms.
 */
using System;

[Serializable]
public class groundController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each layer's two tiles are kept 5 units apart in local y by the wrap steps in Update.
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Transform> rippleTiles;
    public System.Collections.Generic.List<UnityEngine.Transform> lightGroundTiles;
    public System.Collections.Generic.List<UnityEngine.Transform> darkGroundTiles;
    private UnderwaterPlayerControl playerControl;
    public groundController() : base()
    {
    }
    public virtual void Start()
    {
        // Requires an object named "Player" with UnderwaterPlayerControl; otherwise Find returns
        // null and this line throws.
        this.playerControl =
            ((UnderwaterPlayerControl)(UnityEngine.GameObject.Find("Player").GetComponent(typeof(UnderwaterPlayerControl))));
    }
    public virtual void Update()
    {
        // Slowed is checked first, so when the player is both slowed and boosting the factor is
        // 0.2.
        float speedMultiplier = 1;
        if (this.playerControl.slowed)
        {
            speedMultiplier = 0.2f;
        }
        else
        {
            if (this.playerControl.isBoosting)
            {
                speedMultiplier = 1.8f;
            }
        }
        float elapsedTime = UnityEngine.Time.deltaTime;
        // For example, with tile 0 at -10.01 and tile 1 at -5.01, tile 0 jumps to -0.01 and sits
        // above its partner. The else means at most one tile per layer wraps in a frame.
        if (this.rippleTiles[0].localPosition.y < -10)
        {
            float newY = this.rippleTiles[1].localPosition.y + 5;
            UnityEngine.Vector3 tilePosition = this.rippleTiles[0].localPosition;
            tilePosition.y = newY;
            this.rippleTiles[0].localPosition = tilePosition;
        }
        else
        {
            if (this.rippleTiles[1].localPosition.y < -10)
            {
                float newY = this.rippleTiles[0].localPosition.y + 5;
                UnityEngine.Vector3 tilePosition = this.rippleTiles[1].localPosition;
                tilePosition.y = newY;
                this.rippleTiles[1].localPosition = tilePosition;
            }
        }
        // Dark tiles rise, so they wrap above 0 and are placed 5 below the partner. For example,
        // tile 0 at 0.01 with tile 1 at -4.99 moves to -9.99.
        if (this.darkGroundTiles[0].localPosition.y > 0)
        {
            float newY = this.darkGroundTiles[1].localPosition.y - 5;
            UnityEngine.Vector3 tilePosition = this.darkGroundTiles[0].localPosition;
            tilePosition.y = newY;
            this.darkGroundTiles[0].localPosition = tilePosition;
        }
        else
        {
            if (this.darkGroundTiles[1].localPosition.y > 0)
            {
                float newY = this.darkGroundTiles[0].localPosition.y - 5;
                UnityEngine.Vector3 tilePosition = this.darkGroundTiles[1].localPosition;
                tilePosition.y = newY;
                this.darkGroundTiles[1].localPosition = tilePosition;
            }
        }
        if (this.lightGroundTiles[0].localPosition.y < -10)
        {
            float newY = this.lightGroundTiles[1].localPosition.y + 5;
            UnityEngine.Vector3 tilePosition = this.lightGroundTiles[0].localPosition;
            tilePosition.y = newY;
            this.lightGroundTiles[0].localPosition = tilePosition;
        }
        else
        {
            if (this.lightGroundTiles[1].localPosition.y < -10)
            {
                float newY = this.lightGroundTiles[0].localPosition.y + 5;
                UnityEngine.Vector3 tilePosition = this.lightGroundTiles[1].localPosition;
                tilePosition.y = newY;
                this.lightGroundTiles[1].localPosition = tilePosition;
            }
        }
        // Wrapping happens before this move, so a tile can sit up to one frame's movement past its
        // limit. Rates are 0.4 units/s down for ripples, 0.06 up for dark tiles and 0.25 down for
        // light tiles. For example, boosting at 60 fps moves a ripple 0.4 × 1.8 / 60 = 0.012 per
        // frame.
        float ripple0Y = this.rippleTiles[0].localPosition.y - 0.4f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 ripple0Position = this.rippleTiles[0].localPosition;
        ripple0Position.y = ripple0Y;
        this.rippleTiles[0].localPosition = ripple0Position;
        float ripple1Y = this.rippleTiles[1].localPosition.y - 0.4f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 ripple1Position = this.rippleTiles[1].localPosition;
        ripple1Position.y = ripple1Y;
        this.rippleTiles[1].localPosition = ripple1Position;
        float dark0Y = this.darkGroundTiles[0].localPosition.y + 0.06f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 dark0Position = this.darkGroundTiles[0].localPosition;
        dark0Position.y = dark0Y;
        this.darkGroundTiles[0].localPosition = dark0Position;
        float dark1Y = this.darkGroundTiles[1].localPosition.y + 0.06f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 dark1Position = this.darkGroundTiles[1].localPosition;
        dark1Position.y = dark1Y;
        this.darkGroundTiles[1].localPosition = dark1Position;
        float light0Y = this.lightGroundTiles[0].localPosition.y - 0.25f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 light0Position = this.lightGroundTiles[0].localPosition;
        light0Position.y = light0Y;
        this.lightGroundTiles[0].localPosition = light0Position;
        float light1Y = this.lightGroundTiles[1].localPosition.y - 0.25f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 light1Position = this.lightGroundTiles[1].localPosition;
        light1Position.y = light1Y;
        this.lightGroundTiles[1].localPosition = light1Position;
    }
    public virtual void Main()
    {
    }
}
