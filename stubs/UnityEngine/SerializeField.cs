// Stand-in for Unity's SerializeField.
using System;

namespace UnityEngine;

/// <summary>
/// Marks a private field that the scene sets.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}
