/*
 * Lists the three languages the game can be set to.
 */
using UnityEngine;

public enum GameLanguageE {
	Russian,
	English,
	Ukrainian
}
