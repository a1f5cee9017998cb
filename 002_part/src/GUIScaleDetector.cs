/*
 * Returns the GUI scale as the current screen width divided by a 640-pixel reference width; for
 * example, 1280 gives 2.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIScaleDetector {
    public GUIScaleDetector() {}
    private static Vector2 ORIGINAL_TARGET_SCREEN = new Vector2(640  , 960);

    public static float GetAppropriateScale()
    {
        return (Screen.width / ORIGINAL_TARGET_SCREEN.x);
    }

    public virtual void Main() {}

}
