/*
 * Supplies texture name overrides for the SmoothMoves bone animation build. With binjaColor empty
 * every name passes through unchanged; otherwise the listed body textures get a color suffix, so
 * one rig can show different color variants.
 */
using UnityEngine;
using SmoothMoves;
using System;

[System.Serializable]
public class BinjaBodyGenerator : MonoBehaviour, IBoneAnimationOverriderOnBuild
{
	public string binjaColor;

	public virtual string OverrideTexture(string textureName)
	{
		string returnVal;
		if (binjaColor == string.Empty) {
			returnVal = textureName;
		} else {
			// Only these arm, leg, crotch, spine and torso textures are renamed: with color Red,
			// Binja_Leg_3-4_00 becomes Binja_Leg_3-4_00-Red, while any name not listed comes back
			// unchanged.
			if (textureName == "Binja_Arm_3-4_00" || textureName == "Binja_Arm_3-4_01" || textureName == "Binja_Arm_3-4_02" || textureName == "Binja_Arm_3-4_B00" || textureName == "Binja_Arm_3-4_B01" || textureName == "Binja_Arm_3-4_P00" || textureName == "Binja_Arm_3-4_P01" || textureName == "Binja_Arm_3-4_P02" || textureName == "Binja_BArm_3-4_00" || textureName == "Binja_BArm_3-4_01" || textureName == "Binja_BArm_3-4_02" || textureName == "Binja_BArm_3-4_B00" || textureName == "Binja_BArm_3-4_B01" || textureName == "Binja_BArm_3-4_P00" || textureName == "Binja_BArm_3-4_P01" || textureName == "Binja_BArm_3-4_P02" || textureName == "Binja_BLeg_3-4_00" || textureName == "Binja_BLeg_3-4_01" || textureName == "Binja_BLeg_3-4_02" || textureName == "Binja_BLeg_3-4_03" || textureName == "Binja_BLeg_3-4_R00" || textureName == "Binja_BLeg_3-4_R01" || textureName == "Binja_BLeg_3-4_R02" || textureName == "Binja_Crotch_3-4_00" || textureName == "Binja_Crotch_FV_00" || textureName == "Binja_Leg_3-4_00" || textureName == "Binja_Leg_3-4_01" || textureName == "Binja_Leg_3-4_02" || textureName == "Binja_Leg_3-4_03" || textureName == "Binja_Leg_3-4_R00" || textureName == "Binja_Leg_3-4_R01" || textureName == "Binja_Leg_3-4_R02" || textureName == "Binja_Leg_FV_00" || textureName == "Binja_Spine_3-4_00" || textureName == "Binja_Spine_3-4_01" || textureName == "Binja_Spine_3-4_02" || textureName == "Binja_Torso_3-4_00" || textureName == "Binja_Torso_3-4_01" || textureName == "Binja_Torso_FV_00") {
				textureName += "-" + binjaColor;
			}
			returnVal = textureName;
		}
		return returnVal;
	}
}
