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

	/// <summary>
	/// Draws 0 to 99 with two digit objects; 42 puts 2 in dOne at x -1 and 4 in dTen.
	/// </summary>
	public virtual void  setTime(ushort count)
	{
		// Two-digit values shift the ones digit left and shrink it to fit beside the tens digit.
		if (count > 9)
		{
			ushort lower = (ushort) (count % 10);
			this.dOne.setNumber(lower);
			
			int num = System.Int32.Parse("-1");
			Vector3 vect1 = this.dOne.transform.localPosition;
			vect1.x = num;
			this.dOne.transform.localPosition = vect1;
			float num2 = 0.24f;
			Vector3 vect = this.dOne.transform.localScale;
			vect.x = num2;
			this.dOne.transform.localScale = vect;
			float num3 = 0.3f;
			Vector3 vect3 = this.dOne.transform.localScale;
			vect3.z = num3;
			this.dOne.transform.localScale = vect3;
			
			// A "1" is narrower, so its width drops to 0.17234042 instead of 0.24.
			if (lower == 1)
			{
				float num4 = 0.17234042f;
				Vector3 vect4 = this.dOne.transform.localScale;
				vect4.x = num4;
				this.dOne.transform.localScale = vect4;
			}
			else
			{
				float num5 = 0.24f;
				Vector3 vect5 = this.dOne.transform.localScale;
				vect5.x = num5;
				this.dOne.transform.localScale = vect5;
			}
			
			
			// Above 99 the tens value passes 9, which setNumber ignores.
			ushort upper = (ushort) Mathf.Floor(count / 10);
			this.dTen.setNumber(upper);
			
			if (upper == 1)
			{
				float num8 = 0.17234042f;
				Vector3 vect8 = this.dTen.transform.localScale;
				vect8.x = num8;
				this.dTen.transform.localScale = vect8;
			}
			else
			{
				float num9 = 0.24f;
				Vector3 vect9 = this.dTen.transform.localScale;
				vect9.x = num9;
				this.dTen.transform.localScale = vect9;
			}
		}
		else
		{
			// A single digit is centred at x 0, drawn larger, and the tens digit hidden.
			this.dOne.setNumber(count);
			
			int num12 = System.Int32.Parse("0");
			Vector3 vect12 = this.dOne.transform.localPosition;
			vect12.x = num12;
			this.dOne.transform.localPosition = vect12;
			float num13 = 0.28f;
			Vector3 vect13 = this.dOne.transform.localScale;
			vect13.x = num13;
			this.dOne.transform.localScale = vect13;
			float num14 = 0.35f;
			Vector3 vect14 = this.dOne.transform.localScale;
			vect14.z = num14;
			this.dOne.transform.localScale = vect14;
			
			if (count == 1)
			{
				float num15 = 0.20106383f;
				Vector3 vect15 = this.dOne.transform.localScale;
				vect15.x = num15;
				this.dOne.transform.localScale = vect15;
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
