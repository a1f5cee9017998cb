/*
 * Plain data holding a combo count and an NG flag.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class VegetableGetResultData
{
	public uint comboCount;
	public bool isNG;

	public virtual void  Main()
	{
	}
}
