/*
 * Declares a parameterless, no-result delegate used as a simple callback.
 */
using UnityEngine;

public delegate void CallbackVoid();
