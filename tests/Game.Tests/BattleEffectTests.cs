/*
 * Tests how battle effects react to time, sight, buffs and skills. Each test builds heroes under a
 * fresh player, pool and army for group 1, then calls the effect classes directly and moves the
 * clock with Player.Step. Visible state is read back from the BattleEffect children under the
 * hero. The checks look at pause state, renderer flags, posted sounds and pool use. The player's
 * army is group 1, so heroes made with group 2 count as enemies.
 */
using System.Linq;
using Battle;
using BattleModel;
using DataModel;
using DataModelImplements;
using UnityEngine;
using Xunit;

public class BattleEffectTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one. Player,
	/// ResourceManager and BattleCondition are static and shared, which is also why the assembly
	/// turns off parallel test runs.
	/// </summary>
	public BattleEffectTests()
	{
		Player.Reset();
		ResourceManager.Clear();
		BattleCondition.MyArmy = new BattleArmy(1);
	}

	/// <summary>
	/// The delay ends between 0.25 s and 0.5 s after Play. The effect only starts if the buff is
	/// still on the hero when the delay ends.
	/// </summary>
	[Fact]
	public void BuffEffectStartsAfterItsDelayOnlyWhileTheBuffHolds()
	{
		Hero hero = MakeHero(1, 1);
		Buff buff = new Buff { BuffEffectType = SkillEffectType.status_up, BuffTarget = SkillStateChangeTarget.defence };
		hero.HeroModel.HeroParam.Buffs.Add(buff);
		BuffEffectBase effect = new BuffEffectBase(buff.BuffEffectType, buff.BuffTarget, hero);
		effect.Play();
		BattleEffect shown = Effects(hero).Single();
		Player.Step(0.25f);
		Assert.True(shown.IsPause);
		Player.Step(0.25f);
		Assert.False(shown.IsPause);

		// Single() here shows that playing again leaves only one effect under the hero, not two.
		effect.Play();
		shown = Effects(hero).Single();
		// The buff is removed before the delay runs out, so after 0.5 s the replayed effect is
		// still paused.
		hero.HeroModel.HeroParam.Buffs.Remove(buff);
		Player.Step(0.5f);
		Assert.True(shown.IsPause);
	}

	[Fact]
	public void BuffEffectIsHiddenOutsideThePlayersEyesight()
	{
		// Group 2 is not the player's army, so the renderer starts disabled. It is enabled only
		// once group 1 sights the enemy and the sight result is passed to
		// UpdateWithinEyesightDraw.
		Hero enemy = MakeHero(1, 2);
		BuffEffectBase effect = new BuffEffectBase(SkillEffectType.status_up, SkillStateChangeTarget.defence, enemy);
		effect.Play();
		Renderer renderer = Effects(enemy).Single().Renderers.Single();
		Assert.False(renderer.enabled);
		enemy.HeroModel.SightedByGroupIds.Add(1);
		effect.UpdateWithinEyesightDraw(enemy.HeroModel.IsWithinEyesight(1));
		Assert.True(renderer.enabled);
	}

	[Fact]
	public void ScoutMarkerSitsAtTheHerosCentreButNeverForThePlayersOwnScout()
	{
		Hero hero = MakeHero(1, 1);
		MakeHero(2, 1);
		MakeHero(3, 2);
		// The buff's user is model key 2, which sits in group 1 like the player, so no marker is
		// spawned. Model key 3 sits in group 2 and does get a marker.
		new ScoutBuffEffect(new Buff { BuffEffectType = SkillEffectType.scout, UserModelKey = 2 }, hero).Play();
		Assert.Empty(Effects(hero));

		ScoutBuffEffect scout = new ScoutBuffEffect(new Buff { BuffEffectType = SkillEffectType.scout, UserModelKey = 3 }, hero);
		scout.Play();
		BattleEffect marker = Effects(hero).Single();
		Assert.Equal(new Vector3(0f, 1f, 0f), marker.CachedTransform.localPosition);
		// The marker is still paused at 0.5 s and runs by 1 s, so its delay is longer than the
		// plain buff effect's.
		Player.Step(0.5f);
		Assert.True(marker.IsPause);
		Player.Step(0.5f);
		Assert.False(marker.IsPause);

		// Replaying spawns a new marker object (NotSame) and restarts the delay. The new marker is
		// running 1 s after the replay.
		scout.Play();
		Player.Step(0.25f);
		BattleEffect next = Effects(hero).Single();
		Assert.NotSame(marker, next);
		Player.Step(0.75f);
		Assert.False(next.IsPause);
	}

	[Fact]
	public void DownMonitoringShowsOnlyWhileTriggeredAndReplaysWithItsSoundOnEachTrigger()
	{
		Hero hero = MakeHero(1, 1);
		DownMonitoringBuff buff = new DownMonitoringBuff { BuffEffectType = SkillEffectType.down_monitoring, BuffTarget = SkillStateChangeTarget.defence };
		hero.HeroModel.HeroParam.Buffs.Add(buff);
		DownMonitoringBuffEffect effect = new DownMonitoringBuffEffect(buff, hero);
		effect.Play();
		Renderer renderer = Effects(hero).Single().Renderers.Single();
		Assert.False(renderer.enabled);
		Player.Step(0.5f);
		// The loop runs twice, so the sound count must reach 1 and then 2. Each rising trigger
		// posts the sound once, and each falling trigger hides the renderer again.
		for (int i = 1; i <= 2; i++)
		{
			buff.IsTriggered = true;
			effect.Update();
			Assert.True(renderer.enabled);
			Assert.Equal(i, SoundEngine.Posted.Count(e => e == "Play_SE_SKILL_DOWN_MONITORING"));
			buff.IsTriggered = false;
			effect.Update();
			Assert.False(renderer.enabled);
		}
	}

	[Fact]
	public void BRStatusUpShowsAnEffectPerTriggeredStatAndOneCutinForTheHighestBR()
	{
		// Master data is loaded because the cutin text is read from it.
		MasterDataLoader.Load();
		Hero hero = MakeHero(1, 1);
		BRStatusUpBuff buff = new BRStatusUpBuff { BuffEffectType = SkillEffectType.br_status_up };
		buff.Triggers.Add(new BRStatusUpBuff.TriggerCondition(SkillStateChangeTarget.attack_power, 20) { IsTriggered = true });
		buff.Triggers.Add(new BRStatusUpBuff.TriggerCondition(SkillStateChangeTarget.defence, 10) { IsTriggered = true });
		// Move speed has the highest value, 30, but it is never triggered. So the effects come
		// only from attack power (20) and defence (10), and the cutin names attack power as the
		// higher of those two.
		buff.Triggers.Add(new BRStatusUpBuff.TriggerCondition(SkillStateChangeTarget.move_speed, 30));
		BRStatusUpBuffEffect effect = new BRStatusUpBuffEffect(buff, hero);
		effect.Play();
		// Update is called twice to show that a second pass adds no more effects; exactly two
		// stay.
		effect.Update();
		effect.Update();
		Assert.Equal(new[] { "skill_br_status_up_a_a", "skill_br_status_up_c_c" }, Effects(hero).Select(e => e.name).OrderBy(n => n));
		Skill cutin = Assert.Single(BattleEffectManager.Instance.Cutins);
		Assert.Contains(cutin.GetComponentsInChildren<UILabel>(), label => label.enabled && label.text == "Attack power up");
	}

	[Fact]
	public void RegenerationIsSharedByStackedBuffsShownNearTheFirstTickAndReleasedWithTheLast()
	{
		Hero hero = MakeHero(1, 1);
		RegeneratingBuffEffect effect = new RegeneratingBuffEffect(SkillEffectType.regenerating, SkillStateChangeTarget.hp, hero);
		RegeneratingBuff first = new RegeneratingBuff { BuffTarget = SkillStateChangeTarget.hp, HealFrequencySec = 2f, IsRegenerating = true };
		RegeneratingBuff second = new RegeneratingBuff { BuffTarget = SkillStateChangeTarget.hp, HealFrequencySec = 1f, IsRegenerating = true };
		// NeedPlayEffect is true only for the first added buff, so both buffs share a single
		// spawned effect.
		foreach (RegeneratingBuff buff in new[] { first, second })
		{
			hero.HeroModel.HeroParam.Buffs.Add(buff);
			effect.AddBuff(buff);
			if (effect.NeedPlayEffect)
			{
				effect.Play();
			}
		}
		BattleEffect shared = Effects(hero).Single();
		Renderer renderer = shared.Renderers.Single();
		// Timeline from the first Update: the renderer is still hidden at 1.25 s and is visible at
		// 1.5 s.
		effect.Update();
		Player.Step(0.5f);
		effect.Update();
		Player.Step(0.75f);
		Assert.False(renderer.enabled);
		Player.Step(0.25f);
		Assert.True(renderer.enabled);

		// The shared effect object stays in use while any stacked buff remains. Only disposing
		// after the last buff is flagged returns it to the pool.
		first.RemoveFlag = true;
		effect.Dispose();
		Assert.True(ResourceManager.IsContainsUsed(shared.Target));
		second.RemoveFlag = true;
		effect.Dispose();
		Assert.False(ResourceManager.IsContainsUsed(shared.Target));
	}

	[Fact]
	public void SurrenderHealEffectFollowsEachPositiveHealAfterAFifthOfASecond()
	{
		Hero hero = MakeHero(1, 1);
		SurrenderSoldierBuffEffect effect = new SurrenderSoldierBuffEffect(new Buff { BuffEffectType = SkillEffectType.surrender_soldier, BuffTarget = SkillStateChangeTarget.hp }, hero);
		effect.Play();
		// A heal of 0 spawns nothing. Two heals of 5 in the same frame still leave exactly one
		// heal effect.
		effect.OnHealed(0);
		Assert.Empty(Effects(hero));
		effect.OnHealed(5);
		effect.OnHealed(5);
		BattleEffect heal = Effects(hero).Single();
		// The effect is paused at 0.125 s and running at 0.25 s, which brackets the fifth of a
		// second in the test name.
		Player.Step(0.125f);
		Assert.True(heal.IsPause);
		Player.Step(0.125f);
		Assert.False(heal.IsPause);
	}

	[Fact]
	public void SkillEffectStartsAfterItsDelayOnlyWhileTheHeroHasTheSkill()
	{
		Hero hero = MakeHero(1, 1);
		// Only attack power is in the hero's skills. After 0.5 s the attack power effect runs and
		// the defence effect stays paused; the pause flags come back in spawn order.
		hero.HeroModel.HeroParam.Skills.Add(SkillStateChangeTarget.attack_power);
		new SkillEffectBase(SkillEffectType.status_up, SkillStateChangeTarget.attack_power, hero).Play();
		new SkillEffectBase(SkillEffectType.status_up, SkillStateChangeTarget.defence, hero).Play();
		BattleEffect[] shown = Effects(hero);
		Assert.All(shown, effect => Assert.True(effect.IsPause));
		Player.Step(0.5f);
		Assert.Equal(new[] { false, true }, shown.Select(effect => effect.IsPause));
	}

	[Fact]
	public void CutinsStackWithinFiveSecondsAndReturnToThePoolAtTheEnd()
	{
		BattleHeroModel player = MakeHero(1, 1).HeroModel;
		player.SkillName = "Charge";
		BattleHeroModel enemy = MakeHero(2, 2).HeroModel;
		BattleEffectManager manager = BattleEffectManager.Instance;
		BattleTimer.elapsedTime += 10f;
		// The first cutin gets sprite depth 62, the skill name label, the hero's cutin texture and
		// the cutin sound.
		manager.AddSkillCutinHero(player, false, false, "detail");
		Skill cutin = manager.Cutins.Single();
		Assert.Equal(62, cutin.GetComponentInChildren<UISprite>().depth);
		Assert.Contains(cutin.GetComponentsInChildren<UILabel>(), label => label.enabled && label.text == "Charge");
		Assert.Contains(cutin.GetComponentsInChildren<UITextureAdvance>(), texture => texture.enabled && texture.mainTexture.name == "Textures/CutIn/hero_1");
		Assert.Contains("Play_SE_CUTIN_SKILL", SoundEngine.Posted);
		// The first cutin is paused so that it is still on screen when the enemy's cutin arrives.
		// The enemy's cutin then stacks above it at depth 64.
		cutin.Pause();
		Player.Step(1f);
		manager.AddSkillCutinHero(enemy, false, false, "detail");
		Assert.Equal(new[] { 62, 64 }, manager.Cutins.Select(c => c.GetComponentInChildren<UISprite>().depth));
		// After resuming and one more second, both cutins are gone and the first one's object is
		// no longer marked as used in the pool.
		cutin.Resume();
		Player.Step(1f);
		Assert.Empty(manager.Cutins);
		Assert.False(ResourceManager.IsContainsUsed(cutin.gameObject));
		// Passing true as the first flag shows no cutin at all.
		manager.AddSkillCutinHero(enemy, true, false, "detail");
		Assert.Empty(manager.Cutins);
		Player.Step(5f);
		// Once 5 s have passed with nothing on screen, a new cutin starts again at the base depth
		// 62.
		manager.AddSkillCutinHero(enemy, false, false, "detail");
		Assert.Equal(62, manager.Cutins.Single().GetComponentInChildren<UISprite>().depth);
	}

	[Fact]
	public void MarkerCallsBackOnceAtTheAnimationsEndAndNeverAfterDelete()
	{
		Hero hero = MakeHero(1, 1);
		// The hero is turned about the vertical axis. The marker's world rotation is still
		// expected to have w of 1, meaning no rotation, so the marker does not follow its parent's
		// turn.
		hero.CachedTransform.rotation = new Quaternion(0f, 0.7071068f, 0f, 0.7071068f);
		BattleTargetEffect marker = ResourceManager.Spawn("Battle/Effect/target_marker", hero.CachedTransform, Daughters.CategoryEnum.Default).GetComponent<BattleTargetEffect>();
		TargetEffect target = TargetEffect.Setup(marker, true);
		int calls = 0;
		// The callback has not fired at 0.5 s and has fired exactly once by 1.5 s, at the
		// animation's end.
		target.Play(() => calls++);
		Player.Step(0.5f);
		Assert.Equal(0, calls);
		Assert.Equal(1f, marker.CachedTransform.rotation.w, 4);
		Player.Step(0.5f);
		Player.Step(0.5f);
		Assert.Equal(1, calls);

		target.Play(() => calls++);
		// Delete comes before the animation ends. A new spawn of the same prefab must not fire the
		// deleted marker's callback either, so the count stays at 1.
		target.Delete();
		ResourceManager.Spawn("Battle/Effect/target_marker", hero.CachedTransform, Daughters.CategoryEnum.Default);
		Player.Step(2f);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void MarkerPausesResumesSeeksAndPlaysOnceOnly()
	{
		// The marker is spawned with no parent.
		BattleTargetEffect marker = ResourceManager.Spawn("Battle/Effect/target_marker", null, Daughters.CategoryEnum.Default).GetComponent<BattleTargetEffect>();
		TargetEffect target = TargetEffect.Setup(marker);
		target.PlayOnce();
		// While paused, 2 s pass without the animation ending.
		target.Pause();
		Player.Step(2f);
		Assert.False(target.IsAnimationEnd());
		target.Resume();
		// Seeking to 0.75 and stepping 0.25 s reaches the end. A second PlayOnce leaves it ended,
		// while Play starts it again.
		target.Seek(0.75f);
		Player.Step(0.25f);
		Assert.True(target.IsAnimationEnd());
		target.PlayOnce();
		Assert.True(target.IsAnimationEnd());
		target.Play();
		Assert.False(target.IsAnimationEnd());
	}

	/// <summary>
	/// The model key is passed as both the first and the third argument. Group 1 matches the
	/// player's army set in the constructor.
	/// </summary>
	private static Hero MakeHero(int modelKey, int groupId)
	{
		ModelAdaptor adaptor = new ModelAdaptor(new BattleHeroModel(modelKey, groupId, modelKey), 2f) { Position = new Vector3(1f, 0f, 1f) };
		return new Hero(new GameObject("hero"), adaptor);
	}

	/// <summary>
	/// Effects are found as BattleEffect components anywhere under the hero's object, so spawned
	/// effects are expected to be its children.
	/// </summary>
	private static BattleEffect[] Effects(Hero hero)
	{
		return hero.CachedGameObject.GetComponentsInChildren<BattleEffect>();
	}
}
