// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// Marks the car's wheel set; the scripts only switch it on and off.
/// </summary>
public class Wheels : MonoBehaviour
{
}
