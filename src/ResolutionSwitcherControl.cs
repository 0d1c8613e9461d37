/*
 * Swaps the resolution-dependent art for the level being entered, fetching any missing pieces as
 * asset bundles. swapAssets picks a resolution tier from the screen size and reads a text list of
 * bundle versions. It then builds three lists of asset names from the level name and PlayerPrefs
 * values. It hands them to doSwapSM, doSwapNGUI and doSwapTK2D, which fill SmoothMoves materials,
 * NGUI atlas replacements and 2D Toolkit atlas materials. The loaders share loadedBundles as a
 * cache, fetch through download and getVersion, and each counts loadCount down once per name;
 * Update sets done when that count reaches zero after swapAssets has begun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class ResolutionSwitcherControl : MonoBehaviour
{
    /// <summary>
    /// Static, so bundles fetched for one level stay in this list across scene loads and across
    /// instances. swapAssets empties it only when the level changes, and getIfLoaded reuses its
    /// entries instead of downloading again.
    /// </summary>
    [System.NonSerialized]
    public static List<LoadedBundle> loadedBundles;

    private bool swapBravomanAtlas;
    /// <summary>
    /// Set by swapAssets to "_SD", "_HD" or "_Default". It filters the bundle list, forms the file
    /// names in download and picks the material folder in doSwapTK2D, so swapAssets must run before
    /// the loaders.
    /// </summary>
    private string resolutionSuffix;
    /// <summary>
    /// Base names of SmoothMoves materials for surface levels. swapAssets pushes the level's and
    /// the player's names onto this same array, and smLoad then refers to it rather than to a copy.
    /// </summary>
    private UnityScript.Lang.Array boneAnimationMaterialOverwaterMapping = new UnityScript.Lang.Array(new object[] { "Binja Sprites Atlas", "Grapple_Pt_Ani", "Lotteryman" });
    private UnityScript.Lang.Array boneAnimationMaterialUnderwaterMapping = new UnityScript.Lang.Array(new object[] { "Swimmer Binja", "Torpedo Binja", "UW Effects Animations", "Mine Binja", "Water Bomber" });
    private UnityScript.Lang.Array smLoad;
    private UnityScript.Lang.Array nguiLoad;
    private bool endingCutscenes;
    private bool introCutscenes;
    private bool antiBravomanCharAtlas;
    /// <summary>
    /// Number of queued names still to be processed. swapAssets sets it before starting the
    /// loaders, and each loader subtracts one per name, whether that name was already present,
    /// newly loaded or failed.
    /// </summary>
    private int loadCount;
    /// <summary>
    /// Turns true once every queued name is processed; no code here sets it back to false.
    /// </summary>
    public bool done;
    private bool awake;
    public TextAsset assetBundleListIOS;
    public TextAsset assetBundleListAndroid;
    /// <summary>
    /// Entries parsed from the bundle list, each holding a name with the suffix and ".unity3d" and
    /// a version. swapAssets appends to it on every call, and getVersion returns the first match.
    /// </summary>
    public List<BravomanAssetBundle> assetBundles = new List<BravomanAssetBundle>();

    /// <summary>
    /// The awake check keeps done false before swapAssets runs, since loadCount starts at zero.
    /// Update runs between frames, so it never sees loadCount dip to zero in the middle of
    /// swapAssets before a later += raises it again.
    /// </summary>
    public virtual void Update()
    {
        if (!done && awake && loadCount == 0)
        {
            done = true;
        }
    }

    /// <summary>
    /// For surface, underwater and space levels, it yields on each loader in turn, so the loaders
    /// run one after another and swapAssets ends after the last. For other levels, it starts the
    /// loaders without waiting and returns at once. loadedLevel matters only when it equals
    /// "Initilization", which forces the home screen lists.
    /// </summary>
    public virtual IEnumerator swapAssets(string loadedLevel)
    {
        UnityScript.Lang.Array list;
        // The list is always read from the Android text asset, which matches the "android/" folder
        // in the address built by download.
        var file = assetBundleListAndroid;
        var levelToLoad = PlayerPrefs.GetString("levelToLoad");

        //unload all existing bundles if they don't match the level to load
        if (loadedBundles != null && loadedBundles.Count > 0 && PlayerPrefs.GetString("previousLevel") != levelToLoad)
        {
            // This runs only when bundles are cached and the stored previous level differs from
            // the requested one; the stored value is written only here. Unload(true) also destroys
            // the objects loaded from each bundle. Unused assets are then released and a
            // collection is forced before the cache starts empty. Otherwise a missing cache is
            // created, or an existing one is kept so its bundles are reused.
            PlayerPrefs.SetString("previousLevel", levelToLoad);
            foreach (LoadedBundle lb in loadedBundles)
            {
                if (lb != null)
                    lb.bundle.Unload(true);
            }
            Resources.UnloadUnusedAssets();
            GC.Collect();
            loadedBundles = new List<LoadedBundle>();
        }
        //if nothing loaded yet, start with a clean list
        else if (loadedBundles == null)
            loadedBundles = new List<LoadedBundle>();
        else
            print("preloaded bundles!");

        // Tier examples: a 2048-wide screen gives 4; a 1280x720 screen passes both HD tests and
        // gives 2; a 960x540 screen fails the height test, because 540 is not above 540, and gives
        // 1.
        var HDResolutionWidth = 960;
        var definitionResolutionWidth = 2048;
        var resolution = 4;
        if (Screen.width >= definitionResolutionWidth) {
            resolution = 4;
        }
        else if (Screen.width >= HDResolutionWidth && Screen.height > 540) {
            resolution = 2;
        } else {
            resolution = 1;
        }

        // A device whose model string contains this name is forced to the lowest tier, whatever
        // its screen size.
        if (SystemInfo.deviceModel.Contains("Kindle Fire"))
            resolution = 1;
        // A limit of zero makes Unity use full-resolution textures, so only the tier decides
        // texture size.
        QualitySettings.masterTextureLimit = 0;
        // Tiers 1, 2 and 4 map to the 2D Toolkit platforms "1x", "2x" and "4x" and to the suffixes
        // "_SD", "_HD" and "_Default". doSwapTK2D reads material folders tagged @1x, @2x and @4x
        // to match.
        if (resolution == 1)	{
            tk2dSystem.CurrentPlatform = "1x";
            resolutionSuffix = "_SD";
        } else if (resolution == 2)	{
            tk2dSystem.CurrentPlatform = "2x";
            resolutionSuffix = "_HD";
        } else if (resolution == 4)	{
            tk2dSystem.CurrentPlatform = "4x";
            resolutionSuffix = "_Default";
        }

        // Everything up to the first yield runs in the same frame, so loadCount is set before
        // Update can look at it.
        awake = true;

        //forcibly load the home screen if no level was passed
        if (String.IsNullOrEmpty(levelToLoad) || loadedLevel == "Initilization")
            levelToLoad = "HomeScene";
        // Each entry names both a Resources asset and a downloadable bundle, and the loaders use
        // the same string for the asset inside the bundle.
        var staticAtlasTextures = new UnityScript.Lang.Array(new object[] { "GameUI" });
        var staticTk2dAtlasTextures = new UnityScript.Lang.Array(new object[] { "GameUI" });
        var titleTextures = new UnityScript.Lang.Array(new object[] { "TitleScreen",	"StageSelectorAtlas" });
        var introCutscenes_CharAtlas = new UnityScript.Lang.Array(new object[] { "introCutscene_Char",
                                        "introCutscene_Panel1",
                                        "introCutscene_Panel2",
                                        "introCutscene_Panel3" });
        var introCutscenes = new UnityScript.Lang.Array(new object[] { "IntroCutscene_Bravomaster",
                                        "IntroCutscene_BravomasterBackground" });
        var endingCutscenes_AlphamanCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Alphaman" });
        var endingCutscenes_AntiBravomanCharAtlasBG = new UnityScript.Lang.Array(new object[] { "endingCutscenes_AntiBravoman_BG" });
        var endingCutscenes_AntiBravomanCharAtlasChar = new UnityScript.Lang.Array(new object[] { "endingCutscenes_AntiBravoman_Char" });
        var endingCutscenes_BravemanCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Braveman" });
        var endingCutscenes_BravomanCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Bravoman" });
        var endingCutscenes_WayaHimeCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_WayaHime" });
        var endingCutscenes_BravowomanCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Bravowoman" });
        var endingCutscenes_Panel1CharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Panel1" });
        var endingCutscenes_BravomasterCharAtlas = new UnityScript.Lang.Array(new object[] { "endingCutscenes_Bravomaster" });
        var overwaterTextures = new UnityScript.Lang.Array(new object[] { "OverwaterEffects SpriteCollection",
                                        "OverwaterBackground SpriteCollection",
                                        "DialogPortraitCom",
                                        "DialogBacking",
                                        "BossPortraitBJ SpriteCollection" });
        var overwaterStage2Textures = new UnityScript.Lang.Array(new object[] { "OverwaterEffects SpriteCollection",
                                        "OverwaterBackground Stage2 SpriteCollection",
                                        "DialogPortraitCom",
                                        "DialogBacking",
                                        "BossPortraitPD SpriteCollection" });
        var overwaterStage3Textures = new UnityScript.Lang.Array(new object[] { "OverwaterEffects SpriteCollection",
                                        "OverwaterBackground Stage3 SpriteCollection",
                                        "DialogPortraitCom",
                                        "DialogBacking",
                                        "BossPortraitDRB SpriteCollection" });
        var overwaterStage4Textures = new UnityScript.Lang.Array(new object[] { "OverwaterEffects SpriteCollection",
                                        "OverwaterBackground Stage4 SpriteCollection",
                                        "DialogPortraitBMASTER",
                                        "DialogBacking",
                                        "BossPortraitZulu" });
        var underwaterTextures = new UnityScript.Lang.Array(new object[] { "UnderwaterBackground SpriteCollection",
                                  "DialogPortraitCom",
                                  "DialogBacking",
                                  "BossPortraitWB1 SpriteCollection",
                                  "UnderwaterEffects SpriteCollection" });
        var underwaterTextures2 = new UnityScript.Lang.Array(new object[] { "UnderwaterBackground SpriteCollection2",
                                  "DialogPortraitCom",
                                  "DialogBacking",
                                  "BossPortraitWB1 SpriteCollection",
                                  "UnderwaterEffects SpriteCollection" });
        var underwaterTextures3 = new UnityScript.Lang.Array(new object[] { "UnderwaterBackground SpriteCollection3",
                                  "DialogPortraitCom",
                                  "DialogBacking",
                                  "BossPortraitWB1 SpriteCollection",
                                  "UnderwaterEffects SpriteCollection" });
        var space = new UnityScript.Lang.Array(new object[] { "SpaceSpriteCollection", "BossPortraitZulu" });
        var bonusCutscenes = new UnityScript.Lang.Array(new object[] { "BonusCutScene", "TitleScreen" });

        bool swapBravomanAtlas = false;
        endingCutscenes = false;
        this.introCutscenes = false;
        antiBravomanCharAtlas = false;

        //load link of file of bundles to load
        var bundleListLines = file.text.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);

        //filter out assets to see if we need to load them
        foreach (string line in bundleListLines)
        {
            // Each line reads "version/name". For example, "3/GameUI_HD.unity3d" gives name
            // "GameUI_HD.unity3d" and version 3. A line without a slash makes the [1] index throw.
            var bundle = new BravomanAssetBundle();
            bundle.name = line.Split('/')[1];
            bundle.version = UnityBuiltins.parseInt(line.Split('/')[0]);
            // Keeps only bundles for the current tier, so "GameUI_SD.unity3d" is dropped when the
            // suffix is "_HD".
            if (line.Contains(resolutionSuffix))
                assetBundles.Add(bundle);
        }

        list = new UnityScript.Lang.Array();

        // On surface levels, the level number picks a background set and a boss material, and
        // ActivatedPlayer picks the player's material and dialog portrait. A value of 6 adds two
        // materials and no portrait; values outside 0 to 6 add nothing.
        if (levelToLoad.Contains("GameScene"))
        {
            if (levelToLoad.Contains("GameScene 1"))	{
                boneAnimationMaterialOverwaterMapping.Push("Benjamin");
                list = list.Concat(overwaterTextures);
            }
            else if (levelToLoad.Contains("GameScene 2"))  {
                boneAnimationMaterialOverwaterMapping.Push("PistolDaimyo");
                list = list.Concat(overwaterStage2Textures);
            }
            else if (levelToLoad.Contains("GameScene 3"))  {
                boneAnimationMaterialOverwaterMapping.Push("BinjaMachine");
                list = list.Concat(overwaterStage3Textures);
            }
            else if (levelToLoad.Contains("GameScene 4"))  {
                boneAnimationMaterialOverwaterMapping.Push("Zulu Ground Atlas");
                list = list.Concat(overwaterStage4Textures);
            }

            var activePlayer = PlayerPrefs.GetInt("ActivatedPlayer");
            if (activePlayer == 4)  {
                boneAnimationMaterialOverwaterMapping.Push("Alphaman Atlas");
                list.Push("DialogPortraitAM");
            }
            else if (activePlayer == 5) {
                boneAnimationMaterialOverwaterMapping.Push("AntiBravoMan");
                list.Push("DialogPortraitABM");
            }
            else if (activePlayer == 2) {
                boneAnimationMaterialOverwaterMapping.Push("Braveman Atlas");
                list.Push("DialogPortraitBRM");
            }
            else if (activePlayer == 0) {
                boneAnimationMaterialOverwaterMapping.Push("Bravoman Atlas");
                list.Push("DialogPortraitBM");
            }
            else if (activePlayer == 1) {
                boneAnimationMaterialOverwaterMapping.Push("Bravowoman Atlas");
                list.Push("DialogPortraitBWM");
            }
            else if (activePlayer == 3) {
                boneAnimationMaterialOverwaterMapping.Push("WayaHime Atlas");
                list.Push("DialogPortraitWH");
            }
            else if (activePlayer == 6) {
                boneAnimationMaterialOverwaterMapping.Push("Bravomaster");
                boneAnimationMaterialOverwaterMapping.Push("Attack Bomber Atlas");
            }
            smLoad = boneAnimationMaterialOverwaterMapping;
            nguiLoad = staticAtlasTextures;
            // The count covers all three lists before any loader starts. Each yield then waits for
            // one loader to finish before the next begins.
            loadCount = list.length + smLoad.length + nguiLoad.length;
            yield return StartCoroutine(doSwapSM(smLoad));
            yield return StartCoroutine(doSwapNGUI(nguiLoad));
            yield return StartCoroutine(doSwapTK2D(list));
        }

        else if (levelToLoad == "Underwater" || levelToLoad == "underwater" || levelToLoad =="SpaceScene")
        {
            // These level names are compared exactly, unlike the Contains tests used elsewhere.
            // The player choices mirror the surface branch but pick submarine and space materials.
            var activePlayer = PlayerPrefs.GetInt("ActivatedPlayer");
            if (activePlayer == 4)  {
                boneAnimationMaterialUnderwaterMapping.Push("Alpha Submarine");
                list.Push("DialogPortraitAM");
            }
            else if (activePlayer == 5)	{
                boneAnimationMaterialUnderwaterMapping.Push("Antibravoman Submarine");
                list.Push("DialogPortraitABM");
            }
            else if (activePlayer == 2) {
                boneAnimationMaterialUnderwaterMapping.Push("Braveman Submarine");
                list.Push("DialogPortraitBRM");
            }
            else if (activePlayer == 0) {
                boneAnimationMaterialUnderwaterMapping.Push("Bravoman Submarine");
                list.Push("DialogPortraitBM");
            }
            else if (activePlayer == 1) {
                boneAnimationMaterialUnderwaterMapping.Push("Bravowoman Submarine");
                list.Push("DialogPortraitBWM");
            }
            else if (activePlayer == 3) {
                boneAnimationMaterialUnderwaterMapping.Push("WayaHime Submarine");
                list.Push("DialogPortraitWH");
            }

            else if (activePlayer == 6) {
                boneAnimationMaterialUnderwaterMapping.Push("BMSTR Space Atlas");
                boneAnimationMaterialUnderwaterMapping.Push("Zulu Space Atlas");
                boneAnimationMaterialUnderwaterMapping.Push("Mini Zulu Atlas");
            }

            // CurrentLevel 0 and 1 share the first underwater set, and 4 loads the space set.
            // Other values add no background names, which leaves only the portrait.
            var currentLevel = PlayerPrefs.GetInt("CurrentLevel");
            if (currentLevel == 0 || currentLevel == 1)
                list = list.Concat(underwaterTextures);
            else if (currentLevel == 2)
                list = list.Concat(underwaterTextures2);
            else if (currentLevel == 3)
                list = list.Concat(underwaterTextures3);
            else if (currentLevel == 4)
                list = list.Concat(space);

            smLoad = boneAnimationMaterialUnderwaterMapping;
            nguiLoad = staticTk2dAtlasTextures;
            loadCount = list.length + smLoad.length + nguiLoad.length;
            // Same three loaders as the surface branch, but here the 2D Toolkit list goes first.
            yield return StartCoroutine(doSwapTK2D(list));
            yield return StartCoroutine(doSwapSM(smLoad));
            yield return StartCoroutine(doSwapNGUI(nguiLoad));
        }

        else
        {
            // None of these loaders is awaited, so done relies on loadCount alone. The Contains
            // tests run in order and the first hit wins. That is why "BMSTR Intro Cutscenes" is
            // tested before "Intro" and "AntiBravoman" before "Bravoman": each shorter name also
            // occurs inside the longer one.
            if (levelToLoad.Contains("HomeScene"))   {
                nguiLoad = titleTextures;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("BMSTR Intro Cutscenes"))    {
                this.introCutscenes = true;
                nguiLoad = introCutscenes;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Intro"))    {
                this.introCutscenes = true;
                nguiLoad = introCutscenes_CharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Alphaman")) {
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_AlphamanCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("AntiBravoman")) {
                // This ending needs a second character atlas, so it also sets the flag that queues
                // that atlas below.
                swapBravomanAtlas = true;
                endingCutscenes = true;
                antiBravomanCharAtlas = true;
                nguiLoad = endingCutscenes_AntiBravomanCharAtlasBG;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Braveman"))	{
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_BravemanCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Bravoman"))	{
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_BravomanCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("WayaHime"))	{
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_WayaHimeCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Bravowoman"))	{
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_BravowomanCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("Epilogue Cutscenes"))	{
                print("!!");
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = bonusCutscenes;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad.Contains("BMSTR Cutscenes")) {
                swapBravomanAtlas = true;
                endingCutscenes = true;
                nguiLoad = endingCutscenes_BravomasterCharAtlas;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            else if (levelToLoad == "Parts menu")	{
                nguiLoad = titleTextures;
                loadCount = nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }

            // The count is raised with += because the branch above has already counted its own
            // list, and these loaders run alongside it. For an AntiBravoman level, this gives
            // three NGUI loads (background, shared panel and character), counted 1 + 1 + 1.
            if (swapBravomanAtlas)  {
                nguiLoad = endingCutscenes_Panel1CharAtlas;
                loadCount += nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
            if (antiBravomanCharAtlas)  {
                nguiLoad = endingCutscenes_AntiBravomanCharAtlasChar;
                loadCount += nguiLoad.length;
                StartCoroutine(doSwapNGUI(nguiLoad));
            }
        }
    }

    /// <summary>
    /// Returns the boxed version of the first entry whose name equals the full file name, or null
    /// when none matches; download casts the result to int.
    /// </summary>
    private object getVersion(object name)
    {
        foreach (BravomanAssetBundle a in assetBundles)   {
            if (Equals(a.name, name))
                return a.version;
        }

        return null;
    }

    /// <summary>
    /// Loads the material "SmoothMoves/&lt;name&gt;" from Resources, which must exist. A material
    /// that already has a texture is skipped and only counted. Otherwise the bundle comes from the
    /// cache or from a download, and its texture of the same name becomes the material's main
    /// texture.
    /// </summary>
    private IEnumerator doSwapSM(UnityScript.Lang.Array list)
    {
        WWW www = null;
        for (var i = 0; i < list.length; i++)   {
            var m = (Material)Resources.Load("SmoothMoves/" + list[i], typeof(Material));
            // A texture destroyed by Unload(true) after a level change tests as missing here, so
            // it is fetched again.
            if (!m.mainTexture) {
                AssetBundle assetBundle = getIfLoaded(list[i]);
                if (!assetBundle)   {
                    www = download((string)list[i]);
                    // Suspends the coroutine until the request completes. The bundle is taken from
                    // the request before the request is disposed.
                    yield return www;
                    assetBundle = www.assetBundle;
                    www.Dispose();
                    // A bundle that could not be fetched is not kept, and its art stays blank.
                    if (!assetBundle) { loadCount--; continue; }
                    var loadedBundle = new LoadedBundle();
                    loadedBundle.name = (string)list[i];
                    loadedBundle.bundle = assetBundle;
                    loadedBundles.Add(loadedBundle);
                }
                var t = (Texture)assetBundle.Load((string)list[i], typeof(Texture));
                m.mainTexture = t;
                assetBundle = null;
                m = null;
                t = null;
            }
            // One decrement per name, whether it was already textured or newly loaded. The failure
            // path does its own decrement because continue skips this line.
            loadCount--;
        }
    }

    /// <summary>
    /// Linear search by exact name over the static cache, returning null when the name is absent.
    /// loadedBundles must already exist, and swapAssets makes sure it does.
    /// </summary>
    public virtual AssetBundle getIfLoaded(object name)
    {
        foreach (LoadedBundle a in loadedBundles) {
            if (Equals(a.name, name))
                return a.bundle;
        }

        return null;
    }

    /// <summary>
    /// Builds the address from the server base, the "android/" folder, the version and the name
    /// with spaces escaped. For example, "OverwaterEffects SpriteCollection" at "_HD" with version
    /// 3 becomes ".../android/3/OverwaterEffects%20SpriteCollection_HD.unity3d".
    /// </summary>
    public virtual WWW download(String bundleName)
    {
        WWW bundle = null;

        var version = (int)getVersion(bundleName + resolutionSuffix + ".unity3d");

        var cdn = BravomanAssetBundle.server + "android/" + version + "/" + bundleName.Replace(" ","%20") + resolutionSuffix  + ".unity3d";
        // Unity caches bundles by address and version, so a known version loads from local
        // storage, and a new number in the list brings a fresh download.
        bundle = WWW.LoadFromCacheOrDownload(cdn, version);

        return bundle;
    }

    /// <summary>
    /// Loads the prefab "NGUI/&lt;name&gt;/&lt;name&gt;_ATLAS", which must hold a UIAtlas. If that
    /// atlas has no replacement yet, the bundle's GameObject named &lt;name&gt; is loaded and its
    /// UIAtlas becomes the replacement. An atlas that already has a replacement is only counted.
    /// </summary>
    private IEnumerator doSwapNGUI(UnityScript.Lang.Array list)
    {
        GameObject atlas;
        WWW www = null;
        for (var i = 0; i < list.length; i++)   {
            atlas = Resources.Load("NGUI/" + list[i] + "/" + list[i] + "_ATLAS", typeof(GameObject)) as GameObject;
            if (!((UIAtlas)atlas.GetComponent(typeof(UIAtlas))).replacement)   {
                AssetBundle assetBundle = getIfLoaded(list[i]);

                if (!assetBundle)   {
                    www = download((string)list[i]);
                        yield return www;
                    assetBundle = www.assetBundle;
                    www.Dispose();
                    if (!assetBundle) { loadCount--; continue; }
                    var loadedBundle = new LoadedBundle();
                    loadedBundle.name = (string)list[i];
                    loadedBundle.bundle = assetBundle;
                    loadedBundles.Add(loadedBundle);
                }
                var replacement = (assetBundle.Load((string)list[i], typeof(GameObject)) as GameObject).GetComponent(typeof(UIAtlas)) as UIAtlas;
                ((UIAtlas)atlas.GetComponent(typeof(UIAtlas))).replacement = replacement;
                atlas = null;
                replacement = null;
            }
            loadCount--;
        }
    }

    /// <summary>
    /// Follows the same flow as doSwapSM, but for 2D Toolkit atlas materials whose path depends on
    /// the suffix. For example, "DialogBacking" at "_HD" gives "2D Toolkit/DialogBacking
    /// Data/DialogBacking@2x Data/atlas0 material".
    /// </summary>
    public virtual IEnumerator doSwapTK2D(UnityScript.Lang.Array list)
    {
        WWW www = null;
        for (var i = 0; i < list.length; i++)   {
            Material m = null;
            if (resolutionSuffix == "_Default")
                m = Resources.Load("2D Toolkit/" + list[i] + " Data/" + list[i] + "@4x Data/atlas0 material", typeof(Material)) as Material;
            else if (resolutionSuffix == "_HD")
                m = Resources.Load("2D Toolkit/" + list[i] + " Data/" + list[i] + "@2x Data/atlas0 material", typeof(Material)) as Material;
            else if (resolutionSuffix == "_SD")
                m = Resources.Load("2D Toolkit/" + list[i] + " Data/" + list[i] + "@1x Data/atlas0 material", typeof(Material)) as Material;

            // Only a material without a texture triggers a lookup, so later calls at the same tier
            // skip names whose textures are still assigned.
            if (!m.mainTexture) {
                AssetBundle assetBundle = getIfLoaded(list[i]);
                if (!assetBundle)   {
                        www = download((string)list[i]);
                        yield return www;
                    assetBundle = www.assetBundle;
                    www.Dispose();
                    if (!assetBundle) { loadCount--; continue; }
                    var loadedBundle = new LoadedBundle();
                    loadedBundle.name = (string)list[i];
                    loadedBundle.bundle = assetBundle;
                    loadedBundles.Add(loadedBundle);
                }
                var t = (Texture)assetBundle.Load((string)list[i], typeof(Texture));
                m.mainTexture = t;
                assetBundle = null;
                m = null;
                t = null;
            }
            loadCount--;
        }
    }
}
