/*
 * Delegate signatures for plugging in asset loading, path and GUID lookups, pointer input passed
 * by ref, keyboard commits and value-change notices on UI objects.
 */
using System;
using UnityEngine;

public delegate UnityEngine.Object AssetLoaderDelegate(string path, Type type);
public delegate UnityEngine.Object LoadAssetDelegate(string path, Type type);
public delegate string GUIDFromPathDelegate(string guid);
public delegate string PathFromGUIDDelegate(string path);
public delegate string GetAssetPathDelegate(UnityEngine.Object asset);

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
public delegate void EZValueChangedDelegate(IUIObject obj);
