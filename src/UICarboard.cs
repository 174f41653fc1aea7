/*
 * Panel that records its scene position as the shown position and a hidden position below zero,
 * then calls Hide(false) at start.
 */
using Solnevik.Utils;
using UnityEngine;
public class UICarboard : UI
{
    #region ENGINE
    void Start()
    {
        VisiblePosition = transform.localPosition;
        // Hidden y is the sprite height turned into world units through PPU, then negated.
        HiddenPosition = new Vector3(transform.localPosition.x, -go2D.Height / go2D.PPU, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    #endregion
}
