// Stand-in for the menu library's inventory example (written from EquipItems and EquipRandomItem):
// a database of item templates in the scene.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>
	/// The databases in the scene.
	/// </summary>
	public static InvDatabase[] list
	{
		get { return System.Array.ConvertAll(FindObjectsOfType(typeof(InvDatabase)), found => (InvDatabase)found); }
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach(InvDatabase database in list)
		{
			InvBaseItem item = database.items.Find(candidate => candidate.id == id);
			if(item != null)
				return item;
		}
		return null;
	}
}
