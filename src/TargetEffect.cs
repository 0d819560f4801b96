/*
 * Attaches to an effect's game object so the battle can control it. Setup binds the component or
 * reuses an existing one and resets the played flag. Play and PlayOnce start the effect, and
 * Update polls for the end of the animation to fire a one-time callback.
 */
using UnityEngine;

public class TargetEffect : MonoBehaviour
{
	BattleTargetEffect effect;
	bool isHero = false;
	bool alreadyPlay = false;
	
	public static TargetEffect Setup(BattleTargetEffect effect, bool isHero = false)
	{
		TargetEffect mono = effect.Target.GetComponent<TargetEffect>();
		if (mono == null)
		{
			mono = effect.Target.AddComponent<TargetEffect>();
		}
		mono.effect = effect;
		mono.isHero = isHero;
		mono.alreadyPlay = false;
		
		return mono;
	}
	
	public void Delete()
	{
		if (effect != null)
		{
			effect.Dispose();
			// After Delete, IsAnimationEnd returns false, so a pending end callback no longer
			// fires.
			effect = null;
		}
	}
	
	public void Play()
	{
		if (effect != null)
		{
			effect.Play();
			alreadyPlay = true;
		}
	}
	
	System.Action onAnimationEnd;
	public void Play(System.Action animationEndCallback)
	{
		onAnimationEnd = animationEndCallback;
		Play();
	}
	
	public void PlayOnce()
	{
		if (alreadyPlay)
		{
			return;
		}
		Play();
	}

	public void Seek(float seekTime)
	{
		if (effect != null)
		{
			effect.Seek(seekTime);
		}
	}
	
	public bool IsAnimationEnd()
	{
		if (effect != null)
		{
			return effect.IsEnd();
		}
		return false;
	}
	public void Pause()
	{
		if (effect != null)
		{
			effect.Pause();
		}
	}
	
	public void Resume()
	{
		if (effect != null)
		{
			effect.Resume();
		}
	}

	void Update()
	{
		// Keeps a hero's effect at identity world rotation every frame, whatever its parent's
		// rotation is.
		if (isHero && effect != null)
			effect.CachedTransform.rotation = Quaternion.identity;
		if (onAnimationEnd != null && IsAnimationEnd())
		{
			onAnimationEnd();
			onAnimationEnd = null;
		}
	}
}
