/*
 * Adds a second effect, shown once per heal, on top of the buff effect. Subclasses create
 * healEffect in OnHealed, and Dispose and the eyesight toggle act on both it and the base effect.
 */
namespace Battle
{
	using DataModel;
	using Sisters;
	using UnityEngine;

	public class HealBuffEffect : BuffEffectBase
	{
		protected BattleEffect healEffect;

		public HealBuffEffect(SkillEffectType effectType, SkillStateChangeTarget effectTarget, DisplayObject displayObject) : base(effectType, effectTarget, displayObject)
		{
		}

		public override void Dispose()
		{
			if (this.healEffect != null)
			{
				this.healEffect.Dispose();
				this.healEffect = null;
			}
			base.Dispose();
		}

		public override void UpdateWithinEyesightDraw(bool isWithinEyesight)
		{
			if (this.healEffect != null && this.healEffect.Renderers != null)
			{
				for (int i = 0, count = this.healEffect.Renderers.Length; i < count; ++i)
				{
					if (this.healEffect.Renderers[i] != null)
					{
						this.healEffect.Renderers[i].enabled = isWithinEyesight;
					}
				}
			}
			base.UpdateWithinEyesightDraw(isWithinEyesight);
		}

		/// <summary>
		/// Does nothing here; subclasses spawn their heal effect for positive heal values.
		/// </summary>
		public virtual void OnHealed(int healValue)
		{
		}
	}
}
