/*
 * Carries one public flag, skidEnabled, true by default, and no behavior.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
  public bool skidEnabled = true;
}
