/// <summary>
/// The target marker: a battle effect that plays once, and can be sought and resumed.
/// </summary>
public class BattleTargetEffect : Battle.BattleOneShotEffect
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
}
