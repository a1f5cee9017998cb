/*
 * Writes the earned star count over the total maximum from StageMaxStarDataService into a text
 * label, for example 12/45, or clears it.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class TotalNumberContainer : MonoBehaviour
{
	public GameObject star;
	public SpriteText current;

	public virtual void setTotalStar( int earnedStars )
	{
		current.Text = earnedStars + "/" + StageMaxStarDataService.GetTotalMaxStars();
	}
	public virtual void killVisible()
	{
		current.Text = string.Empty;
	}

	public virtual void Main()
	{
	}
}
