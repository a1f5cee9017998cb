/*
 * Fills the screen with a background GUITexture, starting with the full image; ChangeTexture swaps
 * between the play and full images, and any other BackType leaves the current texture unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class BackTexture : MonoBehaviour
{
    public GUITexture Back;
    public Texture backTex;
    public Texture backFullTex;

    public void Start()
    {
        Back.texture = backFullTex;
        Back.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

    public void ChangeTexture(BackType type)
    {
        switch (type)
        {
            case BackType.Play:
                Back.texture = backTex;
                break;
            case BackType.Full:
                Back.texture = backFullTex;
                break;
        }
    }

    public void Main()
    {
    }
}
