/*
 * Shows a quota panel held at (30, 20) and scaled for the screen. The first SetQuotas builds the
 * panel; after that, SetQuotas and UpdateQuota pass changes to the quota component and re-apply
 * the layout for OnGUI to draw.
 */
using System;
using UnityEngine;

public class DisplayQuotas : MonoBehaviour {
	public TextureProvider textureProvider;
	public UIQuotaComponentBuilder quotaComponentBuilder;
	private UIQuotaComponent quotaComponent;
	private UIComponent componentHolder;
	private bool reflesh;
	
	public void Awake() {
	}
	
	public void Start() {
	}
	
	public void BuildComponent () {
		quotaComponent = quotaComponentBuilder.Build();
		quotaComponent.snapFrom = SnapPoint.Center;
		quotaComponent.snapTo = SnapPoint.Center;
		
		float scale = GUIScaleDetector.GetAppropriateScale();
		componentHolder = new UIComponent();
		componentHolder.pos = new Vector2(30, 20);
		componentHolder.size = new Vector2(150, 150);
		componentHolder.scale = new Vector2(scale, scale);
		componentHolder.ClearChilds();
		
		componentHolder.AddChild(quotaComponent);
		componentHolder.Apply();
	}

	public void UpdateView () {
		componentHolder.Apply();
		reflesh = true;
	}
	
	public void OnGUI() {
		GUI.depth = -5;
		componentHolder.draw();
	}
	
	public void SetQuotas (UnityScript.Lang.Array quotas) {
		if(quotaComponent == null) {
			BuildComponent();
		}
		
		quotaComponent.SetQuotas(quotas);
		UpdateView();
	}
	
	/// <summary>
	/// Needs SetQuotas to have run first, since only SetQuotas builds quotaComponent. The count is
	/// truncated to ushort, so 65536 becomes 0.
	/// </summary>
	public void UpdateQuota (CharacterType type, int count) {
		quotaComponent.UpdateQuota(type, (ushort) count);
		UpdateView();
	}
}
