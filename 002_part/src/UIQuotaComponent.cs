/*
 * Shows a vertical list of quota rows, each made of an icon, a "times" glyph and a digit count,
 * rebuilt from scratch whenever the data changes. SetQuotas stores copies of the incoming quotas,
 * and UpdateQuota changes the count of matching entries; both then call Build. Build clears the
 * children, stacks the rows downward, sizes this node to the widest row and the total height, and
 * calls Apply so cached positions are ready for draw. The texture provider and number factory must
 * be set before Build runs.
 */
using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class UIQuotaComponent : UIComponent{

    private TextureProvider _textureProvider;
    private UINumberTextureFactory _numberTextureFactory;
    private Array _quotas = new Array();
    private float LINE_PADDING = 5.0f;

    public UIQuotaComponent(TextureProvider textureProvider , UINumberTextureFactory numberTextureFactory)
    {
        _textureProvider = textureProvider;
        _numberTextureFactory = numberTextureFactory;
    }

    public virtual void SetQuotas(Array quotas)
    {
        // Replaces the previous list rather than appending to it.
        _quotas = new Array();
        for(int i = 0 ; i < quotas.length ; i++)
        {
            Quota target = quotas[i] as Quota;
            // Storing copies keeps later changes to the caller's Quota objects from altering what
            // is shown.
            _quotas.Add(target.Copy());
        }
        
        Build();
    }

    public virtual void SetTextureProvider(TextureProvider textureProvider)
    {
        _textureProvider = textureProvider;
    }

    public virtual void SetNumberTextureFactory(UINumberTextureFactory numberTextureFactory)
    {
        _numberTextureFactory = numberTextureFactory; 
    }

    public virtual void UpdateQuota(CharacterType type , ushort count)
    {
        foreach(Quota quota in _quotas)
        {
            if (quota.vegetable == type)
            {
                // Every entry with the matching type is updated, with the count narrowed to short;
                // the rebuild happens even if nothing matched.
                quota.count = (short)count;
            }
        }
        Build();
    }

    public virtual void Build()
    {
        _childs.Clear();
        Vector2 rowPos = Vector2.zero;

        float width = 0;
        float height = 0;

        foreach(Quota quota in _quotas)
        {
            UIComponent row = new UIComponent();
            row.pos = rowPos;
            row.snapFrom = SnapPoint.UpperLeft;
            row.snapTo = SnapPoint.UpperLeft;
            UITexture iconHolder = new UITexture();
            iconHolder.texture = _textureProvider.GetIconTexture(quota.vegetable);
            iconHolder.size = new Vector2(iconHolder.texture.width , iconHolder.texture.height);
            iconHolder.snapFrom = SnapPoint.MiddleLeft;
            iconHolder.snapTo = SnapPoint.MiddleLeft;
            UITexture timesHolder = new UITexture();
            timesHolder.texture = _textureProvider.GetNumberTexture(NumberTextureIDs.Quota , TextureProvider.TIMES);
            // The times glyph is sized from the provider's reported original size, not from the
            // texture's dimensions.
            timesHolder.size = _textureProvider.GetNumberOriginalSize(NumberTextureIDs.Quota , TextureProvider.TIMES);
            timesHolder.snapFrom = SnapPoint.MiddleLeft;
            timesHolder.snapTo = SnapPoint.MiddleLeft;
            UINumberTexture count = _numberTextureFactory.Build((uint) quota.count);
            count.snapFrom = SnapPoint.MiddleLeft;
            count.snapTo = SnapPoint.MiddleLeft;
            row.AddChild(iconHolder);
            // Row children sit side by side: an icon 40 wide puts times at x 40, and a times glyph
            // 16 wide then puts the count at x 56.
            timesHolder.pos.x = iconHolder.pos.x + iconHolder.size.x;
            row.AddChild(timesHolder);
            count.pos.x = timesHolder.pos.x + timesHolder.size.x;
            row.AddChild(count);

            // Row size is measured after all three children are added, at the row's world scale.
            row.size.x = (float)row.GetSumWidth();
            row.size.y = (float)row.GetMaxHeight();
            
            this.AddChild(row);

            // Rows stack without gaps: heights 40 and 40 put rows at y 0 and 40, for a total
            // height of 80.
            rowPos.y = rowPos.y + row.size.y;
            if (width < row.size.x)
            {
                width = row.size.x;
            }
            height += row.size.y;
        }

        size.x = width;
        size.y = height;
        // Apply recomputes cached positions for the whole rebuilt subtree.
        this.Apply();
    }

    public override void draw()
    {
        // Children are drawn whether or not this node is enabled.
        foreach(UIComponent child in _childs)
        {
            child.draw();
        }
    }

	public override void Main() {}
}
