/*
 * Shows a stage id of up to two digits through two DigitModel children, in the same layout as the
 * count display but at a larger scale. Ids above 9 move the ones digit to x = -1 and give each
 * digit width 0.28, or a narrower width for a 1. Single-digit ids center the ones digit at x = 0,
 * set both x and z scale, and hide the tens digit.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class StageNumberContainer : MonoBehaviour
{
	public DigitModel dOne;
	public DigitModel dTen;

	public StageNumberContainer()
	{
	}

	public virtual void  setStage(ushort id)
	{
		if (id > 9)
		{
			ushort lower = (ushort) (id % 10);
			this.dOne.setNumber(lower);
			
			// Unlike the single-digit branch, this branch never writes z scale, so the ones digit
			// keeps whatever z it last had.
			Vector3 onePosition = this.dOne.transform.localPosition;
			onePosition.x = -1;
			this.dOne.transform.localPosition = onePosition;
			
			if (lower == 1)
			{
				Vector3 oneScale = this.dOne.transform.localScale;
				oneScale.x = 0.20106383f;
				this.dOne.transform.localScale = oneScale;
			}
			else
			{
				Vector3 oneScale = this.dOne.transform.localScale;
				oneScale.x = 0.28f;
				this.dOne.transform.localScale = oneScale;
			}
			
			// For id 12 this gives 1, so the tens digit takes the narrower width. The ones digit
			// gets 2 and keeps width 0.28.
			ushort upper = (ushort) Mathf.Floor(id / 10);
			this.dTen.setNumber(upper);
			
			if (upper == 1)
			{
				Vector3 tenScale = this.dTen.transform.localScale;
				tenScale.x = 0.20106383f;
				this.dTen.transform.localScale = tenScale;
			}
			else
			{
				Vector3 tenScale = this.dTen.transform.localScale;
				tenScale.x = 0.28f;
				this.dTen.transform.localScale = tenScale;
			}
		}
		else
		{
			this.dOne.setNumber(id);
			
			// Reset to 0 because an earlier two-digit id may have left the ones digit at x = -1.
			Vector3 onePosition = this.dOne.transform.localPosition;
			onePosition.x = 0;
			this.dOne.transform.localPosition = onePosition;
			Vector3 oneScale = this.dOne.transform.localScale;
			oneScale.x = 0.28f;
			oneScale.z = 0.35f;
			this.dOne.transform.localScale = oneScale;
			
			if (id == 1)
			{
				oneScale = this.dOne.transform.localScale;
				oneScale.x = 0.20106383f;
				this.dOne.transform.localScale = oneScale;
			}
			
			this.dTen.killVisible();
		}
	}

	public virtual void  killVisible()
	{
		this.dOne.killVisible();
		this.dTen.killVisible();
	}

	public virtual void  Update()
	{
	}

	public virtual void  Main()
	{
	}
}
