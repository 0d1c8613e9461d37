/*
 * Scrolls a layered city backdrop in step with the player. Start clones three tiles each for the
 * foreground buildings, the optional mid layer and the sky, and lays them side by side under
 * holder objects. When a glitch prefab is set, it also scatters glitch sprites over the foreground
 * tiles. Each LateUpdate moves at most one tile per layer ahead of its siblings once it falls
 * behind, then shifts the holders against the player's motion at different rates for parallax. A
 * coroutine keeps flickering the glitch sprites through HOTween, using a small wrapper that
 * exposes sprite alpha as a tweenable property.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
using SmoothMoves;

/// <summary>
/// HOTween tweens members by name, so this wrapper gives it a float AlphaColor property that reads
/// and writes only the alpha of the wrapped sprite's color.
/// </summary>
[System.Serializable]
internal class tk2dSpriteColorTweenHandler
{
    public tk2dSprite sprite;
    private float alphaColor;

    public tk2dSpriteColorTweenHandler(tk2dSprite inSprite)
    {
        sprite = inSprite;
    }

    public virtual float AlphaColor
    {
        get { return sprite.color.a; }
        // The color is a struct, so alpha is set on a local copy and the whole color is assigned
        // back; that assignment is what updates the sprite.
        set
        {
            var spriteColor = sprite.color;
            spriteColor.a = value;
            sprite.color = spriteColor;
        }
    }
}

[System.Serializable]
public class backgroundControl : MonoBehaviour
{
    /// <summary>
    /// Selects per-stage behaviour: stage 1 refreshes ads on foreground tiles, stages 1 to 3 pick a
    /// vertical offset, stages 1 to 4 pick a height cap, and stage 4 slows parallax to 0.4.
    /// </summary>
    public int stage;
    public Transform skyTile;
    Transform skyTile1Transform;
    Transform skyTile2Transform;
    Transform skyTile3Transform;

    public Transform midTile;
    Transform midTile1Transform;
    Transform midTile2Transform;
    Transform midTile3Transform;

    public Transform buildingTile;
    Transform buildingTile1Transform;
    Transform buildingTile2Transform;
    Transform buildingTile3Transform;

    public Transform GlitchyTitle;

    Transform sunAndMoon;

    //List of transforms for spawned buildings and prefabs for spawnable buildings
    List<Transform> spawnedBuildings;
    List<Transform> possibleBuildings;
    SpawnPool spawnPool;

    Transform buildingsHolder;

    Transform playerTransform;
    Vector3 prevPlayerPosition;
    Transform foregroundBuildingHolder;
    Transform MidHolder;
    Transform skyHolder;
    float distanceSinceLastBuilding;
    float nextBuildingDistance;
    int lastBuildingZ;

    /// <summary>
    /// Multiplies all parallax rates; it stays 1 except on stage 4, where it is set only after
    /// Start's 0.1 s delay.
    /// </summary>
    float speedScale = 1f;

    /// <summary>
    /// AddGlitchlyTitles fills this with every glitch sprite on every foreground tile, and the fade
    /// coroutine walks it on each pass.
    /// </summary>
    private List<tk2dSpriteColorTweenHandler> glitchlyTitleList = new List<tk2dSpriteColorTweenHandler>();

    /// <summary>
    /// Everything before the yield runs during the first Start call, so the tile and holder
    /// references exist before the first LateUpdate; only the ad refresh and the stage 4 slowdown
    /// wait 0.1 s.
    /// </summary>
    IEnumerator Start()
    {
        // Requires an object tagged Player and objects named ForegroundBuildings and Sky;
        // SunAndMoon is optional.
        playerTransform = GameObject.FindWithTag("Player").transform;
        prevPlayerPosition = playerTransform.position;
        foregroundBuildingHolder = GameObject.Find("ForegroundBuildings").transform;
        skyHolder = GameObject.Find("Sky").transform;
        if (GameObject.Find("SunAndMoon"))
            sunAndMoon = GameObject.Find("SunAndMoon").transform;

        // create empty transforms for each of the cloned objects
        buildingTile1Transform = (Transform)Instantiate(
            buildingTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        buildingTile2Transform = (Transform)Instantiate(
            buildingTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        buildingTile3Transform = (Transform)Instantiate(
            buildingTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        buildingTile1Transform.parent = foregroundBuildingHolder;
        buildingTile2Transform.parent = foregroundBuildingHolder;
        buildingTile3Transform.parent = foregroundBuildingHolder;

        // Tiles are 1.874 wide, so three side by side span 5.622, which is the jump LateUpdate
        // gives a tile that falls behind.
        buildingTile1Transform.localPosition = new Vector3(0, 0, 0);
        buildingTile2Transform.localPosition = new Vector3(1.874f, 0, 0);
        buildingTile3Transform.localPosition = new Vector3(3.748f, 0, 0);

        // Sprites are added to all three tiles before the coroutine starts, so its first pass,
        // which runs immediately, already sees the full list.
        if (GlitchyTitle)
        {
            AddGlitchlyTitles(buildingTile1Transform);
            AddGlitchlyTitles(buildingTile2Transform);
            AddGlitchlyTitles(buildingTile3Transform);

            StartCoroutine(FadeGlitchsInAndOut());
        }

        if (midTile)
        {
            // The mid layer and its holder exist only when a mid tile prefab is set; LateUpdate
            // checks for them before use.
            MidHolder = GameObject.Find("MidBuildings").transform;
            midTile1Transform = (Transform)Instantiate(
                midTile,
                new Vector3(0, 0, 0),
                Quaternion.identity
                );
            midTile2Transform = (Transform)Instantiate(
                midTile,
                new Vector3(0, 0, 0),
                Quaternion.identity
                );
            midTile3Transform = (Transform)Instantiate(
                midTile,
                new Vector3(0, 0, 0),
                Quaternion.identity
                );
            midTile1Transform.parent = MidHolder;
            midTile2Transform.parent = MidHolder;
            midTile3Transform.parent = MidHolder;

            midTile1Transform.localPosition = new Vector3(0, 0, 0);
            midTile2Transform.localPosition = new Vector3(1.874f, 0, 0);
            midTile3Transform.localPosition = new Vector3(3.748f, 0, 0);
        }

        skyTile1Transform = (Transform)Instantiate(
            skyTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        skyTile2Transform = (Transform)Instantiate(
            skyTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        skyTile3Transform = (Transform)Instantiate(
            skyTile,
            new Vector3(0, 0, 0),
            Quaternion.identity
            );
        skyTile1Transform.parent = skyHolder;
        skyTile2Transform.parent = skyHolder;
        skyTile3Transform.parent = skyHolder;

        // Setting parent keeps the world scale, so local scale is reset to make the sky tiles take
        // on the holder's scale.
        skyTile1Transform.localScale = new Vector3(1, 1, 1);
        skyTile2Transform.localScale = new Vector3(1, 1, 1);
        skyTile3Transform.localScale = new Vector3(1, 1, 1);

        // Sky tiles use the same 1.874 spacing but start half a tile to the left of the building
        // tiles.
        skyTile1Transform.localPosition = new Vector3(-.937f, 0, 0);
        skyTile2Transform.localPosition = new Vector3(.937f, 0, 0);
        skyTile3Transform.localPosition = new Vector3(2.811f, 0, 0);

        distanceSinceLastBuilding = 0;
        nextBuildingDistance = 2;
        lastBuildingZ = 0;

        yield return new WaitForSeconds(.1f);
        if (stage == 1)
        {
            ((foregroundBuildingControl)buildingTile1Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
            ((foregroundBuildingControl)buildingTile2Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
            ((foregroundBuildingControl)buildingTile3Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
        }
        else if (stage == 4)
            speedScale = .4f;
    }

    private IEnumerator FadeGlitchsInAndOut()
    {
        while (true)
        {
            // Random.Range with ints excludes the maximum, so a burst has 10 to 20 passes.
            int passes = UnityEngine.Random.Range(10, 21);
            for (int pass = 0; pass < passes; pass++)
            {
                float passTime = UnityEngine.Random.Range(0.1f, 0.5f);
                foreach (var glitchTitle in glitchlyTitleList)
                {
                    // Each sprite has an even chance per pass to be sent toward the opposite end;
                    // any alpha other than exactly 1, including one still mid-tween, targets 1.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                        if (glitchTitle.AlphaColor == 1)
                            HOTween.To(glitchTitle, passTime, "AlphaColor", 0f);
                        else
                            HOTween.To(glitchTitle, passTime, "AlphaColor", 1f);
                }

                // Waiting out the pass duration lets this pass's tweens finish before the next
                // pass starts new ones.
                yield return new WaitForSeconds(passTime);
            }

            //make sure everything is dead
            float killTime = UnityEngine.Random.Range(0.05f, 0.3f);
            foreach (var glitchTitle in glitchlyTitleList)
            {
                HOTween.To(glitchTitle, killTime, "AlphaColor", 0f);
            }

            yield return new WaitForSeconds(UnityEngine.Random.Range(5f,10f));
        }
    }

    /// <summary>
    /// Scatters glitch sprites over one foreground tile on a grid stepping 0.4 from -0.6 in x and
    /// y. Each sprite is jittered by up to 0.1, set slightly off the tile in z, given one of
    /// GlitchFX_01 to GlitchFX_04 at random, and registered for fading.
    /// </summary>
    private void AddGlitchlyTitles(Transform parentTitle)
    {
        Transform glitch = null;
        for (float x = -.6f; x < .6f; x += .4f)
        {
            for (float y = -.6f; y < .6f; y += .4f)
            {
                glitch = (Transform)Instantiate(GlitchyTitle);
                glitch.parent = parentTitle;
                glitch.localPosition = new Vector3(x + UnityEngine.Random.Range(-0.1f, 0.1f), y + UnityEngine.Random.Range(-0.1f, 0.1f), -.05f);
                ((tk2dSprite)glitch.GetComponent(typeof(tk2dSprite))).SetSprite("GlitchFX_0" + UnityEngine.Random.Range(1, 5));
                glitchlyTitleList.Add(new tk2dSpriteColorTweenHandler((tk2dSprite)glitch.GetComponent(typeof(tk2dSprite))));
            }
        }
    }

    void LateUpdate()
    {
        // The else-if chain moves at most one tile per frame. A tile whose world x drops below 3
        // jumps 5.622 ahead, landing one spacing after the other two; for example, tiles at 2.9,
        // 4.774 and 6.648 put the first at 8.522.
        if (buildingTile1Transform.position.x < 3)
        {
            buildingTile1Transform.position = new Vector3(buildingTile1Transform.position.x + 5.622f, buildingTile1Transform.position.y, buildingTile1Transform.position.z);
            // On stage 1 a tile that has just jumped ahead gets fresh ads.
            if (stage == 1)
                ((foregroundBuildingControl)buildingTile1Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
        }
        else if (buildingTile2Transform.position.x < 3)
        {
            buildingTile2Transform.position = new Vector3(buildingTile2Transform.position.x + 5.622f, buildingTile2Transform.position.y, buildingTile2Transform.position.z);
            if (stage == 1)
                ((foregroundBuildingControl)buildingTile2Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
        }
        else if (buildingTile3Transform.position.x < 3)
        {
            buildingTile3Transform.position = new Vector3(buildingTile3Transform.position.x + 5.622f, buildingTile3Transform.position.y, buildingTile3Transform.position.z);
            if (stage == 1)
                ((foregroundBuildingControl)buildingTile3Transform.GetComponent(typeof(foregroundBuildingControl))).setNewAds();
        }

        // Only the first mid tile is checked, since all three are created together.
        if (midTile1Transform)
            if (midTile1Transform.position.x < 3)
            {
                midTile1Transform.position = new Vector3(midTile1Transform.position.x + 5.622f, midTile1Transform.position.y, midTile1Transform.position.z);

            }
            else if (midTile2Transform.position.x < 3)
            {
                midTile2Transform.position = new Vector3(midTile2Transform.position.x + 5.622f, midTile2Transform.position.y, midTile2Transform.position.z);
            }
            else if (midTile3Transform.position.x < 3)
            {
                midTile3Transform.position = new Vector3(midTile3Transform.position.x + 5.622f, midTile3Transform.position.y, midTile3Transform.position.z);
            }

        if (skyTile1Transform.position.x < 3)
        {
            skyTile1Transform.position = new Vector3(skyTile1Transform.position.x + 5.622f, skyTile1Transform.position.y, skyTile1Transform.position.z);
        }
        else if (skyTile2Transform.position.x < 3)
        {
            skyTile2Transform.position = new Vector3(skyTile2Transform.position.x + 5.622f, skyTile2Transform.position.y, skyTile2Transform.position.z);
        }
        else if (skyTile3Transform.position.x < 3)
        {
            skyTile3Transform.position = new Vector3(skyTile3Transform.position.x + 5.622f, skyTile3Transform.position.y, skyTile3Transform.position.z);
        }

        // The frame delta moves the sky and mid layers step by step, while the foreground is
        // placed directly from the current position.
        Vector3 curPlayerPosition = playerTransform.position;
        Vector3 playerMovementVector = curPlayerPosition - prevPlayerPosition;
        prevPlayerPosition = curPlayerPosition;

        if (playerMovementVector.x != 0)
        {
            // Sky moves 0.01 and mid 0.02 per unit of player x, opposite to the player, so the sky
            // lags most; a 10 unit step right shifts them by -0.1 and -0.2.
            skyHolder.position = new Vector3(skyHolder.position.x - (playerMovementVector.x * .01f * speedScale), skyHolder.position.y, skyHolder.position.z); ;
        }

        if (MidHolder && playerMovementVector.x != 0)
        {
            MidHolder.position = new Vector3(MidHolder.position.x - (playerMovementVector.x * .02f * speedScale), MidHolder.position.y, MidHolder.position.z); ;
        }

        // The foreground also reacts to vertical motion; its offsets are 0.13, 0.7 and 1.25 for
        // stages 1 to 3, and 0 otherwise.
        if (playerMovementVector.x != 0 || playerMovementVector.y != 0)
        {
            float yoffset = 0f;
            if (stage == 1)
                yoffset = .13f;
            else if (stage == 2)
                yoffset = .7f;
            else if (stage == 3)
                yoffset = 1.25f;

            // All three player axes are scaled, z included. For example, on stage 2 a player at
            // (100, 5, 0) gives (-3, 0.55, 0), which the stage 2 cap lowers to (-3, 0, 0).
            foregroundBuildingHolder.position = new Vector3(0, yoffset, 0) + curPlayerPosition * -0.03f * speedScale;
            
            // Each stage caps the holder's height at its own ceiling; lower values pass unchanged.
            if (stage == 1)
            {
                if (foregroundBuildingHolder.position.y > -.6f)  {
                    foregroundBuildingHolder.position = new Vector3(foregroundBuildingHolder.position.x, -.6f, foregroundBuildingHolder.position.z);
                }
            }
            else if (stage == 2)
            {
                if (foregroundBuildingHolder.position.y > 0)
                {
                    foregroundBuildingHolder.position = new Vector3(foregroundBuildingHolder.position.x, 0, foregroundBuildingHolder.position.z);
                }
            }
            else if (stage == 3)
            {
                if (foregroundBuildingHolder.position.y > .2f)
                {
                    foregroundBuildingHolder.position = new Vector3(foregroundBuildingHolder.position.x, .2f, foregroundBuildingHolder.position.z);
                }
            }
            else if (stage == 4)
            {
                if (foregroundBuildingHolder.position.y > -.2f)
                {
                    foregroundBuildingHolder.position = new Vector3(foregroundBuildingHolder.position.x, -.2f, foregroundBuildingHolder.position.z);
                }
            }
        }

        if (sunAndMoon)
        {
            // The sun and moon drift left by 1 for every 1000 units of player x, starting from
            // 0.75; at player x 250 they sit at 0.5.
            sunAndMoon.localPosition = new Vector3((.75f - (curPlayerPosition.x) / 1000f), sunAndMoon.localPosition.y, sunAndMoon.localPosition.z);
        }
    }
}
