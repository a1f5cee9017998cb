/*
 * Composes a "world-stage" label: two number textures from the given factory with a hyphen glyph
 * between them, all children of a plain UIComponent sized to fit them.
 */
using UnityEngine;
using System;

[Serializable]
public class UIStageNumberBuilder {
    public UIStageNumberBuilder() {}

    public static UIComponent Build(ushort world , ushort stage
                                         , UINumberTextureFactory numberTextureFactory , TextureProvider textureProvider)
    {
        UIComponent label = new UIComponent();

        // This overload also sets the given provider as the factory's stored provider.
        var worldNumber = numberTextureFactory.Build(world , textureProvider);
        var stageNumber = numberTextureFactory.Build(stage , textureProvider);
        UITexture hyphen = new UITexture();
        hyphen.texture = textureProvider.GetNumberTexture(NumberTextureIDs.Stage , TextureProvider.HYPHEN);
        hyphen.size = new Vector2(hyphen.texture.width , hyphen.texture.height);
        hyphen.snapFrom = SnapPoint.MiddleLeft;
        hyphen.snapTo = SnapPoint.MiddleLeft;
        // The hyphen starts right after the world number and is shifted 4 units down: a world
        // number 20 wide puts the hyphen at x 20.
        hyphen.pos = new Vector2(worldNumber.size.x , 4);

        // The stage number follows the hyphen: a hyphen 12 wide at x 20 puts it at x 32.
        stageNumber.pos = new Vector2(hyphen.size.x + hyphen.pos.x , 0);
        label.ClearChilds();
        label.AddChild(worldNumber);
        label.AddChild(stageNumber);
        label.AddChild(hyphen);
        // The width is the sum of all three child widths, and the height is the tallest child.
        label.size = new Vector2((float)label.GetSumWidth() , (float)label.GetMaxHeight());

        return label;
    }
    public virtual void Main() {}
}
