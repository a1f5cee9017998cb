/*
 * On Start, puts a fixed Japanese string into the SpriteText on the same object and logs the text
 * that the SpriteText then returns.
 */
using System;

[Serializable]
public class ShowJapaneseSpriteText : UnityEngine.MonoBehaviour
{
    public ShowJapaneseSpriteText()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        var spriteText = (SpriteText) GetComponent(typeof(SpriteText));
        spriteText.Text = "愛を誓ったあの日";
        UnityEngine.Debug.Log(spriteText.Text);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
