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

	/// <summary>
	/// Same layout as the timer, but the two-digit form keeps the wider 0.28 width and leaves the z
	/// scale untouched.
	/// </summary>
	public virtual void  setStage(ushort id)
	{
		if (id > 9)
		{
			ushort lower = (ushort) (id % 10);
			this.dOne.setNumber(lower);
			
			int num = System.Int32.Parse("-1");
			Vector3 vect1 = this.dOne.transform.localPosition;
			vect1.x = num;
			this.dOne.transform.localPosition = vect1;
			
			if (lower == 1)
			{
				float num2 = 0.20106383f;
				Vector3 vect2 = this.dOne.transform.localScale;
				vect2.x = num2;
				this.dOne.transform.localScale = vect2;
			}
			else
			{
				float num3 = 0.28f;
				Vector3 vect3 = this.dOne.transform.localScale;
				vect3.x = num3;
				this.dOne.transform.localScale = vect3;
			}
			
			// Stage 25 gives tens 2 and ones 5.
			ushort upper = (ushort) Mathf.Floor(id / 10);
			this.dTen.setNumber(upper);
			
			if (upper == 1)
			{
				float num6 = 0.20106383f;
				Vector3 vect6 = this.dTen.transform.localScale;
				vect6.x = num6;
				this.dTen.transform.localScale = vect6;
			}
			else
			{
				float num7 = 0.28f;
				Vector3 vect7 = this.dTen.transform.localScale;
				vect7.x = num7;
				this.dTen.transform.localScale = vect7;
			}
		}
		else
		{
			this.dOne.setNumber(id);
			
			int num8 = System.Int32.Parse("0");
			Vector3 vect8 = this.dOne.transform.localPosition;
			vect8.x = num8;
			this.dOne.transform.localPosition = vect8;
			float num9 = 0.28f;
			Vector3 vect9 = this.dOne.transform.localScale;
			vect9.x = num9;
			this.dOne.transform.localScale = vect9;
			float num10 = 0.35f;
			Vector3 vect10 = this.dOne.transform.localScale;
			vect10.z = num10;
			this.dOne.transform.localScale = vect10;
			
			if (id == 1)
			{
				float num11 = 0.20106383f;
				Vector3 vect11 = this.dOne.transform.localScale;
				vect11.x = num11;
				this.dOne.transform.localScale = vect11;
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
