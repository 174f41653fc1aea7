/*
 * On-screen gear lever. After the race starts it subscribes to the player car's shift events. Each
 * late update it turns vertical drags near its start screen point into gear changes: up raises
 * GearNum as far as 4, down lowers it to -1, shown as N. The knob eases toward a raised or lowered
 * offset and then returns to rest. Shift quality events tint a warning sprite while GearNum is 3
 * or lower, and OnDestroy removes both subscriptions.
 */
using Solnevik.Utils;
using UnityEngine;
public class UIGearbox : MonoBehaviour
{
    public UIText txtStep;
    public UIGearboxTutorial tutorial;
    public SpriteRenderer sr;
    public Color[] colorsWarning;

    private Vector2 initScreenPoint = Vector3.zero;
    /// <summary>
    /// yPos holds the screen y where the current press began; -9999 marks that no drag is in
    /// progress.
    /// </summary>
    private float yPos = -9999, yInitPos;
    private float yMovePos, shiftStep = 0.75f;
    private Camera camTarget;
    private CarController car = null;

    #region ENGINE
    void Start()
    {
        InGameManager.Instance.EventStartingRace += new InGameManager.startingRace(HandleEventStartingRace);
        camTarget = Camera2D.Instance.GetComponent<Camera>();
        // The touch zone is centred on this screen point, captured once at Start.
        initScreenPoint = new Vector2(camTarget.WorldToScreenPoint(this.transform.position).x, camTarget.WorldToScreenPoint(this.transform.position).y);
        yInitPos = this.transform.localPosition.y;
        yMovePos = yInitPos;
        DisableWarning();
    }

    void HandleEventStartingRace()
    {
        car = GameObject.FindWithTag("Player").GetComponent<CarController>();
        car.ShiftEvent += new CarController.ShiftEventHandler(HandleShiftEvent);
    }

    void HandleShiftEvent(CarController.ShiftType type)
    {
        // At GearNum 4 the sprite is left as it is.
        if (car.GearNum > 3)
            return;
        sr.enabled = true;
        switch (type)
        {
            case CarController.ShiftType.GOOD:
                sr.color = colorsWarning[0];
                break;
            case CarController.ShiftType.PERFECT:
                sr.color = colorsWarning[1];
                break;
            case CarController.ShiftType.OVER_REV:
                sr.color = colorsWarning[2];
                // Only over-rev hides itself after two seconds; good and perfect stay until a
                // shift calls DisableWarning.
                Invoke("DisableWarning",2f);
                break;
        }
    }

    void DisableWarning()
    {
        sr.enabled = false;
    }
        
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    void LateUpdate()
    {
        if(car == null)
            return;
        float mag = (initScreenPoint - new Vector2(Input.mousePosition.x,Input.mousePosition.y)).magnitude;
        // Touch radius is 20% of Screen2D.Width, compared with a distance in mouse coordinates,
        // e.g. 216 for a width of 1080.
        if (mag < Camera2D.Instance.Screen2D.Width * 0.2f)
        {
            if (Input.GetMouseButtonDown(0))
            {
                yPos = Input.mousePosition.y;
                tutorial.Active = false;
            }
            if (yPos != -9999)
            {
                if (Input.GetMouseButton(0))
                {
                    // Any upward move while held shifts at once, and clearing yPos limits each
                    // press to one shift.
                    if (Input.mousePosition.y > yPos && car.GearNum < 4)
                    {
                        car.GearNum++;
                        yMovePos = yInitPos + shiftStep;
                        yPos = -9999f;
                        DisableWarning();
                        Debug.Log("Rotation: " + InGameManager.Instance.Player.GetComponent<CarController>().getTurProc());                        
                        
                    }
                }
                // Runs after the upshift check, which may have reset yPos to -9999, so both checks
                // cannot fire in the same frame.
                if (Input.GetMouseButton(0))
                {
                    if (Input.mousePosition.y < yPos && car.GearNum > -1)
                    {
                        car.GearNum--;
                        yMovePos = yInitPos - shiftStep;
                        yPos = -9999f;
                        DisableWarning();
                    }
                }

            }
        }
        else
        {
            // Leaving the zone cancels the drag.
            yPos = -9999f;
        }

        // Moves 20% of the remaining distance each frame, so the knob approaches yMovePos ever
        // more slowly.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, yMovePos, transform.localPosition.z), 0.2f);

        if (yMovePos != yInitPos)
        {
            // Within 0.01 of the offset target, the target goes back to rest, so the knob jumps
            // 0.75 out and then eases home.
            if (Mathf.Abs(transform.localPosition.y - yMovePos) < 0.01f)
            {
                yMovePos = yInitPos;
            }
        }

        if (car.GearNum == -1)
        {
            txtStep.Text = "N";
        }
        else
        {
            // GearNum is zero-based: 0 reads as 1 and 4 as 5.
            txtStep.Text = "" + (car.GearNum + 1);
        }
    }
    void OnDestroy()
    {
        InGameManager.Instance.EventStartingRace -= new InGameManager.startingRace(HandleEventStartingRace);
        if (car != null)
        {
            car.ShiftEvent -= new CarController.ShiftEventHandler(HandleShiftEvent);
        }
    }
    #endregion
}
