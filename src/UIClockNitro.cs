/*
 * Nitro gauge button. When the race starts and the player has nitro, the bar scales to full width
 * over loadDuration, then glows and shows a prompt. Clicking a full tank boosts the car and saves
 * its upgrade levels back with HasNitro false. It then drains the bar over unloadDuration, and
 * EmptyTank tells the game nitro use has ended. After one use _isOutOf stays set, so later clicks
 * only show a warning for three seconds. While the tank is full, LateUpdate pulses the glow and
 * label alpha.
 */
using Solnevik.Utils;
using System;
using System.Linq;
using UnityEngine;
public class UIClockNitro : UIButton
{
    public SpriteRenderer srBar;
    public SpriteRenderer srGlow;
    public float loadDuration = 2, unloadDuration = 2;

    private bool _isFullLoaded = false;
    private TextMesh txt;
    private bool _isOutOf = false;

    #region GETTERS_AND_SETTERS
    public bool IsFullLoaded { get { return _isFullLoaded; } }
    #endregion
    #region ENGINE
    void Start()
    {
        Text = string.Empty;
        srGlow.enabled = false;
        srBar.transform.localScale = new Vector3(0, 1f, 1f);
        // The prompt label is a TextMesh in a child named "txt".
        txt = transform.FindChild("txt").GetComponent<TextMesh>();
        InGameManager.Instance.EventStartingRace += new InGameManager.startingRace(HandleStartingRace);
    }
    #endregion
    #region METODOS
    public void LoadTank()
    {
        iTween.ScaleTo(srBar.gameObject, iTween.Hash("x", 1, "islocal", true, "time", loadDuration, "easetype", iTween.EaseType.linear));
        // FullTank is invoked by name after the same time the tween takes, so the glow and prompt
        // appear just as the bar reaches full width.
        Invoke("FullTank", loadDuration);
    }

    void FullTank()
    {
        _isFullLoaded = true;
        srGlow.enabled = true;
        Text = Messages.Instance.ingame_PRESS;
    }

    void EmptyTank()
    {
        InGameManager.Instance.IsUsingNitro(false);
        CarManager.Instance.CurrentCar.Nitro = false;
    }
    #endregion
    #region METODOS_AUXILIARES
    void OnMouseDown()
    {
        // _isOutOf is set on the first boost and nothing in this class resets it, so this check
        // wins over every later click.
        if (_isOutOf)
        {
            _uiText.LengthMax = 10;
            Text = Messages.Instance.ingame_OUT_OF_NITRO;
            Invoke("IHideWarning", 3f);
            return;
        }

        // Clicks while the bar is still loading land here, since _isFullLoaded only turns true in
        // FullTank.
        if (!_isFullLoaded)
        {
            _uiText.LengthMax = 10;
            Text = Messages.Instance.ingame_WARNING_NO_NITRO;
            Invoke("IHideWarning", 3f);
            return;
        }

        Car cCar = CarManager.Instance.CurrentCar;
        cCar.GetComponent<CarController>().boost();
        cCar.Nitro = true;

        // Copies the current levels so the saved record for this car index changes only in its
        // nitro flag.
        DataManager.Skills sk = new DataManager.Skills();
        sk.AccelerationLevel = cCar.AccelerationLevel;
        sk.GripLevel = cCar.GripLevel;
        sk.TopSpeedLevel = cCar.TopSpeedLevel;
        sk.HasNitro = false;

        DataManager.Instance.WriteUpgradesCarByIndex(cCar.Index, sk);

        InGameManager.Instance.IsUsingNitro(true);

        // The bar empties over unloadDuration, the time EmptyTank waits.
        iTween.ScaleTo(srBar.gameObject, iTween.Hash("x", 0, "islocal", true, "time", unloadDuration, "easetype", iTween.EaseType.linear));
        // Clearing these before EmptyTank fires means a click during the drain hits the _isOutOf
        // branch, not a second boost.
        _isFullLoaded = false;
        _isOutOf = true;
        srGlow.enabled = false;
        Text = string.Empty;
        Invoke("EmptyTank", unloadDuration);   
    }

    void IHideWarning()
    {
        Text = string.Empty;
    }

    #endregion
    #region EVENTOS

    void HandleStartingRace()
    {
        if (InGameManager.Instance.Player.HasNitro) LoadTank();
    }
    
    #endregion
    // Update is called once per frame
    void LateUpdate()
    {
        if (_isFullLoaded)
        {
            // Cos(Time.time)+1 swings the alpha between 0 and 2, one cycle every 2π seconds.
            srGlow.color = new Color(srGlow.color.r, srGlow.color.g, srGlow.color.b, Mathf.Cos(Time.time) + 1);
            // The label takes the glow's RGB, not its own colour.
            txt.color = new Color(srGlow.color.r, srGlow.color.g, srGlow.color.b, Mathf.Cos(Time.time) + 1);
        }
    }
}
