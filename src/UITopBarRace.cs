/*
 * Draws race progress as two markers on a horizontal timeline and decides the winner. Each
 * LateUpdate maps each car's z distance from the start line onto the timeline until its marker
 * reaches the finish x. The first car whose marker gets there becomes the winner. Its finish time
 * is recorded once and it is told to brake. When the player's marker finishes, EndRace is called
 * with that winner.
 */
using UnityEngine;

public class UITopBarRace : UI
{
    public Transform srPlayer;
    public Transform srComputer;
    private float startPosPercentage;
    private float startPosTimeLine;
    private float finishPosTimeLine;
    private float lengthTimeLine;
    private Transform carPlayer;
    private Transform carComputer;
    private bool endRacePlayer, endRaceComputer, endRaceSent;
    private InGameManager.Winner winner;

    void Start()
    {
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
        Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    void Init()
    {
        startPosTimeLine = srPlayer.position.x;
        srComputer.transform.position = new Vector3(startPosTimeLine, srComputer.transform.position.y, srComputer.transform.position.z);
        // Finish mirrors the start margin. Example: 1280 px at PPU 100 is 12.8 units; a marker at
        // x 1.28 gives 10 percent, finish 11.52 and length 12.8 − 2.56 = 10.24, so start plus
        // length equals finish.
        startPosPercentage = (srPlayer.position.x * 100) / (Camera2D.Instance.Screen2D.Width / Camera2D.Instance.PPU);
        finishPosTimeLine = (100 - startPosPercentage) * Camera2D.Instance.Screen2D.Width / Camera2D.Instance.PPU / 100f;
        lengthTimeLine = Camera2D.Instance.Screen2D.Width / Camera2D.Instance.PPU - 2 * startPosTimeLine;
        winner = InGameManager.Winner.NotSet;
    }

    void LateUpdate()
    {

        // Runs whenever either reference is null. The timeline is then measured from the player
        // marker's position at that moment.
        if (carPlayer == null || carComputer == null)
        {
            carPlayer = InGameManager.Instance.Player.transform;
            carComputer = InGameManager.Instance.Computer.transform;
            Init();
        }
        // The marker moves only while left of finishPosTimeLine, so the finish is detected on the
        // frame after it crosses.
        if (srPlayer.transform.position.x < finishPosTimeLine && !endRacePlayer)
        {
            srPlayer.transform.position = new Vector3(GetTimeLinePos(carPlayer.transform.position), srPlayer.transform.position.y, srPlayer.transform.position.z);
        }
        else
        {
            // If both markers finish in the same frame, the player branch runs first and takes the
            // win.
            if (winner == InGameManager.Winner.NotSet) winner = InGameManager.Winner.Player;
            // Zero means no time is recorded yet, so Time.time is stored and brake is called only
            // once per car.
            if (InGameManager.Instance.TimeRacePlayer == 0f) 
            {
                InGameManager.Instance.TimeRacePlayer = Time.time;
                carPlayer.GetComponent<CarUserControl>().brake();
            }
            endRacePlayer = true;
        }

        if (srComputer.transform.position.x < finishPosTimeLine && !endRaceComputer)
        {
            srComputer.transform.position = new Vector3(GetTimeLinePos(carComputer.transform.position), srComputer.transform.position.y, srComputer.transform.position.z);
        }
        else
        {
            if (winner == InGameManager.Winner.NotSet) winner = InGameManager.Winner.Computer;
            if (InGameManager.Instance.TimeRaceComputer == 0f) 
            {
                InGameManager.Instance.TimeRaceComputer = Time.time;
                carComputer.GetComponent<ComputerControl>().brake();
            }
            endRaceComputer = true;
        }

        // Only the player's finish ends the race; endRaceSent makes EndRace fire once.
        if (endRacePlayer && !endRaceSent)
        {
            endRaceSent = true;
            InGameManager.Instance.EndRace(winner);
        }
    }

    float GetTimeLinePos(Vector3 pos)
    {
        // Race progress along z from the start line as a fraction of LengthRace. Example: a
        // fraction of 0.5 places the marker halfway along lengthTimeLine.
        float distance = pos.z - InGameManager.Instance.StartLine.position.z;
        float fraction = distance / InGameManager.Instance.LengthRace;
        return startPosTimeLine + fraction * lengthTimeLine;
    }

}
