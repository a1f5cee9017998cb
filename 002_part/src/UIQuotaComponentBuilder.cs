/*
 * In Awake it gets a factory for quota-style digits from the assigned builder. Build then creates
 * a UIQuotaComponent with that factory and the assigned texture provider, and builds it with an
 * empty quota list, ready for SetQuotas.
 */
using UnityEngine;
using System;

[Serializable]
public class UIQuotaComponentBuilder : MonoBehaviour{

    public TextureProvider textureProvider;
    public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
    private UINumberTextureFactory numberTextureFactory;
    public virtual void Awake()
    {
        numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Quota);
    }

    public virtual UIQuotaComponent Build()
    {
        UIQuotaComponent quotaComp = new UIQuotaComponent(textureProvider, numberTextureFactory);
        quotaComp.Build();
        return quotaComp;
    }

    public virtual void Main() {}

}
