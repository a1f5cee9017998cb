/*
 * Reads and writes the stored count of Grow items through ItemAmountDataService, using checked
 * casts so that an out-of-range count throws rather than wrapping.
 */
using UnityEngine;

[System.Serializable]
public class ForceEvoluter : MonoBehaviour {
	uint _amount;
	public ForceEvoluter() {
		_amount = 100;
	}

	public virtual uint GetAmount()  {
		return checked((uint)ItemAmountDataService.GetAmount(ItemType.Grow));
	}
	
	public virtual void SetAmount(uint amount) {
		ItemAmountDataService.Update(ItemType.Grow, amount);
	}
	public virtual void IncreaseAmount() {
		var amount = ItemAmountDataService.GetAmount (ItemType.Grow);
		ItemAmountDataService.Update (ItemType.Grow, checked((uint)(amount+1)));
	}
	public virtual void DecreaseAmount () {
		var amount = ItemAmountDataService.GetAmount (ItemType.Grow);
		// With a stored count of 0 this computes -1, and the checked cast to uint throws
		// OverflowException, so callers test IsEmpty first, as ForceEvoluterFacade does.
		ItemAmountDataService.Update (ItemType.Grow, checked((uint)(amount-1)));
	}
	public virtual bool IsEmpty () {
		return ItemAmountDataService.GetAmount (ItemType.Grow) < 1;
	}

	public virtual void Main () {
		enabled = false;
	}
}
