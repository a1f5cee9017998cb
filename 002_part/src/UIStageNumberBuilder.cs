using UnityEngine;
using System;

[Serializable]
public class UIStageNumberBuilder {
    public UIStageNumberBuilder() {}

    /// <summary>
    /// The children are laid out as world, hyphen, stage. The hyphen is offset by 4 units
    /// vertically.
    /// </summary>
    public static UIComponent Build(ushort worldnum , ushort stagenum
                                         , UINumberTextureFactory numberTextureFactory , TextureProvider textureProvider)
    {
        UIComponent stageNumber = new UIComponent();

        var worldNumber = numberTextureFactory.Build(worldnum , textureProvider);
        var stageNumber2 = numberTextureFactory.Build(stagenum , textureProvider);
        UITexture hyphen = new UITexture();
        hyphen.texture = textureProvider.GetNumberTexture(NumberTextureIDs.Stage , TextureProvider.HYPHEN);
        hyphen.size = new Vector2(hyphen.texture.width , hyphen.texture.height);
        hyphen.snapFrom = SnapPoint.MiddleLeft;
        hyphen.snapTo = SnapPoint.MiddleLeft;
        hyphen.pos = new Vector2(worldNumber.size.x , 4);

        // The stage digits start where the hyphen ends.
        stageNumber2.pos = new Vector2(hyphen.size.x + hyphen.pos.x , 0);
        stageNumber.ClearChilds();
        stageNumber.AddChild(worldNumber);
        stageNumber.AddChild(stageNumber2);
        stageNumber.AddChild(hyphen);
        // Adds the widths of all three children, which matches the laid-out extent because none of
        // them overlap.
        stageNumber.size = new Vector2((float)stageNumber.GetSumWidth() , (float)stageNumber.GetMaxHeight());

        return stageNumber;
    }
    public virtual void Main() {}
}
