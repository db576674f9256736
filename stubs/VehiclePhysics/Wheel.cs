// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// Marks one wheel of a car; the scripts only switch it on and off.
/// </summary>
public class Wheel : MonoBehaviour
{
}
