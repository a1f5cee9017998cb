/*
 * A value-type bundle of keyboard options: a type, four flags and an int.
 */
using UnityEngine;

public struct KEYBOARD_INFO {
	public iPhoneKeyboardType type;
	public bool autoCorrect;
	public bool multiline;
	public bool secure;
	public bool alert;
	public int insert;
}
