// Stand-in for the SE Natural Bloom & Dirty Lens demo script that SENBDLGlobal names: an empty behaviour.
using UnityEngine;

/// <summary>The bloom plug-in's demo script; empty.</summary>
public class SENBDLMainCube : MonoBehaviour
{
}
