/*
 * Shows a count of up to two digits through two DigitModel children, placing and scaling the ones
 * digit according to whether a tens digit is shown. Counts above 9 move the ones digit to x = -1
 * at a smaller scale. Single-digit counts put it at x = 0 with a larger scale and hide the tens
 * digit. A digit 1 gets a narrower x scale in every case.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class NumberContainer : MonoBehaviour
{
	public DigitModel dOne;
	public DigitModel dTen;

	public NumberContainer()
	{
	}

	public virtual void  setTime(ushort count)
	{
		if (count > 9)
		{
			ushort lower = (ushort) (count % 10);
			this.dOne.setNumber(lower);
			
			Vector3 onePosition = this.dOne.transform.localPosition;
			onePosition.x = -1;
			this.dOne.transform.localPosition = onePosition;
			Vector3 oneScale = this.dOne.transform.localScale;
			oneScale.x = 0.24f;
			oneScale.z = 0.3f;
			this.dOne.transform.localScale = oneScale;
			
			// The scale is read again after the write above, so only x changes here and z stays at
			// 0.3.
			if (lower == 1)
			{
				oneScale = this.dOne.transform.localScale;
				oneScale.x = 0.17234042f;
				this.dOne.transform.localScale = oneScale;
			}
			else
			{
				oneScale = this.dOne.transform.localScale;
				oneScale.x = 0.24f;
				this.dOne.transform.localScale = oneScale;
			}
			
			
			// Integer division already truncates, so Floor leaves the value as it is: for 37 this
			// gives 3 and the ones digit gets 7. Counts of 100 or more give a value above 9, which
			// setNumber matches to no texture.
			ushort upper = (ushort) Mathf.Floor(count / 10);
			this.dTen.setNumber(upper);
			
			if (upper == 1)
			{
				Vector3 tenScale = this.dTen.transform.localScale;
				tenScale.x = 0.17234042f;
				this.dTen.transform.localScale = tenScale;
			}
			else
			{
				Vector3 tenScale = this.dTen.transform.localScale;
				tenScale.x = 0.24f;
				this.dTen.transform.localScale = tenScale;
			}
		}
		else
		{
			this.dOne.setNumber(count);
			
			// Reset to 0 because an earlier two-digit call may have left the ones digit at x = -1.
			Vector3 onePosition = this.dOne.transform.localPosition;
			onePosition.x = 0;
			this.dOne.transform.localPosition = onePosition;
			Vector3 oneScale = this.dOne.transform.localScale;
			oneScale.x = 0.28f;
			oneScale.z = 0.35f;
			this.dOne.transform.localScale = oneScale;
			
			if (count == 1)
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

	public virtual void  Main()
	{
	}
}
