/*
 * Holds per-part counts for the current run in static state, keyed by every BinjaPartsType value.
 * Init fills each key with zero once, and CommitParts adds the counts to totals stored in
 * PlayerPrefs and then zeroes them again. Init has to run before anything reads partCount, since
 * the dictionary indexer throws on a missing key.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SharedState : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static bool Initialized;

    public SharedState()
    {
    }

    [NonSerialized]
    public static System.Collections.Generic.Dictionary<BinjaPartsType, int> partCount = new System.Collections.Generic.Dictionary<BinjaPartsType, int>();

    public static void Init()
    {
        UnityEngine.MonoBehaviour.print("SHARED STATE INIT");
        // The message prints on every call, but the early return keeps counts already gathered
        // from being reset.
        if (Initialized) return;
        foreach (BinjaPartsType partType in System.Enum.GetValues(typeof(BinjaPartsType))) partCount[partType] = 0;
        Initialized = true;
    }

    public static void CommitParts()
    {
        if (!Initialized) return;
        foreach (BinjaPartsType partType in System.Enum.GetValues(typeof(BinjaPartsType)))
        {
            string key = "PartCount" + partType.ToString();
            int storedCount = UnityEngine.PlayerPrefs.GetInt(key);
            UnityEngine.PlayerPrefs.SetInt(key, storedCount + partCount[partType]);
        }

        foreach (BinjaPartsType partType in System.Enum.GetValues(typeof(BinjaPartsType))) partCount[partType] = 0;
    }

    public virtual void Main()
    {
    }
}
