/*
 * Serializable pairing of SmoothMoves animation clips with trigger frame arrays.
 */
using UnityEngine;
using SmoothMoves;

[System.Serializable]
public class BinjaAmination
{
    public AnimationClipSM_Lite[] mAnimationClips;
    public TriggerFrame[] triggerFrames;
}
