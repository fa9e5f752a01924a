// Stand-in for the menu library's inventory example (written from EquipItems and EquipRandomItem):
// an item template of a database.
[System.Serializable]
public class InvBaseItem
{
	public int id;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}
