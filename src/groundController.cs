using System;

[Serializable]
public class groundController : UnityEngine.MonoBehaviour
{
    public System.Collections.Generic.List<UnityEngine.Transform> rippleTiles;
    public System.Collections.Generic.List<UnityEngine.Transform> lightGroundTiles;
    public System.Collections.Generic.List<UnityEngine.Transform> darkGroundTiles;
    private UnderwaterPlayerControl playerControl;
    public groundController() : base()
    {
    }
    public virtual void Start()
    {
        this.playerControl =
            ((UnderwaterPlayerControl)(UnityEngine.GameObject.Find("Player").GetComponent(typeof(UnderwaterPlayerControl))));
    }
    public virtual void Update()
    {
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
        if (this.rippleTiles[0].localPosition.y < -10)
        {
            float n = this.rippleTiles[1].localPosition.y + 5;
            UnityEngine.Vector3 v1 = this.rippleTiles[0].localPosition;
            v1.y = n;
            this.rippleTiles[0].localPosition = v1;
        }
        else
        {
            if (this.rippleTiles[1].localPosition.y < -10)
            {
                float n1 = this.rippleTiles[0].localPosition.y + 5;
                UnityEngine.Vector3 v2 = this.rippleTiles[1].localPosition;
                v2.y = n1;
                this.rippleTiles[1].localPosition = v2;
            }
        }
        if (this.darkGroundTiles[0].localPosition.y > 0)
        {
            float n2 = this.darkGroundTiles[1].localPosition.y - 5;
            UnityEngine.Vector3 v3 = this.darkGroundTiles[0].localPosition;
            v3.y = n2;
            this.darkGroundTiles[0].localPosition = v3;
        }
        else
        {
            if (this.darkGroundTiles[1].localPosition.y > 0)
            {
                float n3 = this.darkGroundTiles[0].localPosition.y - 5;
                UnityEngine.Vector3 v4 = this.darkGroundTiles[1].localPosition;
                v4.y = n3;
                this.darkGroundTiles[1].localPosition = v4;
            }
        }
        if (this.lightGroundTiles[0].localPosition.y < -10)
        {
            float n4 = this.lightGroundTiles[1].localPosition.y + 5;
            UnityEngine.Vector3 v5 = this.lightGroundTiles[0].localPosition;
            v5.y = n4;
            this.lightGroundTiles[0].localPosition = v5;
        }
        else
        {
            if (this.lightGroundTiles[1].localPosition.y < -10)
            {
                float n5 = this.lightGroundTiles[0].localPosition.y + 5;
                UnityEngine.Vector3 v6 = this.lightGroundTiles[1].localPosition;
                v6.y = n5;
                this.lightGroundTiles[1].localPosition = v6;
            }
        }
        float n6 = this.rippleTiles[0].localPosition.y - 0.4f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v7 = this.rippleTiles[0].localPosition;
        v7.y = n6;
        this.rippleTiles[0].localPosition = v7;
        float n7 = this.rippleTiles[1].localPosition.y - 0.4f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v8 = this.rippleTiles[1].localPosition;
        v8.y = n7;
        this.rippleTiles[1].localPosition = v8;
        float n8 = this.darkGroundTiles[0].localPosition.y + 0.06f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v9 = this.darkGroundTiles[0].localPosition;
        v9.y = n8;
        this.darkGroundTiles[0].localPosition = v9;
        float n9 = this.darkGroundTiles[1].localPosition.y + 0.06f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v10 = this.darkGroundTiles[1].localPosition;
        v10.y = n9;
        this.darkGroundTiles[1].localPosition = v10;
        float n10 = this.lightGroundTiles[0].localPosition.y - 0.25f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v11 = this.lightGroundTiles[0].localPosition;
        v11.y = n10;
        this.lightGroundTiles[0].localPosition = v11;
        float n11 = this.lightGroundTiles[1].localPosition.y - 0.25f * elapsedTime * speedMultiplier;
        UnityEngine.Vector3 v12 = this.lightGroundTiles[1].localPosition;
        v12.y = n11;
        this.lightGroundTiles[1].localPosition = v12;
    }
    public virtual void Main()
    {
    }
}
