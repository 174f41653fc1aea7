/*
 * Lets the player pick a race difficulty and fixes the reward that goes with it. Start computes
 * one reward per level from DataManager's base rewards and the selected checkpoint. It labels the
 * three buttons with those rewards in career mode, or with "NO REWARD" otherwise, and then parks
 * the panel at its hidden position. A click, routed by the button's label, writes the difficulty
 * and reward into InGameManager, hides the panel and starts the camera animation.
 */
using UnityEngine;

public class UIPanelDifficulty : UI
{
    /// <summary>
    /// Entries 0, 1 and 2 receive the easy, medium and hard text, and Start and OnDestroy loop over
    /// exactly three entries, so the array needs at least three. Clicks are told apart by label,
    /// not by index.
    /// </summary>
    public UIButton[] btns;

    DataManager.Currencies easyReward;
    DataManager.Currencies mediumReward;
    DataManager.Currencies hardReward;

    void Start()
    {
        // Dollars grow linearly with the checkpoint while race points stay at the base value.
        // Example: base 100 dollars, step 50 and checkpoint 2 give 100 + 2 × 50 = 200 dollars.
        easyReward = new DataManager.Currencies(
            DataManager.Instance.EasyReward.currency.dollars + (DataStorage.getInstance().SelectedCheckpoint * DataManager.Instance.EasyReward.step), 
            DataManager.Instance.EasyReward.currency.racePoints);
        mediumReward = new DataManager.Currencies(
            DataManager.Instance.MediumReward.currency.dollars + (DataStorage.getInstance().SelectedCheckpoint * DataManager.Instance.MediumReward.step), 
            DataManager.Instance.MediumReward.currency.racePoints);
        hardReward = new DataManager.Currencies(
            DataManager.Instance.HardReward.currency.dollars + (DataStorage.getInstance().SelectedCheckpoint * DataManager.Instance.HardReward.step), 
            DataManager.Instance.HardReward.currency.racePoints);

        if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
        {
            // Race points are appended only when non-zero, so 200 dollars with 0 RP reads "REWARD
            // 200 $ ".
            if (easyReward.racePoints == 0) btns[0].Text = "REWARD " + easyReward.dollars + " $ ";
            else btns[0].Text = "REWARD " + easyReward.dollars + " $ + " + easyReward.racePoints + " RP";
            if (mediumReward.racePoints == 0) btns[1].Text = "REWARD " + mediumReward.dollars + " $ ";
            else btns[1].Text = "REWARD " + mediumReward.dollars + " $ + " + mediumReward.racePoints + " RP";
            if (hardReward.racePoints == 0) btns[2].Text = "REWARD " + hardReward.dollars + " $ ";
            else btns[2].Text = "REWARD " + hardReward.dollars + " $ + " + hardReward.racePoints + " RP";
        }
        else
        {
            for (int i = 0; i < 3; i++)
                btns[i].Text = "NO REWARD";
        }

        for (int i = 0; i < 3; i++)
            btns[i].Click += HandleClick;

        VisiblePosition = transform.localPosition;
        // Hidden y is the screen height plus the panel height, converted by go2D.PPU; x and z are
        // kept.
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
        Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "easy":
                InGameManager.Instance.LevelOfDifficulty = InGameManager.Difficulty.Easy;
                // Outside career mode the reward is zeroed here to match the "NO REWARD" label,
                // and the computed fields go unused.
                if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
                    InGameManager.Instance.Reward = easyReward;
                else InGameManager.Instance.Reward = new DataManager.Currencies(0, 0);
                break;
            case "medium":
                InGameManager.Instance.LevelOfDifficulty = InGameManager.Difficulty.Medium;
                if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
                    InGameManager.Instance.Reward = mediumReward;
                else InGameManager.Instance.Reward = new DataManager.Currencies(0, 0);
                break;
            case "hard":
                InGameManager.Instance.LevelOfDifficulty = InGameManager.Difficulty.Hard;
                if (DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career)
                    InGameManager.Instance.Reward = hardReward;
                else InGameManager.Instance.Reward = new DataManager.Currencies(0, 0);
                break;
        }

        // Runs for every label, including one that matches no case; the difficulty and reward then
        // keep their earlier values.
        Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        InGameManager.Instance.StartCamAnim();
    }

    void OnDestroy()
    {
        for (int i = 0; i < 3; i++)
            btns[i].Click -= HandleClick;
    }
}
