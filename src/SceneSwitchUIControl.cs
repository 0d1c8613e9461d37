/*
 * Keeps one copy of this object across scene loads: the first to wake persists and sets a static
 * flag, and every later copy destroys itself.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SceneSwitchUIControl : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    private static bool created;

    public SceneSwitchUIControl()
    {
    }

    static SceneSwitchUIControl()
    {
    }

    public virtual void Awake()
    {
        if (!created)
        {
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
