/*
 * Options for ResourceManager calls; PriorityEnum picks an immediate or a next-frame load.
 */
namespace Daughters
{
	public enum CategoryEnum
	{
		Default,
		Loading,
		Opening,
		PreBattle
	}

	public enum PriorityEnum
	{
		Synchronous,
		Asynchronous
	}

	public enum LifeTimeEnum
	{
		Short,
		OnLevelChange
	}
}
