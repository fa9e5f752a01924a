// Stand-in for the menu library's inventory example (written from EquipItems and EquipRandomItem):
// what a character has equipped.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equippedItems.Add(item);
	}
}
