/*
 * Plays the map animation for a newly opened campaign category and then calls the callback. When
 * the service reports nothing to show, the callback runs at once. The three controllers are driven
 * by one tween chain whose tweens only time the steps.
 */
using DataModel;
using System;
using UnityEngine;

public class WorldMapOpenCategoryEffector
{
    private WorldMapCtrl      mapCtrl;
    private WorldMapListCtrl  listCtrl;
	private WorldMapPinCtrl pinCtrl;

	public WorldMapOpenCategoryEffector(WorldMapCtrl mapCtrl, WorldMapListCtrl listCtrl, WorldMapPinCtrl pinCtrl)
    {
        this.mapCtrl  = mapCtrl;
        this.listCtrl = listCtrl;
	    this.pinCtrl = pinCtrl;
    }
	
    public void Start(System.Action callback)
    {
        // EffectFlagが立っていない時は即座に抜ける.
        if (!Model.Instance.D.CampaignService.IsShowOpenEffectCampaignCategory())
        {
            callback();
            return;
        }

		var category     = Model.Instance.D.CampaignService.GetNewestCategory();	// 新しくできたカテゴリ 
		var prevCategory = Model.Instance.D.CampaignService.GetBeforeCategoryFromNewest(1);	// その前のカテゴリ

        // 演出用のTween遷移.
        var tween = new GoTweenChain();
        // Each onBegin fires when the previous tween ends: pins close at 1.5 s, the map moves at
        // 2.5 s, the open effect starts at 3.7 s, the pin is selected at 5.2 s, and the callback
        // runs at 6.7 s.
        tween.appendDelay(1.5f);
		tween.append(new GoTween(this, 1.0f, new GoTweenConfig().onBegin(tw => { 
			pinCtrl.CloseOnCategoryOpenEffect(prevCategory);
		})));
        tween.append(new GoTween(this, 1.2f, new GoTweenConfig().onBegin(tw => {
            pinCtrl.ResetCurrentPin();
            mapCtrl.Move(category, 0.0f);
        })));
        tween.append(new GoTween(this, 1.5f, new GoTweenConfig().onBegin(tw => {
            mapCtrl.CategoryOpenEffect(category);
        })));
		tween.append(new GoTween(this, 1.5f, new GoTweenConfig().onBegin(tw => {
				pinCtrl.SelectPin(category);
			})
			.onComplete(tw => { 
				callback();
		})));

        tween.play();
    }
}
