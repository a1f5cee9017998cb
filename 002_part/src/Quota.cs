/*
 * Pairs a vegetable type with how many are still required; Copy returns a separate object.
 */
using UnityEngine;
public class Quota {
	public CharacterType vegetable;
	public short count;
	public Quota(CharacterType vegetable, short count) {
		this.vegetable = vegetable;
		this.count = count;
	}
	public virtual Quota Copy () { return new Quota(this.vegetable, this.count); }
public virtual void Main () {
}
}
