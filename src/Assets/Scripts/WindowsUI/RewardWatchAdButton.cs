using System;

public class RewardWatchAdButton : ZallalinComponent
{
    public Action finishWatchAdAction;
    public Action<RewardWatchAdButton> availableActionButton;

    public void WatchAd()
    {
        availableActionButton(this);
    }

    public override void OnRewardAdCompleted()
    {
        finishWatchAdAction();
    }
}
