/*
 * Finish screen panel that takes all showing and hiding from UI; its Start and Update do nothing.
 */
using Solnevik.Utils;
using UnityEngine;
public class UIFinishScreen : UI
{
    #region ENGINE
    void Start() {}
    void Update() {}
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    #endregion
}
