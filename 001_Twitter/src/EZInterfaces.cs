/*
 * Contracts shared by the UI and sprite code: items holding their own prev and next links, script
 * selection that also returns a method name by ref, radio button state, sprite aggregation
 * exposing source textures and frames, sprite mesh geometry with explicit update calls, containers
 * tracking child and subject objects, and camera assignment.
 */
using UnityEngine;

public interface IEZLinkedListItem<T> {
	T prev { get; set; }
	T next { get; set; }
}

public interface IGUIScriptSelector {
	MonoBehaviour DrawScriptSelection(MonoBehaviour script, ref string method);
}

public interface IRadioButton {
	bool Value { get; set; }
	string name { get; set; }
}

public interface ISpriteAggregator {
	/// <summary>
	/// The caller passes in the path, loading and GUID functions as delegates, so the aggregator
	/// does not pick them itself.
	/// </summary>
	void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);
	Texture2D[] SourceTextures { get; }
	CSpriteFrame[] SpriteFrames { get; }
}

public interface ISpriteMesh {
	SpriteRoot sprite { get; set; }
	Texture texture { get; }
	Material material { get; }
	Vector3[] vertices { get; }
	Vector2[] uvs { get; }
	void Init();
	void UpdateVerts();
	void UpdateUVs();
	void UpdateColors(Color color);
	void Hide(bool tf);
	bool IsHidden();
}

public interface IUIContainer : IUIObject {
	void AddChild(GameObject go);
	void RemoveChild(GameObject go);
	void AddSubject(GameObject go);
	void RemoveSubject(GameObject go);
}

public interface IUseCamera {
	void SetCamera();
	void SetCamera(Camera c);
	Camera RenderCamera { get; set; }
}
