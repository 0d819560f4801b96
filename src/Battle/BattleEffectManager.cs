namespace Battle
{
	using System;
	using System.Collections.Generic;
	using BattleModel;
	using Daughters;
	using DataModel;
	using UnityEngine;

	/// <summary>
	/// Pops the battle's effects from the pool and shows the skill cut-in banners; its frame update
	/// advances the battle's clock.
	/// </summary>
	public class BattleEffectManager : MonoBehaviour
	{
		private const string CutinPath = "Battle/UI/SkillCutin";

		private static BattleEffectManager instance;

		public static BattleEffectManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject("BattleEffectManager").AddComponent<BattleEffectManager>();
				}
				return instance;
			}
		}

		/// <summary>
		/// The cut-in banners showing, oldest first.
		/// </summary>
		public List<Skill> Cutins { get; } = new List<Skill>();

		/// <summary>
		/// isVisible enables the effect's renderers; onEnd is called when a run of a non-looping
		/// effect ends.
		/// </summary>
		public BattleEffect PopHeroSkillEffect(SkillEffectType effectType, Transform parent, Vector3 position, bool isVisible, bool isAutoPlay, EffectLoader.SkillEffectNameType nameType, EffectLoader.SkillEffectNameSuffix suffix1, EffectLoader.SkillEffectNameSuffix suffix2, Action onEnd = null)
		{
			BattleEffect effect = ResourceManager.Spawn(EffectLoader.GetSkillEffectPath(effectType, nameType, suffix1, suffix2), parent, CategoryEnum.Default).GetComponent<BattleEffect>();
			effect.onEnd = onEnd;
			effect.CachedTransform.position = position;
			foreach (Renderer renderer in effect.Renderers)
			{
				renderer.enabled = isVisible;
			}
			if (isAutoPlay)
			{
				effect.Play();
			}
			return effect;
		}

		/// <summary>
		/// With checkEyesight, a hero outside the player army's eyesight gets no banner. The name
		/// line is the hero's custom skill name when isCustomSkill, else its skill name.
		/// </summary>
		public void AddSkillCutinHero(BattleHeroModel heroModel, bool checkEyesight, bool isCustomSkill, string skillDetail)
		{
			if (checkEyesight && !heroModel.IsWithinEyesight(BattleCondition.MyArmy.GroupID))
			{
				return;
			}
			Skill skill = ResourceManager.Spawn(CutinPath, this.transform, CategoryEnum.Default).GetComponent<Skill>();
			this.Cutins.Add(skill);
			skill.SetSkillInfo("Textures/CutIn/hero_" + heroModel.HeroId, "hero_" + heroModel.HeroId, isCustomSkill ? heroModel.CustomSkillName : heroModel.SkillName, skillDetail, heroModel.IsPlayerGroup(), delegate
			{
				this.Cutins.Remove(skill);
			});
			skill.Play();
		}

		private void Update()
		{
			BattleTimer.elapsedTime += Time.deltaTime;
		}
	}
}
