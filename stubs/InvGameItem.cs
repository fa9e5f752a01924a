// Stand-in for the menu library's inventory example (written from EquipItems and EquipRandomItem):
// an item made from a template, with its own quality and level.
public class InvGameItem
{
	public enum Quality
	{
		Poor,
		Common,
		Fine,
		Rare,
		_LastDoNotUse,
	}

	public int baseItemID;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		baseItemID = id;
		this.baseItem = baseItem;
	}
}
