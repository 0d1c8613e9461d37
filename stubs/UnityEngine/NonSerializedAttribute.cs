// Stand-in for the Unity engine's scripting setup (not the engine): UnityScript-ported files name
// [NonSerialized] / [NonSerializedAttribute] with only `using UnityEngine;` (and some also `using System;`),
// so a global attribute of that name keeps them compiling without ambiguity. Marks a field as not serialized,
// like System.NonSerializedAttribute.

[System.AttributeUsage(System.AttributeTargets.Field)]
public sealed class NonSerializedAttribute : System.Attribute
{
}
