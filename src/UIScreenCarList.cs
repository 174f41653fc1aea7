/*
 * Car picker screen. Each item gets its index and a click handler; unlocked cars show their icon,
 * and locked ones are disabled and greyed. Picking a car makes it the garage's current car, stores
 * the index as the player's car, returns the bottom bar to its default screen and slides this list
 * out.
 */
using Solnevik.Utils;
using System;
using System.Linq;
using UnityEngine;
public class UIScreenCarList : UI
{
    public UIRootGarage rootRef;
    public Sprite[] icons;
    public UICarItem[] btnItems;

    #region ENGINE
    void Start()
    {
        for (int i = 0; i < btnItems.Length; i++)
        {
            // The index is the position in btnItems, which also indexes icons and the unlock
            // check, so these arrays must share one order.
            btnItems[i].Index = i;
            btnItems[i].Click += new UIButton.mouseClick(HandleClickSelection);
            if (DataManager.Instance.CheckAvailableCarByIndex(i))
            {
                btnItems[i].GetComponent<SpriteRenderer>().sprite = icons[i];
            }
            else
            {
                btnItems[i].Enable = false;
                btnItems[i].GetComponent<SpriteRenderer>().color = Color.gray;
            }
        }

        // Shown 10% of the screen height above centre; hidden one full screen height below it.
        VisiblePosition = new Vector3(0f, Camera2D.Instance.Screen2D.Height / Camera2D.Instance.PPU * 0.1f, 0);
        HiddenPosition = new Vector3(0f, -Camera2D.Instance.Screen2D.Height / Camera2D.Instance.PPU, 0f);
        Hide(false);
    }

    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    void HandleClickSelection(UIButton btn) 
    {
        UICarItem btnItem = btn.GetComponent<UICarItem>();
        CarManager.Instance.ChangeSelectedCarInGarage(btnItem.Index);
        // Sets the saved car index to match the car just shown.
        DataManager.Instance.MyCar.Index = btnItem.Index;
        rootRef.botomBarRef.ShowDefaultScreen();
  
        Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }
    #endregion
}
