using UnityEngine;

/// <summary>
/// The loading indicator on the LoadingControl object: Begin shows it over everything, hide hides
/// it.
/// </summary>
[System.Serializable]
public class Loading : MonoBehaviour
{
	public Texture texture;
	private bool showing = false;

	public virtual void Begin ()
	{
		showing = true;
	}

	public virtual void hide ()
	{
		showing = false;
	}

	public virtual void OnGUI ()
	{
		if (!showing) return;
		GUI.depth = -100;
		GUI.DrawTexture(new Rect((Screen.width - texture.width) / 2f, (Screen.height - texture.height) / 2f, texture.width, texture.height), texture, ScaleMode.StretchToFill, true, 0);
	}
}
