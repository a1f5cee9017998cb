/*
 * Creates UINumberTextureFactory instances for a given digit style, passing in either an explicit
 * provider or the inspector-assigned one. The object-typed overload casts its argument, so an
 * argument that is not a TextureProvider throws InvalidCastException.
 */
using UnityEngine;
using System;

[Serializable]
public class UINumberTextureFactoryBuilder : MonoBehaviour {
    public TextureProvider textureProvider;
    public UINumberTextureFactoryBuilder() {}

    public virtual UINumberTextureFactory Build(NumberTextureIDs type , object textureProvider)
    {
        UINumberTextureFactory factory = new UINumberTextureFactory(type);
        factory.textureProvider = (TextureProvider) textureProvider;
        return factory;
    }

    public virtual UINumberTextureFactory Build(NumberTextureIDs type)
    {
        return Build(type , textureProvider);
    }

    public virtual void Main()
    {
        enabled = false;
    }
}
