/*
 * Keeps references to a texture provider, a number-texture factory builder and a game manager. In
 * Awake it asks the builder for a factory set up for stage-style digits and stores it privately.
 */
using UnityEngine;
using System;

[Serializable]
public class StageSelectButtonFactory : MonoBehaviour{
    
    public TextureProvider textureProvider;
    public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
    private UINumberTextureFactory numberTextureFactory;
    public GameManager gameManager;
    public StageSelectButtonFactory() {}


    public virtual void Awake()
    {
        // Needs numberTextureFactoryBuilder to be assigned before Awake runs.
        numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage);
    }

    public virtual UIStageSelectButton Build(ushort world , ushort stage , short star)
    {

        return null;
    }

    

    public virtual void Main() {}

}
