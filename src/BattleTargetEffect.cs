/// <summary>
/// The target marker: a battle effect that plays once, and can be sought and resumed.
/// </summary>
public class BattleTargetEffect : Battle.BattleEffect
{
	public void Seek(float time)
	{
		this.playTime = time;
	}

	public bool IsEnd()
	{
		return this.playTime >= this.length;
	}

	public void Resume()
	{
		this.IsPause = false;
	}

	private void Awake()
	{
		this.loop = false;
	}
}
